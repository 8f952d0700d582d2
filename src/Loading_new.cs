/*
 * A general loading screen. It resets the time scale, animates the same cycling dots as Loading
 * and, after one second, asynchronously loads the scene named in MyGameManager.loadingSceneName.
 */
using UnityEngine;

public class Loading_new : MonoBehaviour {

    public GameObject[] dots;
    private int showDotNum;
    private int maxDotNum;

	public GameObject admobInterstitial;
    
    // Use this for initialization
    void Awake() {

        //去掉倍速游戏时候的暂停
        if (Time.timeScale != 1) {
            Time.timeScale = 1;
        }
    }
	
    // Use this for initialization
    void Start () {

        //加载菊花
        maxDotNum = dots.Length;
        HideDot();
        // The first step runs almost at once so the dots appear immediately, then one step every
        // 0.5 s.
        InvokeRepeating("ShowDot",0.00001f,0.5f);	

        Invoke("Load",1f);
	}

    /// <summary>
    /// The scene name is read when Load runs, one second after Start, not when this scene opened.
    /// </summary>
    void Load() {
        Application.LoadLevelAsync(MyGameManager.GetInstance().loadingSceneName);
    }

    /// <summary>
    /// 显示进度
    /// </summary>
    private void ShowDot() {
        HideDot();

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
}
