/// <summary>
/// A table of compile-time constants: a debug switch, the player's maximum HP, the GameState
/// values, scene names, PlayerPrefs key names, and thresholds for best times and achievements. It
/// has no instance members. MyGameManager passes the scene names to its loaders and reads saved
/// counters through these keys. It also builds per-level keys by appending a level number to
/// prefixes such as "curLevelStars", so the string values here are part of the save format.
/// Renaming a value orphans existing saved data.
/// </summary>
public sealed class MyGameData
{
	/// <summary>
	/// 是否开启调试
	/// </summary>
	public const bool isDebug = false;
	
	public const int maxPlayerHP = 15;
    /// <summary>
    /// 游戏状态
    /// </summary>
    public enum GameState
    {
        /// <summary>
        /// None is the first member, so an unset GameState field reads as None;
        /// MyGameManager.InitStartGameData also sets it explicitly.
        /// </summary>
        None, Run, Pause, Win, Lose
    }

    /// <summary>
    /// 各个场景的名称
    /// </summary>
    public const string mainmenuSceneName = "Mainmenu";
    /// <summary>
    /// Each value must match a scene in the build, because MyGameManager passes these strings
    /// straight to Application.LoadLevel, LoadLevelAsync or the scene manager's LoadScreen.
    /// </summary>
    public const string gameSceneName = "Game";
    /// <summary>
    /// LoadLoadingScene's synchronous branch passes the literal "Loading" rather than this
    /// constant, so changing the value here alone leaves that branch on the old name.
    /// </summary>
    public const string loadSceneName = "Loading";
    public const string logoSceneName = "GameLogo";
    public const string chooseLevelSceneName = "ChooseLevel";
    /// <summary>
    /// LoadSelectEasyScene's synchronous branch passes the literal "SelectLevel", so this value and
    /// that literal have to change together.
    /// </summary>
    public const string selectLevelSceneName = "SelectLevel";
	/// <summary>
	/// LoadSelectHardScene uses this name on both branches, and GotoLoadingHardModeScene stores it
	/// in MyGameManager.loadingSceneName.
	/// </summary>
	public const string selectLevelHardSceneName = "SelectLevel_hard";
    public const string converSceneName = "Conver";
    public const string helpSceneName = "Help";
    /// <summary>
    /// Only the async branch of LoadAchieveScene loads this name directly.
    /// </summary>
    public const string achieveSceneName = "Achieve";
    /// <summary>
    /// Loaded in place of the achievement scene by the synchronous path and by
    /// GotoLoadingAchieveScene.
    /// </summary>
    public const string achieveSceneLoadingName = "Loading_ahieve";


	public const string notShowRate = "notShowRate";
	public const string removeAd = "removeAd";


    /// <summary>
    /// 敌人的名称
    /// </summary>
    public const string enemyName01 = "Enemy01";
    public const string enemyName02 = "Enemy02";
    public const string enemyName03 = "Enemy03";
    public const string enemyName04 = "Enemy04";
    public const string enemyName05 = "Enemy05";
    public const string enemyName06 = "Enemy06";

    /// <summary>
    /// 炮台类型
    /// </summary>
    public const string turretName01 = "Turret01";
    public const string turretName02 = "Turret02";
    public const string turretName03 = "Turret03";
    public const string turretName04 = "Turret04";
    public const string turretName05 = "Turret05";
    public const string turretName06 = "Turret06";

    /// <summary>
    /// 各个难度的关卡数据
    /// </summary>
    public const string curStar_levelWeight01 = "curStar_levelWeight01";
    public const string curStar_levelWeight02 = "curStar_levelWeight02";
    public const string curStar_levelWeight03 = "curStar_levelWeight03";
    public const string curStar_levelWeight04 = "curStar_levelWeight04";

   

    /// <summary>
    /// 当前进入的关卡号
    /// </summary>
    public const string level = "level";

    /// <summary>
    /// 成就
    /// </summary>
    public const string achieveItem = "AchieveItem";


    #region 效果物品的数量
    public const string extraCoins = "extraCoins";

    /// <summary>
    /// extraAttack_turret and extraShootSpeed_turret are the bare forms of the numbered keys below,
    /// which append 01 to 06, one for each of the six turret types.
    /// </summary>
    public const string extraAttack_turret = "extraAttack_turret";

    //炮台1
    public const string extraAttack_turret01 = "extraAttack_turret01";

    //炮台2
    public const string extraAttack_turret02 = "extraAttack_turret02";

