/*
 * Runs the in-level HUD and the level flow. Awake resets the time scale, registers the first
 * instance as the shared one, fills player HP and plays the scene-unlock animation. Start loads
 * the level's starting coins from its XML file and queues one-off popups, some of which pause the
 * game by setting Time.timeScale to 0. Update mirrors MyGameManager's HP, wave and coin values
 * each frame and schedules the win screen once the enemy count reaches zero. The Press methods
 * handle the button touches, and the win and lose screens tween independently of the time scale
 * because the game is paused when they appear.
 */
using UnityEngine;

using Holoville.HOTween;
using HOTween = Holoville.HOTween.HOTween;

public class GameUI : MonoBehaviour {
    //TimeScaleChange
    public tk2dTextMesh gameSpeed;//游戏速度显示
    /// <summary>
    /// Holds 1 or 2 to match the speed shown in gameSpeed, and Start sets it to 1.
    /// </summary>
    public float curTimeScale;//游戏的时间缩放

    //显示当前波数
    public tk2dTextMesh curWaveNumTextMesh;

    //血条
    public Transform bloodStrip;
    /// <summary>
    /// This is the HP bar's position at full HP, and Update slides the bar left from here as HP
    /// drops.
    /// </summary>
    private Vector3 bloodStripOldPosition;

    //显示 当前的金币数
    public tk2dTextMesh curCoins;

    //显示 ui_gamePause
    public GameObject ui_gamePause;

    //显示 ui_gameWin
    public GameObject ui_gameWin;

    //显示 ui_gameOver
    public GameObject ui_gameOver;

    public GameObject gameSoundObj;

    public GameObject newTurretTip01;
    public GameObject newTurretTip02;
    public GameObject coinsObj;

    public GameObject dailyBonus;//when off game the game 显示当天的奖品

    public GameObject ad_Interstitial;//插页式(全屏小广告)
    public GameObject ad_banner;//横幅广告栏

    //当前血量
    public tk2dTextMesh curHpText;

    public tk2dSprite newSceneUnlockSp;
    public tk2dSprite newSceneUnlockSceneSp;

    public GameObject showFps;

    public GameObject haveNewAchieve;

    private GameUI() { }
    /// <summary>
    /// Awake assigns only the first GameUI that wakes, and later instances do not replace it here.
    /// </summary>
    private static GameUI single = null;//GameUI对象
    public static GameUI GetInstance()//对单例模式对象的访问入口
    {
        return single;
    }
    /// <summary>
    /// isWin latches in Update so the win screen is scheduled only once, and isLose and isPause
    /// also block that check.
    /// </summary>
    private bool isWin = false;
    public bool isLose = false;
    public bool isPause = false;
    /// <summary>
    /// This is the distance the HP bar moves at zero HP; Update shifts the bar by moveXLength times
    /// the fraction of HP lost.
    /// </summary>
    private float moveXLength = 1.8f;
    //用于处理 用户在一个波次(wave)结束之前
    public bool isCanPressAhead = true;
#region Init
    void Awake()
    {
        //开启背景声音
        Instantiate(gameSoundObj);
        GameSoundManager.GetInstance().menuBgmCurTime = 0;

        //没经过play等场景，防止隐藏的作弊 Time.timeScale也被修改的情况
        if (Time.timeScale != 1)
        {
            // Resets the time scale in case the scene was entered while paused or sped up.
            Time.timeScale = 1;
        }

        if (single == null)
            single = this;

        //累加到MyGameManager.cs脚本里的 关卡的玩家生命值上 全局函数 CurPlayerHP   
        MyGameManager.GetInstance().MaxPlayerHP = MyGameData.maxPlayerHP;
        // Current HP starts equal to the maximum read from MyGameData, so the bar begins in its
        // full position.
        MyGameManager.GetInstance().CurPlayerHP = MyGameManager.GetInstance().MaxPlayerHP;

        GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.GameBgm);

        ShowNewSceneUnlock();

