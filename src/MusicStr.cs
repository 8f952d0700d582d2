/// <summary>
/// Holds string constants that serve as audio cue identifiers: menu and game music, result jingles,
/// UI clicks, combat sounds and hard-mode cues. Because they are const, each value is compiled into
/// every caller, so changing a value means rebuilding the code that uses it.
/// </summary>
public class MusicStr
{
    public const string mainMenuBgm = "menuBgm";
    public const string gameBgm_normal = "gameBgm_normal";
    public const string gameBgm_hard = "gameBgm_hard";
    public const string winSound = "winSound";
    public const string loseSound = "loseSound";
    public const string showStars = "showStars";
    public const string getAchieveAward = "getAchieveAward";
    public const string getAchieveAward_coin = "getAchieveAward_coin";
    public const string click = "click";
    public const string clickError = "clickError";
    public const string enemySound = "enemySound";
    public const string turretShootSound = "turretShootSound";
    /// <summary>
    /// Any lookup sees the value "turretUpLevel", which differs from the field name in case and
    /// wording.
    /// </summary>
    public const string turretUplevelSound = "turretUpLevel";
    public const string taWan = "taWan";
    public const string homeHited = "homeHited";
	public const string selectHardBgm = "selectHardBgm";
	public const string hardSelectLaugh01 = "hardSelectLaugh01";
	public const string hardSelectLaugh02 = "hardSelectLaugh02";
	public const string hardSelectLaugh03 = "hardSelectLaugh03";

	public const string tipLaugth = "tipLaugth";
	public const string sellTurret = "sellTurret";
	public const string winCry = "winCry";
	public const string loseLaugth = "loseLaugth";
	public const string haveNewAchieve = "haveNewAchieve";
	public const string finalWave = "finalWave";
	public const string haveNewScene = "haveNewScene";
}
