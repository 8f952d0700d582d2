/*
 * Runs the help scene, which shows one of two swipeable page sets, towers or enemies, switched by
 * two tab buttons. Awake resets the time scale and restarts the menu music from the saved time.
 * Start shows the enemy pages, and Update copies the current music time back into GameSoundManager
 * every frame for the next scene. Each tab handler hides one page set by scaling it to zero and
 * turning off its HelpTouchMove, shows the other set and tweens the buttons. It then locks both
 * tabs for 0.35 s so quick taps cannot stack tweens.
 */
using UnityEngine;
using Holoville.HOTween;

public class Help : MonoBehaviour {

    public GameObject towerPages;
    public GameObject enemyPages;
    public GameObject dots_tower;
    public GameObject dots_enemy;
    public GameObject towerBtn;
    public GameObject enemyBtn;

    /// <summary>
    /// Tracks which tab is raised. The two flags start out matching the enemy pages that Start
    /// shows, and the handlers keep exactly one of them true.
    /// </summary>
    private bool towerBtnIsUp = false;
    private bool enemyBtnIsUp = true;

    /// <summary>
    /// True while the tabs accept presses. Each accepted press clears it, and
    /// TowerBtnAndEnemyBtnCanPress sets it again 0.35 s later.
    /// </summary>
    private bool towerBtnAndEnemyBtnIsPress = true;

    public GameObject ad_Interstitial;