    //炮台3
    public const string extraAttack_turret03 = "extraAttack_turret03";

    //炮台4
    public const string extraAttack_turret04 = "extraAttack_turret04";

    //炮台5
    public const string extraAttack_turret05 = "extraAttack_turret05";

    //炮台6
    public const string extraAttack_turret06 = "extraAttack_turret06";

    public const string extraShootSpeed_turret = "extraShootSpeed_turret";

    public const string extraShootSpeed_turret01 = "extraShootSpeed_turret01";

    public const string extraShootSpeed_turret02 = "extraShootSpeed_turret02";

    public const string extraShootSpeed_turret03 = "extraShootSpeed_turret03";

    public const string extraShootSpeed_turret04 = "extraShootSpeed_turret04";

    public const string extraShootSpeed_turret05 = "extraShootSpeed_turret05";

    public const string extraShootSpeed_turret06 = "extraShootSpeed_turret06";
    #endregion



    /// <summary>
    /// 各个难度总共星星数
    /// </summary>
    public const string completeScene01_normal = "completeScene01_normal";
    /// <summary>
    /// Four scenes for each difficulty. Normal and hard keys differ only in their suffix.
    /// </summary>
    public const string completeScene02_normal = "completeScene02_normal";
    public const string completeScene03_normal = "completeScene03_normal";
    public const string completeScene04_normal = "completeScene04_normal";
    public const string completeScene01_hard = "completeScene01_hard";
    public const string completeScene02_hard = "completeScene02_hard";
    public const string completeScene03_hard = "completeScene03_hard";
    public const string completeScene04_hard = "completeScene04_hard";


    /// <summary>
    /// 全部难度的总共的星星数
    /// </summary>
    public const string completeSceneNumStr = "completeSceneNumStr";

    /// <summary>
    /// 总的杀敌数
    /// </summary>
    public const string allkillsNumStr = "allkillsNumStr";

    /// <summary>
    /// 总共的获取的星星数
    /// </summary>
    public const string allGetStars_normalStr = "allGetStars_normalStr";
    /// <summary>
    /// MyGameManager's AllGetStarNum_normal and AllGetStarNum_hard do not read these keys. They add
    /// up the per-level "curLevelStars" keys on every read instead.
    /// </summary>
    public const string allGetStars_hardStr = "allGetStars_hardStr";

    /// <summary>
    /// 每关的获取星星数
    /// </summary>
    public const string curLevelStars = "curLevelStars";



    /// <summary>
    /// 各种数据的统计
    /// </summary>
    public const string allGetStarsStr = "allGetStarsStr";

    /// <summary>
    /// MyGameManager.InitStartGameData reads each build counter and creates the key with 0 when it
    /// is absent.
    /// </summary>
    public const string buildTurret01NumStr = "buildTurret01NumStr";
    public const string buildTurret02NumStr = "buildTurret02NumStr";
    public const string buildTurret03NumStr = "buildTurret03NumStr";
    public const string buildTurret04NumStr = "buildTurret04NumStr";
    public const string buildTurret05NumStr = "buildTurret05NumStr";
	public const string buildTurret06NumStr = "buildTurret06NumStr";
    public const string upLevelTurretNumStr = "upLevelTurretNumStr";

    public const string allGetCoinsStr = "allGetCoinsStr";

    /// <summary>
    /// These kill counters per turret type are loaded the same way as the build counters, creating
    /// the key with 0 when it is absent.
    /// </summary>
    public const string turret01KillNumsStr = "turret01KillNumsStr";
    public const string turret02KillNumsStr = "turret02KillNumsStr";
    public const string turret03KillNumsStr = "turret03KillNumsStr";
    public const string turret04KillNumsStr = "turret04KillNumsStr";
    public const string turret05KillNumsStr = "turret05KillNumsStr";
	public const string turret06KillNumsStr = "turret06KillNumsStr";

