/*
 * Shows the stars earned on one level button. It hides all three stars, builds the global level id
 * from the last two name digits, the panel index and the mode, then scales up as many stars as
 * PlayerPrefs holds for that id.
 */
using UnityEngine;

public class LevelShowStars : MonoBehaviour {

    public GameObject[] stars;

    public LevelWeight.GameMode mode= LevelWeight.GameMode.Normal;
    public int levelWeightIndex = 1;

	// Use this for initialization
    void Start () {
	    //初始化设为0
        for(int i = 0;i < 3; i++){
            stars[i].transform.localScale = Vector3.zero;
        }

        ShowStar();
	}

    //显示星星
    void ShowStar() {
        //先获取当前关卡ID
        int curLevelId = int.Parse(gameObject.name.Substring(gameObject.name.Length - 2));

        // For example, a name ending in 03 on panel 2 gives 13, and 53 in hard mode.
        curLevelId = curLevelId + (levelWeightIndex - 1) * 10;
     
        //如果是困难模式就＋40
        if (mode == LevelWeight.GameMode.Hard) {
            curLevelId = curLevelId + 40;
        }
        
        //取星级
        int curGainStarNum = PlayerPrefs.GetInt("curLevelStars" + curLevelId);

        
        if (curLevelId == 1 || curLevelId == 31) {
            Debug.Log(curGainStarNum);
        }

        for (int i = 0; i < curGainStarNum; i++) {
            stars[i].transform.localScale = Vector3.one;
        }
    }
}
