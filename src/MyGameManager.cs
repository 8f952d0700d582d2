/*
 * Holds process-wide game state in a lazily created singleton. It is a plain class held in a
 * static field rather than a scene object, so it lives on across scene loads. It keeps per-level
 * runtime values, sound settings and lifetime counters that InitStartGameData loads from
 * PlayerPrefs, while star and time totals are recomputed from per-level keys on every read.
 * ResetGameData clears the per-level values. The scene methods load scenes either directly or by
 * first storing the target in loadingSceneName and then opening the intermediate "Loading_new"
 * scene. It also sends analytics events, opens outside pages and builds share text.
 */
using System.Collections.Generic;
using UnityEngine;

public sealed  class MyGameManager
{
    /// <summary>
    /// Both lists are created with the instance. ResetGameData clears everyWaveEnemySpawnerList and
    /// WaveEnemyList but leaves curEnemyList untouched.
    /// </summary>
    public List<EveryWaveEnemySpawner> everyWaveEnemySpawnerList = new List<EveryWaveEnemySpawner>();
    public List<GameObject> curEnemyList = new List<GameObject>();

    /// <summary>
    /// 第一次启动游戏——将游戏数据初始化
    /// </summary>
    private bool isFirstStartGame = true;

    /// <summary>
    /// 即将进入的场景的名称
    /// </summary>
    public string loadingSceneName = string.Empty;



    /** init **/
    private MyGameManager()
    {

    }

    #region Instance
    /// <summary>
    /// This is the only instance, because the constructor is private.
    /// </summary>
    private static MyGameManager single = null;  //单例

    public static MyGameManager GetInstance()
    {
        if (single == null)
        {
            single = new MyGameManager();

            // WaveEnemyList is an auto-property with no initializer, so it is created here.
            // Without this line, WaveEnemyList.Clear() in ResetGameData would throw a
            // NullReferenceException.
            single.WaveEnemyList = new List<GameObject>();
        }
        return single;
    }
    #endregion

    #region 游戏数据
    public MyGameData.GameState CurGameState { get; set; }

    /// <summary>
    /// Sound flags and volumes read false or 0 until the first InitStartGameData call turns both on
    /// at volume 1.
    /// </summary>
    public bool IsSoundOn { get; set; }

    public bool IsBgmOn { get; set; }


	public float SoundVolume {get;set;}
	public float BgmVolume {get;set;}

    #region 游戏数据
    public Vector3 CurTargetPosition { get; set; }

    public int CurLevel { get; set; }

    public Vector3 CurBuildingPointPosition { get; set; }

    public bool TurretBtnsIsShow { get; set; }

    public int CurWaveNum {get;set;}

    /// <summary>
    /// ResetGameData does not touch this value or MaxPlayerHP, so both keep whatever was last
    /// assigned.
    /// </summary>
    public float CurPlayerHP { get; set; }
    public int CurLevelEnemyNum { get; set; }

    public float MaxPlayerHP { get; set; }

    public List<GameObject> WaveEnemyList { get; set; }

    public int CurWaveIndex { get; set; }

    public int CurCoins { get; set; }

    public int CurSortLayer { get; set; }

    public GameObject CurBuildingPoint { get; set; }

    public int CurLevelWeightPage { get; set; }

    public int CurTipNum { get; set; }

    public int CurLevelConsumeTime { get; set; }

    public int CurLevelKillsNum { get; set; }

    public int AllKillsNum { get; set; }

    /// <summary>
    /// Recomputed on every read, at a cost of 80 PlayerPrefs lookups across the two getters.
    /// </summary>
    public int AllGetStarNum
    {
        get
        {
            return AllGetStarNum_hard + AllGetStarNum_normal;
        }
    }

    public int AllGetStarNum_normal
    {
        get
        {
            int starNum = 0;
            // i runs from 0 to 39, so the keys are "curLevelStars1" to "curLevelStars40", with no
            // zero padding. Missing keys add nothing. For example, 3 saved on level 1 and 2 on
            // level 2, with nothing else saved, gives 5.
            for (int i = 0; i < 40; i++)  //read level unlocked record
            {
                if (PlayerPrefs.HasKey("curLevelStars" + (i + 1)))
                {
                    starNum += PlayerPrefs.GetInt("curLevelStars" + (i + 1));
                }
            }

            return starNum;
        }
    }