    /// <summary>
    /// 各个场景的最好通关时间
    /// </summary>
    public const string completeScene01BestConsumeTime_normal = "completeScene01BestConsumeTime_normal";
    /// <summary>
    /// MyGameManager's consume-time totals use the same grouping: ten levels per scene, with levels
    /// 1 to 40 in normal mode and 41 to 80 in hard mode.
    /// </summary>
    public const string completeScene02BestConsumeTime_normal = "completeScene02BestConsumeTime_normal";
    public const string completeScene03BestConsumeTime_normal = "completeScene03BestConsumeTime_normal";
    public const string completeScene04BestConsumeTime_normal = "completeScene04BestConsumeTime_normal";
    public const string completeScene01BestConsumeTime_hard = "completeScene01BestConsumeTime_hard";
    public const string completeScene02BestConsumeTime_hard = "completeScene02BestConsumeTime_hard";
    public const string completeScene03BestConsumeTime_hard = "completeScene03BestConsumeTime_hard";
    public const string completeScene04BestConsumeTime_hard = "completeScene04BestConsumeTime_hard";

    /// <summary>
    /// 游戏当前关卡花费的时间
    /// </summary>
    public const string curLevelConsumeTime = "curLevelConsumeTime";

    /// <summary>
    /// 境界统计之整个游戏通关时间
    /// </summary>
    public const string playGameConsumeTime = "playGameConsumeTime";

    /// <summary>
    /// The limit is 25 * 60 = 1500 for each normal scene. The product is folded at compile time.
    /// </summary>
    public const int scene01BestConsumeTime_normal = 25 * 60;
    public const int scene02BestConsumeTime_normal = 25 * 60;
    public const int scene03BestConsumeTime_normal = 25 * 60;
    public const int scene04BestConsumeTime_normal = 25 * 60;

    /// <summary>
    /// The hard-scene limit is 35 * 60 = 2100, which is 600 more than the normal limit.
    /// </summary>
    public const int scene01BestConsumeTime_hard = 35 * 60;
    public const int scene02BestConsumeTime_hard = 35 * 60;
    public const int scene03BestConsumeTime_hard = 35 * 60;
    public const int scene04BestConsumeTime_hard = 35 * 60;

    public const int playGameAllConsumeTime = 60000;

    /// <summary>
    /// 成就系统
    /// </summary>
    public const int killsNumAchieve01 = 1000;
    /// <summary>
    /// Kill thresholds rise tenfold at each step: 1000, 10000, 100000.
    /// </summary>
    public const int killsNumAchieve02 = 10000;
    public const int killsNumAchieve03 = 100000;
    /// <summary>
    /// Star thresholds rise in steps of 60. The two totals below, 120 + 120, add up to 240, the
    /// same as the fourth threshold.
    /// </summary>
    public const int getStarsNumAchieve01 = 60;
    public const int getStarsNumAchieve02 = 120;
    public const int getStarsNumAchieve03 = 180;
    public const int getStarsNumAchieve04 = 240;
	public const int getStarsNum_normal = 120;
	public const int getStarsNum_hard = 120;
	
    /// <summary>
    /// Every turret type has the same build threshold of 100.
    /// </summary>
    public const int buildTurret01NumAchieve = 100;
    public const int buildTurret02NumAchieve = 100;
    public const int buildTurret03NumAchieve = 100;
    public const int buildTurret04NumAchieve = 100;
    public const int buildTurret05NumAchieve = 100;
	public const int buildTurret06NumAchieve = 100;
    /// <summary>
    /// The upgrade thresholds are 500, 1000, 2500 and 5000.
    /// </summary>
    public const int upLevelTurretNumAchieve01 = 500;
    public const int upLevelTurretNumAchieve02 = 1000;
    public const int upLevelTurretNumAchieve03 = 2500;
    public const int upLevelTurretNumAchieve04 = 5000;
    public const int getCoinsAchieve01 = 100000;
    public const int getCoinsAchieve02 = 500000;
    public const int getCoinsAchieve03 = 1000000;
    /// <summary>
    /// Every turret type has the same kill threshold of 500, which matches the turretNNKillNumsStr
    /// counters above.
    /// </summary>
    public const int turret01KillNums = 500;
    public const int turret02KillNums = 500;
    public const int turret03KillNums = 500;
    public const int turret04KillNums = 500;
    public const int turret05KillNums = 500;
	public const int turret06KillNums = 500;

    public const string firstTime = "firstTime";

    /// <summary>
    /// 商店锁
    /// </summary>
    public const string hardModeLock = "hardModeLock";

	public const string buildFirstTurret = "buildFirstTurret";
	/// <summary>
	/// The stored key is the value "killFirstEnemy", whose word order differs from the field name.
	/// </summary>
	public const string firstKillEnemy = "killFirstEnemy";
	public const string getFirstStar = "getFirstStar";
	public const string gainAllAchieve = "gainAllAchieve";
	public const string IsTutorial = "IsTutorial";




}
