/*
 * Runs one panel of ten level buttons on the level select. Awake reads the panel index from the
 * object's last two name characters, shows a saved star count and hooks every button's click.
 * Start then numbers the buttons and locks those beyond the saved "level" progress by unhooking
 * their click and giving them an error sound. It also adds up the per-level stars. A click turns
 * the button name, panel index and mode into a global level number, stores it in
 * MyGameManager.CurLevel and loads the loading scene.
 */
using UnityEngine;

public class LevelWeight : MonoBehaviour {

    public enum GameMode {
        Normal,
        Hard
    }

    /// <summary>
    /// Set from the curStar_levelWeight key in Awake; InitStar then adds the per-level counts onto
    /// this value.
    /// </summary>
    private int curWeightStarNum = 0;
    [Header("当前面板的总星星数")]
    public int curWrightAllStarNum = 30;

    public tk2dTextMesh curWeightGainStarNum_tm;
    public tk2dTextMesh curWrightAllStarNum_tm;

    public tk2dUIItem[] levelBtns;
    public GameObject[] lockObjs;
    public GameObject[] numTexts;

    //当前关卡面板ID
    private int curLevelWeightIndex;
    private int levelIndex;

    public AudioClip clickError;

    public GameMode mode = GameMode.Normal;

    // Use this for initialization
    void Awake()
    {
        //初始化数据
        string curWeightID = gameObject.name;
        string curWeightIndexStr = curWeightID.Substring(curWeightID.Length - 2);

        curLevelWeightIndex = int.Parse(curWeightIndexStr);

        //取星级
        curWeightStarNum = PlayerPrefs.GetInt("curStar_levelWeight" + curWeightIndexStr, 0);
        curWeightGainStarNum_tm.text = curWeightStarNum.ToString();
        curWrightAllStarNum_tm.text = "/" + curWrightAllStarNum;

        //增加点击事件
        for (int i = 0, max = levelBtns.Length; i < max; i++) {
            // Every button is hooked up here. Locked ones are unhooked later in InitLevelTextMesh,
            // which runs from Start, after Awake.
            levelBtns[i].OnClickUIItem += PressLevelBtnOnClick;
        }
    }

    //初始化星星数
    void InitStar() {

        //取对应面板的星级
        int maxLevelNum = curLevelWeightIndex;

        //困难模式＋4
        if (mode == GameMode.Hard) {
            // Hard panels map to panel numbers 5 to 8. For example, hard panel 2 becomes 6, and
            // the loop reads levels 51 to 60.
            maxLevelNum += 4;
        }

        for (int i = (maxLevelNum - 1) * 10; i < maxLevelNum * 10; i++) {
            curWeightStarNum += PlayerPrefs.GetInt("curLevelStars" + (i + 1), 0);
        }

        curWeightGainStarNum_tm.text = curWeightStarNum.ToString();
    }

    void InitLevelTextMesh() {
        //关卡数
        for (int i = 0, max = levelBtns.Length; i < max; i++) {
            //关卡编号最后两位
            levelIndex = int.Parse(levelBtns[i].gameObject.name.Substring(levelBtns[i].gameObject.name.Length - 2));
            
            //显示增加的数值
            levelIndex = levelIndex + (curLevelWeightIndex - 1) *10;

            levelBtns[i].GetComponentInChildren<tk2dTextMesh>().text = levelIndex.ToString();

            if (mode == GameMode.Hard) {
                levelIndex += 40;
            }

            // A level unlocks once the saved highest level reaches it. A missing key reads as 0,
            // which locks every level.
            if (levelIndex <= PlayerPrefs.GetInt("level")) {
                lockObjs[i].transform.localScale = Vector3.zero;
                numTexts[i].transform.localScale = Vector3.one;
            }
            else {
                lockObjs[i].transform.localScale = Vector3.one;
                numTexts[i].transform.localScale = Vector3.zero;

                //点击事件移除
                levelBtns[i].OnClickUIItem -= PressLevelBtnOnClick;

                //更换点击音效
                levelBtns[i].gameObject.GetComponent<tk2dUISoundItem>().clickButtonSound = clickError;
            }
        }
    }

	// Use this for initialization
	void Start () {
        InitLevelTextMesh();
        
        InitStar();
	}

    //点击关卡按钮事件
    void PressLevelBtnOnClick(tk2dUIItem item) {

        //获取关卡编号的最后两位
        int curLevelNum = int.Parse(item.gameObject.name.Substring(item.gameObject.name.Length - 2));

        //显示增加的数值
        curLevelNum = curLevelNum + (curLevelWeightIndex - 1) * 10;

        //如果是困难关卡再＋40
        if (mode == GameMode.Hard) {
            curLevelNum = curLevelNum + 40;
        }

        MyLog.Log(item.gameObject.name);

        //储存数据
        MyGameManager.GetInstance().CurLevel = curLevelNum;

        //切换场景
        MyGameManager.GetInstance().LoadLoadingScene(false);
        item.enabled = false;//重复点击，容易出错
    }

    void OnDisable() {
    }
}