    /// <summary>
    /// Hard mode is levels 41 to 80, keys "curLevelStars41" to "curLevelStars80". The 40/80 bounds
    /// have to match the level split used in LoadSelectScene and Shared.
    /// </summary>
    public int AllGetStarNum_hard
    {
        get
        {
            int starNum = 0;
            for (int i = 40; i < 80; i++)  //read level unlocked record
            {
                if (PlayerPrefs.HasKey("curLevelStars" + (i + 1)))
                {
                    starNum += PlayerPrefs.GetInt("curLevelStars" + (i + 1));
                }
            }

            return starNum;
        }
    }

    public int BuildTurret01Num { get; set; }

    public int BuildTurret02Num { get; set; }

    public int BuildTurret03Num { get; set; }

    public int BuildTurret04Num { get; set; }

    public int BuildTurret05Num { get; set; }

    public int BuildTurret06Num { get; set; }

    public int UpLevelTurretNum { get; set; }

    public int AllGetCoinsNum { get; set; }

    public int Turret01KillsNum { get; set; }

    public int Turret02KillsNum { get; set; }

    public int Turret03KillsNum { get; set; }

    public int Turret04KillsNum { get; set; }

    public int Turret05KillsNum { get; set; }

    public int Turret06KillsNum { get; set; }