    /// <summary>
    /// 覆盖安装后需要重新设置
    /// </summary>
    private void Awake() {
        //如果前面游戏暂停了时间，初始化为1，否则Admob插屏广告不投放
        if (Time.timeScale != 1) {
            Time.timeScale = 1;
        }

        //播放主菜单背景音乐
        GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.MainmenuBgm
                                        , GameSoundManager.GetInstance().menuBgmCurTime);
    }

    
    // Use this for initialization
    private void Start () {
        
        //初始化塔页
        towerPages.transform.localScale = Vector3.zero;
        // Both page sets stay in the scene, so the hidden one is scaled to zero and its isActive
        // is cleared, which stops its HelpTouchMove from reading swipes.
        towerPages.GetComponent<HelpTouchMove>().isActive = false;
        dots_tower.transform.localScale = Vector3.zero;

        //显示敌人
        enemyPages.transform.localScale = Vector3.one;
        enemyPages.GetComponent<HelpTouchMove>().isActive = true;
        dots_enemy.transform.localScale = Vector3.one;

        ShowAd_AdmobInterstitial();

        //销毁小条横幅
        MyGameManager.GetInstance().DestroyHouseAd();
    }
	
	// Update is called once per frame
    void Update () {
        //记录当前音乐时间（切换到游戏场景为了同步）
        if (AudioController.GetCurrentMusic() != null) {
            // The null check covers moments with no music playing. The saved time feeds the timed
            // PlayBgm calls in Awake here and on the level select.
            GameSoundManager.GetInstance().menuBgmCurTime = AudioController.GetCurrentMusic().audioTime;
        }
	}

    //点击Back按钮
    void PressDownBack(tk2dUIItem item) {
        item.enabled = false;
        MyGameManager.GetInstance().LoadConverScene(false);
    }

    //塔按钮按下
    void PressDownTowerBtn(){
        if(towerBtnAndEnemyBtnIsPress){
            // Invoke looks the method up by name. If TowerBtnAndEnemyBtnCanPress is renamed, the
            // flag is never restored and both tabs stay locked.
            Invoke("TowerBtnAndEnemyBtnCanPress",0.35f);
            towerBtnAndEnemyBtnIsPress = false;
            
            // Pressing the tab that is already raised only shakes it. Otherwise the page sets swap
            // and the two buttons trade their raised and lowered poses.
            if(towerBtnIsUp == false){
                towerBtnIsUp = true;
                enemyBtnIsUp = false;
               
                towerPages.transform.localScale = Vector3.one;
                towerPages.GetComponent<HelpTouchMove>().isActive = true;
                dots_tower.transform.localScale = Vector3.one;

                enemyPages.transform.localScale = Vector3.zero;
                dots_enemy.transform.localScale = Vector3.zero;
                enemyPages.GetComponent<HelpTouchMove>().isActive = false;

                // The raise tweens are skipped while this button is still tweening, so they cannot
                // pile onto a move already in progress.
                if (!HOTween.IsTweening(towerBtn.transform)) {
                    HOTween.Shake(towerBtn.transform, 0.3f, new TweenParms().Prop("localRotation", (Vector3.one * 20f)), 0.1f, 0.12f);
                    // This is a relative move (the true flag): up 0.1 and -1 on z. It is the exact
                    // reverse of the lowering move of down 0.1 and +1 on z, so a lower followed by
                    // a raise returns the button to where it started.
                    HOTween.To(towerBtn.transform, 0.3f, new TweenParms().Prop("position", (Vector3.up * 0.1f - Vector3.forward), true));
                    HOTween.To(towerBtn.transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one));
                }

                // Any running tweens on the other button are killed first, so its lowering move
                // does not mix with a shake or raise still in progress.
                HOTween.Kill(enemyBtn.transform);
                HOTween.To(enemyBtn.transform, 0.3f,new TweenParms().Prop("position",(Vector3.down)*0.1f + Vector3.forward,true));
                HOTween.To(enemyBtn.transform, 0.3f,new TweenParms().Prop("localScale",Vector3.one*0.9f));

                // The raised button is drawn on top (order 7) of the lowered one (order 6).
                enemyBtn.GetComponentInChildren<tk2dSprite>().SortingOrder = 6;
                towerBtn.GetComponentInChildren<tk2dSprite>().SortingOrder = 7;
                
            }else{
                HOTween.Shake(towerBtn.transform, 0.3f, new TweenParms().Prop("localRotation", (Vector3.one * 20f)), 0.1f, 0.12f);
            }
        }
    }

    //敌人按钮按下
    void PressDownEnemyBtn(){
        if (towerBtnAndEnemyBtnIsPress) {
            // Mirrors PressDownTowerBtn with the two buttons and page sets swapped, and shares the
            // same 0.35 s lock.
            Invoke("TowerBtnAndEnemyBtnCanPress", 0.35f);
            towerBtnAndEnemyBtnIsPress = false;

            if (enemyBtnIsUp == false) {
                towerBtnIsUp = false;
                enemyBtnIsUp = true;
                
                towerPages.transform.localScale = Vector3.zero;
                towerPages.GetComponent<HelpTouchMove>().isActive = false;
                dots_tower.transform.localScale = Vector3.zero;
                
                enemyPages.transform.localScale = Vector3.one;
                dots_enemy.transform.localScale = Vector3.one;
                enemyPages.GetComponent<HelpTouchMove>().isActive = true;

                if (!HOTween.IsTweening(enemyBtn.transform)) {
                    HOTween.Shake(enemyBtn.transform, 0.3f, new TweenParms().Prop("localRotation", (Vector3.one * 20f)), 0.1f, 0.12f);
                    HOTween.To(enemyBtn.transform, 0.3f, new TweenParms().Prop("position", (Vector3.up * 0.1f - Vector3.forward), true));
                    HOTween.To(enemyBtn.transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one));
                }

                HOTween.Kill(towerBtn.transform);
                HOTween.To(towerBtn.transform, 0.3f, new TweenParms().Prop("position", (Vector3.down) * 0.1f + Vector3.forward, true));
                HOTween.To(towerBtn.transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one * 0.9f));

                towerBtn.GetComponentInChildren<tk2dSprite>().SortingOrder = 6;
                enemyBtn.GetComponentInChildren<tk2dSprite>().SortingOrder = 7;

            }else{
                HOTween.Shake(enemyBtn.transform, 0.3f, new TweenParms().Prop("localRotation", (Vector3.one * 20f)), 0.1f, 0.12f);
            }
        }
    }

    //塔按钮和敌人按钮可以按下
    void TowerBtnAndEnemyBtnCanPress() {
        towerBtnAndEnemyBtnIsPress = true;
    }

    /// <summary>
    /// 插屏广告
    /// </summary>
    private void ShowAd_AdmobInterstitial() {
        if (!PlayerPrefs.HasKey("removeAd")) {
        }

    }
}
