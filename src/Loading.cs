/*
 * Shows a cycling row of dots and a repeating sprite animation for one second. It then
 * asynchronously loads either the level in MyGameManager.CurLevel or the Achieve scene, depending
 * on isLoadGame.
 */
using UnityEngine;

public class Loading : MonoBehaviour {

    public GameObject[] dots;
    private int showDotNum;
    private int maxDotNum;
    public tk2dSpriteAnimator zhaYan;

	public GameObject admobInterstitial;
    
    //是否是切换游戏场景
    public bool isLoadGame = true;
    
	// Use this for initialization
    void Awake() {

        //去掉倍速游戏时候的暂停
        if (Time.timeScale != 1) {
            Time.timeScale = 1;
        }
	
        //闪
        InvokeRepeating("GameNameShake", 0.0001f, 1.5f);
    }
	
    //闪一下
    void GameNameShake(){
        zhaYan.Play();
    }

    // Use this for initialization
    void Start () {

        //加载菊花
        maxDotNum = dots.Length;
        HideDot();
        InvokeRepeating("ShowDot",0.00001f,0.5f);
       
        if (isLoadGame) {
            Invoke("LoadingGameLevel", 1f);
        }
        else {
            Invoke("LoadingAchieve", 1f);
        }
	}

    /// <summary>
    /// 显示进度
    /// </summary>
    private void ShowDot() {
        HideDot();

        // showDotNum cycles from 0 to dots.Length. With 3 dots the screen shows 0, 1, 2, 3, then 0
        // dots again, one step every 0.5 s.
        for (int i = 0; i < showDotNum; i++) {
            dots[i].transform.localScale = Vector3.one;
        }

        showDotNum++;

        if (showDotNum > maxDotNum) {
            showDotNum = 0;
        }
    }

    /// <summary>
    /// 隐藏菊花
    /// </summary>
    private void HideDot() {
        for (int i = 0; i < maxDotNum; i++) {
            dots[i].transform.localScale = Vector3.zero;
        }
    }

    //加载游戏关卡
    private void LoadingGameLevel() {
        MyGameManager.GetInstance().ResetGameData();
        
        // D2 pads the level to two digits, so level 7 loads the scene Level07.
        Application.LoadLevelAsync("Level" + MyGameManager.GetInstance().CurLevel.ToString("D2"));
    }

    //加载成就界面
    private void LoadingAchieve(){
        Application.LoadLevelAsync("Achieve");
    }
}