    /// <summary>
    /// Scene 1 normal covers levels 1 to 10. Each following getter shifts the range by ten, up to
    /// levels 71 to 80 for scene 4 hard. GetInt's default of 0 makes levels that were never played
    /// count as zero.
    /// </summary>
    public int CompleteScene01Consume_normal
    {
        get
        {
            int consume = 0;
            for (int i = 0; i < 10; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene02Consume_normal
    {
        get
        {
            int consume = 0;
            for (int i = 10; i < 20; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene03Consume_normal
    {
        get
        {
            int consume = 0;
            for (int i = 20; i < 30; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene04Consume_normal
    {
        get
        {
            int consume = 0;
            for (int i = 30; i < 40; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    /// <summary>
    /// Hard-mode scene totals start at level 41, the same range that AllGetStarNum_hard uses.
    /// </summary>
    public int CompleteScene01Consume_hard
    {
        get
        {
            int consume = 0;
            for (int i = 40; i < 50; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene02Consume_hard
    {
        get
        {
            int consume = 0;
            for (int i = 50; i < 60; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene03Consume_hard
    {
        get
        {
            int consume = 0;
            for (int i = 60; i < 70; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    public int CompleteScene04Consume_hard
    {
        get
        {
            int consume = 0;
            for (int i = 70; i < 80; i++)
            {
                consume += PlayerPrefs.GetInt("curLevelConsumeTime" + (i + 1), 0);
            }

            return consume;
        }
    }

    /// <summary>
    /// Adds up all eight scene totals, which means levels 1 to 80 and 80 PlayerPrefs reads on each
    /// access.
    /// </summary>
    public int ALLConsumeTime
    {
        get
        {
            return CompleteScene01Consume_normal + CompleteScene02Consume_normal + CompleteScene03Consume_normal
                + CompleteScene04Consume_normal + CompleteScene01Consume_hard + CompleteScene02Consume_hard + CompleteScene03Consume_hard + CompleteScene04Consume_hard;
        }
    }

    /// <summary>
    /// An in-memory flag that ResetGameData sets back to false. It is separate from
    /// HaveNewAchieveNotGet, which reads PlayerPrefs.
    /// </summary>
    public bool isHaveNewAchievement { get; set; }

    #endregion
    #endregion

    /// <summary>
    /// 初始化游戏开始画面起相关的静态数据
    /// </summary>
    public void InitStartGameData()
    {
        /// <summary>
		/// 首次游戏数据初始化
		/// </summary>
		if (isFirstStartGame)
		{
            /// <summary>
            /// 将isFirstStartGame置为false
            /// </summary>
            isFirstStartGame = false;

            #region 初始化静态数据
            
			// These defaults are applied once per process, because the flag lives on the
			// singleton. Later calls keep the current volumes and toggles.
			BgmVolume=1;
			SoundVolume =1;
            IsBgmOn = true;
            IsSoundOn = true;
			
			CurLevelWeightPage=1;
            #endregion
		}



        #region 初始化游戏每一关的数据
        // Runs on every call, unlike the one-time block above.
        CurGameState = MyGameData.GameState.None;
        #endregion

        // Every counter is reloaded on each call, so any in-memory change that was not written to
        // PlayerPrefs is replaced by the stored value.
        AllKillsNum = GetSaveData_int(MyGameData.allkillsNumStr, 0);
        BuildTurret01Num = GetSaveData_int(MyGameData.buildTurret01NumStr, 0);
        BuildTurret02Num = GetSaveData_int(MyGameData.buildTurret02NumStr, 0);
        BuildTurret03Num = GetSaveData_int(MyGameData.buildTurret03NumStr, 0);
        BuildTurret04Num = GetSaveData_int(MyGameData.buildTurret04NumStr, 0);
        BuildTurret05Num = GetSaveData_int(MyGameData.buildTurret05NumStr, 0);

        BuildTurret06Num = GetSaveData_int(MyGameData.buildTurret06NumStr, 0);
        UpLevelTurretNum = GetSaveData_int(MyGameData.upLevelTurretNumStr, 0);

        AllGetCoinsNum = GetSaveData_int(MyGameData.allGetCoinsStr, 0);
        Turret01KillsNum = GetSaveData_int(MyGameData.turret01KillNumsStr, 0);
        Turret02KillsNum = GetSaveData_int(MyGameData.turret02KillNumsStr, 0);
        Turret03KillsNum = GetSaveData_int(MyGameData.turret03KillNumsStr, 0);
        Turret04KillsNum = GetSaveData_int(MyGameData.turret04KillNumsStr, 0);
        Turret05KillsNum = GetSaveData_int(MyGameData.turret05KillNumsStr, 0);
        Turret06KillsNum = GetSaveData_int(MyGameData.turret06KillNumsStr, 0);
    }

    /// <summary>
    /// Writes the default when the key is absent, so the key always exists afterwards. For example,
    /// a missing key with def 0 is set to 0 and then read back as 0.
    /// </summary>
    private int GetSaveData_int(string key, int def)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            PlayerPrefs.SetInt(key, def);
        }

        return PlayerPrefs.GetInt(key);
    }

    /// <summary>
    /// 重置游戏每一关的数据
    /// </summary>
    public void ResetGameData()
    {
        // Resets per-level values only. CurLevel, HP, CurGameState and the lifetime counters keep
        // their current values.
        CurTipNum = 0;
        CurLevelConsumeTime = 0;
        CurLevelKillsNum = 0;
        CurCoins = 0;
        TurretBtnsIsShow = false;
        CurWaveNum = 0;
        CurLevelEnemyNum = 0;

        CurWaveIndex = 0;
        CurSortLayer = 0;

        everyWaveEnemySpawnerList.Clear();

        CurBuildingPoint = null;

        isHaveNewAchievement = false;
        // This relies on GetInstance having created WaveEnemyList.
        WaveEnemyList.Clear();
    }

    #region 切换场景的方法
    /// <summary>
    /// 载入主菜单场景
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadMainmenuScene(bool isAsync = false)
    {
        // The AsyncOperation returned by LoadLevelAsync is discarded, so callers cannot wait on it
        // or track its progress.
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.mainmenuSceneName);
        }
        else
        {
           
            // The main menu, game and logo loaders call Application.LoadLevel directly on their
            // synchronous branch. The other loaders go through SMGameEnvironment's scene manager
            // or the "Loading_new" scene.
            Application.LoadLevel(MyGameData.mainmenuSceneName);

        }
    }

    /// <summary>
    /// 载入游戏场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadGameScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.gameSceneName);
        }
        else
        {
            Application.LoadLevel(MyGameData.gameSceneName);
        }
    }

    /// <summary>
    /// 载入logo场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadLogoScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.logoSceneName);
        }
        else
        {
            Application.LoadLevel(MyGameData.logoSceneName);
        }
    }

    /// <summary>
    /// 载入加载界面场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadLoadingScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.loadSceneName);
        }
        else
        {
            // Unlike the async branch, this goes through the scene manager's LoadScreen instead of
            // Application.
            SMGameEnvironment.Instance.SceneManager.LoadScreen("Loading");
        }
    }

    /// <summary>
    /// 载入关卡选择界面场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadSelectScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.selectLevelSceneName);
        }
        else
        {
      
			// Levels up to 40 count as normal mode, the same split the star and time getters use.
			// CurLevel 40 goes to the easy selection and 41 to the hard one. The async branch
			// ignores CurLevel and always loads the normal selection scene.
			if (GetInstance().CurLevel <= 40)
			{

				
				GotoLoadingEasyModeScene();
			}
			else
			{
				GotoLoadingHardModeScene();


			}
			
			

        }
    }

    /// <summary>
    /// 载入普通关卡选择界面场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadSelectEasyScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.selectLevelSceneName);
        }
        else
        {

            SMGameEnvironment.Instance.SceneManager.LoadScreen("SelectLevel");

        }
    }


    /// <summary>
    /// 载入困难关卡选择界面场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadSelectHardScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.selectLevelHardSceneName);
        }
        else
        {

            SMGameEnvironment.Instance.SceneManager.LoadScreen(MyGameData.selectLevelHardSceneName);

        }
    }
    /// <summary>
    /// 载入对话场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadConverScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.converSceneName);
        }
        else
        {
            SMGameEnvironment.Instance.SceneManager.LoadScreen(MyGameData.converSceneName);
        }
    }

    /// <summary>
    /// 载入游戏帮助场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadHelpScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.helpSceneName);
        }
        else
        {
            SMGameEnvironment.Instance.SceneManager.LoadScreen(MyGameData.helpSceneName);
        }
    }

    /// <summary>
    /// 载入游戏成就界面场景的方法
    /// </summary>
    /// <param name="isAsync">是否异步载入</param>
    public void LoadAchieveScene(bool isAsync = false)
    {
        if (isAsync)
        {
            Application.LoadLevelAsync(MyGameData.achieveSceneName);
        }
        else
        {
            SMGameEnvironment.Instance.SceneManager.LoadScreen(MyGameData.achieveSceneLoadingName);
        }
    }

    /// <summary>
    /// 去到加载画面
    /// </summary>
    public void GotoLoadingConverScene()
	{
		// The target is stored on the singleton before the intermediate scene loads, because the
		// static-held instance keeps the value across the scene change. The other GotoLoading
		// methods follow the same order.
		loadingSceneName = MyGameData.converSceneName;
		Application.LoadLevel("Loading_new");
	}

    /// <summary>
    /// 去到困难模式地图选择界面
    /// </summary>
	public void GotoLoadingHardModeScene()
	{
		loadingSceneName = MyGameData.selectLevelHardSceneName;
		Application.LoadLevel("Loading_new");
	}

    /// <summary>
    /// 去到简单模式地图选择界面
    /// </summary>
	public void GotoLoadingEasyModeScene()
	{
		loadingSceneName = MyGameData.selectLevelSceneName;
		Application.LoadLevel("Loading_new");
	}

    /// <summary>
    /// 去到成就界面
    /// </summary>
    public void GotoLoadingAchieveScene()
    {
        loadingSceneName = MyGameData.achieveSceneLoadingName;
        Application.LoadLevel("Loading_new");
    }
   
    #endregion

    /// <summary>
    /// 当前有没有未领取的成就
    /// </summary>
    public bool HaveNewAchieveNotGet()
    {
        // Checks the keys "AchieveItem01" to "AchieveItem50". ToString("D2") pads to two digits,
        // so i = 7 gives "AchieveItem07". It returns on the first value equal to 1. Absent keys
        // read as 0, and other values such as 2 do not count.
        for (int i = 1; i < 51; i++)
        {
            if (PlayerPrefs.GetInt(MyGameData.achieveItem + i.ToString("D2")) == 1)
            {
                return true;
            }
        }

        return false;
    }

    #region 跳转
    
    /// <summary>
    /// 移除广告按钮统计
    /// </summary>
    public void PressRemoveADsBtn()
    {
        // Only records an analytics event; nothing else changes here.
        GoogleAnalytics.Client.SendEventHit("PressRemoveADsBtn",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 更多游戏
    /// </summary>
    public void PressMoreGamesBtn()
    {
        // Opens the store search first and then sends the analytics event.
        Application.OpenURL("market://search?q=pub:ZallalinGames");

        GoogleAnalytics.Client.SendEventHit("PressMoresGamesBtn",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去Facebook
    /// </summary>
    public void PressFaceBtn()
    {
        // Unlike the store buttons, this and the next handler send no analytics event.
        Application.OpenURL("https://www.facebook.com/ZallalinGames");
    }

    /// <summary>
    /// 去Twitter
    /// </summary>
    public void PressTTBtn()
    {
        Application.OpenURL("https://twitter.com/gamestrimco");
    }
    
    /// <summary>
    /// 分享游戏
    /// </summary>
    public void Shared(string drag)
    {
        string subject = "Jelly Rush: Present Defenders";
        string body = "Jelly Rush: Present Defenders";
        // With a saved level of 0, or no key, savedLevel becomes -1 below and the grass text is used
        // with that number.
        int savedLevel = PlayerPrefs.GetInt(MyGameData.level, 0);
        // Level 1 is printed as saved. Every other value except 80 is decremented first, so both a
        // saved 1 and a saved 2 print level 1 in this text.
        if (savedLevel == 1)
        {
            body = "I am the hero of the day! Because I completed level" + savedLevel + "of grass in Jelly Rush: Present Defenders Best tower defense game ever!http://link.example/share";
        }
        else if (savedLevel == 80)
        {
            // A saved level of 80 skips the decrement and prints a fixed 10.
            body = " Look out below I am going as fast as a rocket, I am already at level" + 10 + "on the moon of HARD MODE can you believe that?http://link.example/share";
        }
        else
        {
            // Decremented before the range checks. For example, a saved 15 becomes 14 and picks
            // the second text.
            savedLevel--;
            if (savedLevel <= 10)
            {
                body = "I am the hero of the day! Because I completed level" + savedLevel + "of grass in Jelly Rush: Present Defenders Best tower defense game ever!http://link.example/share";
            }
            else if (savedLevel <= 20)
            {
                // Turns the level into its place within a block of ten and maps a remainder of 0
                // to 10. For example, 14 gives 4 and 20 gives 10. The later branches repeat this
                // mapping.
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "I made it through and survived the attacks of the monster squads even underwater! Can you beat me I am at level" + sceneLevel + "http://link.example/share";
            }
            else if (savedLevel <= 30)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "Yeah I am flying high nothing can stop me I am already at level" + sceneLevel + "in Jelly Rush: Present Defenders!http://link.example/share";
            }
            else if (savedLevel <= 40)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "Look out below I am going as fast as a rocket, I am already at level" + sceneLevel + "on the moon can you believe that?http://link.example/share";
            }
            else if (savedLevel <= 50)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "I am the hero of the day! Because I completed level" + sceneLevel + "of grass in Jelly Rush: Present Defenders of HARD MODE Best tower defense game ever!http://link.example/share";
            }
            else if (savedLevel <= 60)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "I made it through and survived the attacks of the monster squads even underwater! Can you beat me I am at level" + sceneLevel + "in HARD MODE ？http://link.example/share";
            }
            else if (savedLevel <= 70)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = "Yeah I am flying high nothing can stop me I am already at level" + sceneLevel + "in Jelly Rush: Present Defenders of HARD MODE!http://link.example/share";
            }
            else if (savedLevel < 80)
            {
                int sceneLevel = (savedLevel % 10 == 0) ? 10 : (savedLevel % 10);
                body = " Look out below I am going as fast as a rocket, I am already at level" + sceneLevel + "on the moon of HARD MODE can you believe that?http://link.example/share";
            }
        }
        
    }
    #endregion

	public void DestroyHouseAd()
		{
		// Acts only while the saved "level" is 2 or less, which includes the case where no level
		// is saved and the default 0 is read.
		if(PlayerPrefs.GetInt("level" , 0) <= 2){
			// FindGameObjectWithTag returns a single object, so only one tagged object is removed
			// per call. The check below uses UnityEngine.Object's bool conversion, which is false
			// for a missing or destroyed object.
			GameObject houseAd = GameObject.FindGameObjectWithTag("HouseAd");
			if(houseAd){
				Object.Destroy(houseAd);
			}
		}
	}
}