        // When no bar is wired in the inspector, the scene must contain an object tagged
        // "bloodStrip".
        if (!bloodStrip)
        {
            bloodStrip = GameObject.FindGameObjectWithTag("bloodStrip").transform;
        }
        bloodStripOldPosition = bloodStrip.localPosition;
        if (PlayerPrefs.GetInt("removeAd", 0) == 1)
        {
            GameObject.FindGameObjectWithTag("MoreGamesBtn").transform.localPosition = new Vector3(1.5f, -2.15f, 0);
        }
    }

    /// <summary>
    /// 显示场景解锁提示
    /// </summary>
    void ShowNewSceneUnlock()
    {
        // Only levels 11, 21 and so on up to 71 show the tip. Each sets its scene sprite every
        // time, but the animation plays once per level because its key is saved first. Pairs such
        // as 11 and 51 share a sprite but keep separate keys.
        switch (MyGameManager.GetInstance().CurLevel)
        {
            case 11:
                newSceneUnlockSceneSp.SetSprite("OCEAN_OCEAN");
                if (!PlayerPrefs.HasKey("OCEAN_OCEAN_11"))
                {
                    PlayerPrefs.SetInt("OCEAN_OCEAN_11", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 21:
                newSceneUnlockSceneSp.SetSprite("sky_SKY");
                if (!PlayerPrefs.HasKey("sky_SKY_21"))
                {
                    PlayerPrefs.SetInt("sky_SKY_21", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 31:
                newSceneUnlockSceneSp.SetSprite("moon_MOON");
                if (!PlayerPrefs.HasKey("moon_MOON_31"))
                {
                    PlayerPrefs.SetInt("moon_MOON_31", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 41:
                newSceneUnlockSceneSp.SetSprite("Grass_GRASS");
                if (!PlayerPrefs.HasKey("Grass_GRASS_41"))
                {
                    PlayerPrefs.SetInt("Grass_GRASS_41", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 51:
                newSceneUnlockSceneSp.SetSprite("OCEAN_OCEAN");
                if (!PlayerPrefs.HasKey("OCEAN_OCEAN_51"))
                {
                    PlayerPrefs.SetInt("OCEAN_OCEAN_51", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 61:
                newSceneUnlockSceneSp.SetSprite("sky_SKY");
                if (!PlayerPrefs.HasKey("sky_SKY_61"))
                {
                    PlayerPrefs.SetInt("sky_SKY_61", 1);
                    NewSceneUnlockAc();
                }
                break;
            case 71:
                newSceneUnlockSceneSp.SetSprite("moon_MOON");
                if (!PlayerPrefs.HasKey("moon_MOON_71"))
                {
                    PlayerPrefs.SetInt("moon_MOON_71", 1);
                    NewSceneUnlockAc();
                }
                break;
        }
    }

    void NewSceneUnlockAc()
    {
        // Timeline: the badge bounces from zero to full size between 0.5 s and 1 s. From 2 s both
        // sprites fade while the badge grows to ten times its size. When the scene sprite's fade
        // ends at 2.6 s, the badge object is destroyed.
        newSceneUnlockSp.transform.localScale = Vector3.zero;
        HOTween.To(newSceneUnlockSp.transform, 0.5f, new TweenParms().Prop("localScale", Vector3.one).Delay(0.5f).Ease(EaseType.EaseOutBounce));
        HOTween.To(newSceneUnlockSp.transform, 0.5f, new TweenParms().Prop("localScale", Vector3.one * 10).Delay(2));
        HOTween.To(newSceneUnlockSp, 0.5f, new TweenParms().Prop("color", new Color(1,1,1,0)).Delay(2));
        HOTween.To(newSceneUnlockSceneSp, 0.6f, new TweenParms().Prop("color", new Color(1,1,1,0)).Delay(2).OnComplete(DestroyNewSceneUnlock));

        GameSoundManager.GetInstance().PlaySound("haveNewScene");
    }

    void DestroyNewSceneUnlock()
    {
        Destroy(newSceneUnlockSp.gameObject);
    }
    /// <summary>
    /// 显示每日赠送的金币奖励
    /// </summary>
    void ShowDailyBonus()
    {
        if (!DailyBonusCtrl.IsGot())
        {
            // The game is paused before the bonus popup is created.
            Time.timeScale = 0;
            Instantiate(dailyBonus);
        }
    }

    void ShowAD()
    {
        if (!PlayerPrefs.HasKey("removeAd"))
        {
            Instantiate(ad_banner);
        }
    }

    /// <summary>
    /// 不要问我为什么拆分成 二个函数
    /// </summary>
    /// <returns></returns>
    string XMLData_text()
    {
        // For example, level 7 loads the TextAsset at Resources/LevelData/Level7.
        TextAsset XMLData_textAsset = Resources.Load("LevelData/Level" + MyGameManager.GetInstance().CurLevel, typeof(TextAsset)) as TextAsset;
        return XMLData_textAsset.text;
    }

    //读， Xml 读取关卡 init coins
    int InitCoins()
    {
        //1.获取我们准备好的包含XML的字符串 可以拷贝我们要解析的XML的结构和名称就可以了
        //2.XML解析，将刚才获取的字符串返回给解析器，在这里之后，解析器或XML节点会自动装载XML数据。
        XMLParser xmlParser = new XMLParser();
        // Reads the initCoin attribute of the table entry at index 6, and int.Parse throws if that
        // value is not an integer.
        XMLNode xml = xmlParser.Parse(XMLData_text());


        //大概类似获取1.0节点里的内容，注意：你在不知道节点信息的情况下，这条语句是不能胡乱输入的。
        string result = xml.GetValue("ROOT>0>table>" + 6 + ">@initCoin");

        //3.这里返回你所匹配的内容，因为之前我们已经将XML数据解析装载完毕
        //所以无论你获取多少次同一XML结构下的数据，是不需要重新解析的，缓存机制依然生效

        return int.Parse(result);
    }


    //获取额外的金币
    void AddExtraCoin()
    {
        // Spawns a double-size coin worth the saved extraCoins at a fixed spot near the top left,
        // then pulses the coin counter after 0.6 s.
        GameObject go = Instantiate(coinsObj, new Vector3(-2.5f, 2, 0f), Quaternion.identity) as GameObject;
        go.transform.localScale = Vector3.one * 2;
        go.GetComponent<Coins>().SetValue(PlayerPrefs.GetInt("extraCoins", 0));
		GameSoundManager.GetInstance().PlaySound("sellTurret");

		HOTween.To(curCoins.transform,0.3f,new TweenParms().Prop("localScale",Vector3.one * 1.1f).Loops(2,LoopType.Yoyo).Delay(0.6f));
    }

#endregion

#region Update

	// Use this for initialization
	void Start () {
        curTimeScale = 1;//初始化 游戏以 正常速度原始运行
        curWaveNumTextMesh.text = MyGameManager.GetInstance().CurWaveNum.ToString();

        //初始化金币数量(把通过xml读取的金币 赋值给MyGameManager)
        MyGameManager.GetInstance().CurCoins = InitCoins();

        // The starting coins are set just above, before this grant runs one second later. Invoke
        // follows scaled time, so the grant waits while a tip or the daily bonus holds
        // Time.timeScale at 0.
        if (PlayerPrefs.GetInt("extraCoins", 0) > 0)//存到金币
        {
            Invoke("AddExtraCoin", 1);
        }

        // Achievement 46 is granted on the first level start and flagged on MyGameManager.
        if (!PlayerPrefs.HasKey("AchieveItem" + 46))
        {
            PlayerPrefs.SetInt("AchieveItem" + 46, 1);

            MyGameManager.GetInstance().isHaveNewAchievement = true;
            Instantiate(haveNewAchieve);
        }

        // A new-turret tip appears only when the saved "level" equals the current level (2 or 3)
        // and that tip has not been shown before, and it pauses the game.
        if (PlayerPrefs.GetInt("level", 0) == 2 && MyGameManager.GetInstance().CurLevel == 2)
        {
            if (!PlayerPrefs.HasKey("NewTurretTip01"))
            {
                PlayerPrefs.SetInt("NewTurretTip01", 1);
                Instantiate(newTurretTip01);
                Time.timeScale = 0;
            }
        }
        else if (PlayerPrefs.GetInt("level", 0) == 3 && MyGameManager.GetInstance().CurLevel == 3)
        {
            if (!PlayerPrefs.HasKey("NewTurretTip02"))
            {
                PlayerPrefs.SetInt("NewTurretTip02", 1);
                Instantiate(newTurretTip02);
                Time.timeScale = 0;
            }
        }
        // This runs after the tips, so the daily bonus can also set the time scale to 0.
        ShowDailyBonus();//显示每日赠送
        ShowAD();
        
        GoogleAnalytics.Client.SendEventHit("Level",MyGameManager.GetInstance().CurLevel.ToString(),"--",0);
	}

	// Update is called once per frame
	void Update () {
        //处理血条
        if (bloodStrip)
        {
            // At full HP the bar stays at its start, and at zero HP it moves 1.8 units left.
            bloodStrip.localPosition = new Vector3(bloodStripOldPosition.x - moveXLength * (1 - MyGameManager.GetInstance().CurPlayerHP / MyGameManager.GetInstance().MaxPlayerHP), bloodStrip.transform.localPosition.y, bloodStrip.transform.localPosition.z);
        }

        // 显示级数
        curWaveNumTextMesh.text = MyGameManager.GetInstance().CurWaveNum.ToString();

        //显示当前 金币数
        curCoins.text = MyGameManager.GetInstance().CurCoins.ToString();

        // The win check runs only while the game is neither won, lost nor paused, and the win
        // screen appears after one scaled second.
        if ((!isWin) && (!isLose) && (!isPause) && MyGameManager.GetInstance().CurLevelEnemyNum <= 0)
        {
            isWin = true;
            //显示获胜
            Invoke("ShowGameWin", 1);
        }

        if (curHpText)
        {
            curHpText.text = "" + MyGameManager.GetInstance().CurPlayerHP;
        }
    }

#endregion

#region collider2D events
    //<<暂停按钮>> Badge Touch collider处理
    void PressPauseBtn()
    {
        //--------------------------------------------
        //按下 （UIBtnNormalPause ）背景图片编号为 1 的按钮 ，停止休息，立刻 让游戏暂停 0 
        Time.timeScale = 0;
        //创建暂停界面的预制体
        Instantiate(ui_gamePause);
        isPause = true;
    }

    //<<游戏加速按钮>> Badge Touch collider处理
    void PressUpGameSpeed()
    {
        // Any scale other than 1, including 0, switches back to normal speed, and only a scale of
        // exactly 1 switches to double speed.
        if (Time.timeScale == 1)
        {
            curTimeScale = 2;
            Time.timeScale = curTimeScale;
            gameSpeed.text = "X" + (2).ToString();
            MyLog.Log("curTimeScale" + curTimeScale);
        }
        else
        {
            curTimeScale = 1;
            Time.timeScale = curTimeScale;
            gameSpeed.text = "X" + (1).ToString();
            MyLog.Log("curTimeScaleaaaa" + curTimeScale);
        }
    }

    /// <summary>
    /// 提前结束一波
    /// </summary>
    void PressAhead()
    {
        MyLog.Log("PressAhead");
        Debug.Log("---->"+MyGameManager.GetInstance().WaveEnemyList.Count);
        // Acts only if a wave exists at CurWaveIndex and isCanPressAhead is still true. The Unity
        // null check skips a destroyed spawner, but the press still clears the flag.
        if (MyGameManager.GetInstance().WaveEnemyList.Count > MyGameManager.GetInstance().CurWaveIndex&&isCanPressAhead)
        {
            Debug.Log(MyGameManager.GetInstance().CurWaveIndex);
            isCanPressAhead = false;
            if (MyGameManager.GetInstance().WaveEnemyList[MyGameManager.GetInstance().CurWaveIndex])
            {
                MyGameManager.GetInstance().WaveEnemyList[MyGameManager.GetInstance().CurWaveIndex].GetComponent<EveryWaveEnemySpawner>().AheadOut();
            }

            //音效
            GameSoundManager.GetInstance().PlaySound("click");
        }
        else
        {
            //音效
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
    }

    //游戏失败
    public void ShowGameOver()
    {
        //游戏失败
        Time.timeScale = 0;

        GameSoundManager.GetInstance().StopBgm();

        // The screen spawns 5 units up, its background snaps to the centre at once, and bgObj
        // drops in with a bounce.
        GameObject go = Instantiate(ui_gameOver, new Vector3(0, 5, -5), Quaternion.identity) as GameObject;
        go.transform.Find("bg").position = new Vector3(0, 0, -5);

        // The tween has to ignore the time scale, which was just set to 0, or it would never
        // advance.
        HOTween.To(go.transform.Find("bgObj"), 1,
            new TweenParms().Prop("position", new Vector3(0, 0, -5)).Ease(EaseType.EaseOutBounce).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    //游戏获胜
    void ShowGameWin()
    {
        //游戏获胜
        Time.timeScale = 0;

        GameSoundManager.GetInstance().StopBgm();

        GameObject go = Instantiate(ui_gameWin, new Vector3(0, 5, -5), Quaternion.identity) as GameObject;
        go.transform.Find("bg").position = new Vector3(0, 0, -5);

        HOTween.To(go.transform.Find("bgObj"), 1,
            new TweenParms().Prop("position", new Vector3(0, 0, -5)).Ease(EaseType.EaseOutBounce).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

  
    void PressMoreGamesBtn()
    {
        MyGameManager.GetInstance().PressMoreGamesBtn();
    }

    void PressRemoveAdBtn()
    {
        MyGameManager.GetInstance().PressRemoveADsBtn();
    }
#endregion
}
