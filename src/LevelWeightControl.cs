/*
 * Slides the level select between panels with horizontal drags and keeps
 * MyGameManager.CurLevelWeightPage in step, so the screen reopens on the last panel. Normal mode
 * uses pages 1 to 4 plus a fifth, hard-mode unlock page. Hard mode maps stored pages 5 and up to
 * its own pages 1, 2 and so on. Awake restores the page and places the panel strip, and TouchMove
 * starts 8-unit linear tweens. MoveComplete runs when a tween ends: it refreshes the unlock view,
 * shows or hides allGetStar and moreGameObj, and switches between the menu music and selectHardBgm
 * with its repeating laugh.
 */
using UnityEngine;
using Holoville.HOTween;

public class LevelWeightControl : MonoBehaviour {

    private Transform mTransform;

    [Header("滑动的灵敏度")]
    public float sensitivity = 0.5f;
    [Header("面板数")]
    public int leveWeightNum = 4;
    [Header("移动时间")]
    public float moveTime = 1f;

    public Dots dot;
    public SelectLevel_hardMode selectLevel_hardMode;

    public LevelWeight.GameMode gameMode = LevelWeight.GameMode.Normal;

    public GameObject allGetStar;
    public GameObject moreGameObj;

    private int page = 1;
    private bool isTouching;
    private Vector3 firstTouchPosition;

    private bool isMove = false;


    private int numTemptt = 1;//为了重复播放动画
    
	// Use this for initialization
	void Awake () {
        mTransform = gameObject.transform;

        //得到当前面板是第几页
        
        if (gameMode == LevelWeight.GameMode.Normal) {
            // Stored pages above 4 belong to hard mode, so normal mode falls back to page 1.
            if (MyGameManager.GetInstance().CurLevelWeightPage > 4) {
                MyGameManager.GetInstance().CurLevelWeightPage = 1;
            }

            page = MyGameManager.GetInstance().CurLevelWeightPage;
        }
        else if (gameMode == LevelWeight.GameMode.Hard) {
            //如果在应用内付费界面购买则难度直接解锁
            if (MyGameManager.GetInstance().CurLevelWeightPage <= 4) {
                // Stored page 5 is hard page 1. Any lower value is lifted to 5 so the hard screen
                // opens on its first page.
                MyGameManager.GetInstance().CurLevelWeightPage = 5;
            }

            // For example, a stored 6 gives hard page 2.
            page = MyGameManager.GetInstance().CurLevelWeightPage - 4;
        }
        
        // A stored -10 opens normal mode on page 5; it passed the earlier check because it is not
        // above 4. MoveComplete runs here at once to set up page 5 without a tween.
        if (MyGameManager.GetInstance().CurLevelWeightPage == -10 && gameMode == LevelWeight.GameMode.Normal) {
            page = 5;
            MoveComplete();
        }

        //移动到当前页
        mTransform.position = new Vector3(-8 * (page - 1), 0, 0);

        //初始化点的移动
        Debug.Log(page);
        dot.SetDotPosition(page);

        //播放音乐
        PlaySelectHardMusic();
	}

	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (!isMove) {
            TouchMove();
        }
	}

    #region 左右滑动，查看关卡

    //鼠标左右滑动
    void TouchMove() {
        // 获取触控位置信息，并使其可以移动（left和rigt代表背景的两端）  

        if (Input.GetMouseButtonDown(0) && isTouching == false) {
            isTouching = true;
            firstTouchPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        }

        if (Input.GetMouseButton(0) && isTouching == true) {
            Vector3 move = firstTouchPosition - Camera.main.ScreenToWorldPoint(Input.mousePosition);

            if (move.x > sensitivity) {//left  
                //左边界
                if (mTransform.position.x > -8 * (leveWeightNum - 1)) {//mansion background不可以再向左滑了  
                    MyLog.Log("left");
                    isTouching = false;

                    HOTween.To(mTransform, moveTime,
                                        new TweenParms().Prop("position", new Vector3(-8, 0, 0), true)
                                        .OnComplete(MoveComplete)
                                        .Ease(EaseType.Linear));

                    isMove = true;
                    
                    MyGameManager.GetInstance().CurLevelWeightPage++;
                    //解锁最后一个简单模式难度
                    if (gameMode == LevelWeight.GameMode.Normal && page > 4) {
                        MyGameManager.GetInstance().CurLevelWeightPage = 4;
                    }

                    page += 1;
                }
            }
            else if (move.x < -sensitivity) {//rigt  
                //右边界
                if (mTransform.position.x < 0) {
                    MyLog.Log("right");
                    isTouching = false;

                    HOTween.To(mTransform, moveTime,
                                        new TweenParms().Prop("position", new Vector3(8, 0, 0), true)
                                        .OnComplete(MoveComplete)
                                        .Ease(EaseType.Linear));

                    isMove = true;
                    MyGameManager.GetInstance().CurLevelWeightPage--;
                    //解锁最后一个简单模式难度
                    if (gameMode == LevelWeight.GameMode.Normal && page > 4) {
                        MyGameManager.GetInstance().CurLevelWeightPage = 4;
                    }

                    page -= 1;
                }
            }

            //设置点的移动
            dot.SetDotPosition(page);
        }

        if (Input.GetMouseButtonUp(0)) {
            isTouching = false;
        }
    }

    #endregion

    private void MoveComplete() {
        isMove = false;

        // InitData runs after every normal-mode slide, not only on page 5.
        if (gameMode == LevelWeight.GameMode.Normal) {
            //显示半透明的解锁界面
            selectLevel_hardMode.InitData();
        }

        //如果是最后一页，那么播放最高关卡前的动画(就是简单模式)
        if (page == 5) {

            //隐藏收集所有星星提示
            allGetStar.transform.localScale = Vector3.zero;
            moreGameObj.transform.localScale = Vector3.zero;

            // A missing key reads as 0. States 0 and 1 play the activation animation and keep
            // isMove true for 4 s, so no slide can start until CanMove clears it.
            int hardModeLockState = PlayerPrefs.GetInt("hardModeLock", 0);
            if (hardModeLockState == 0 || hardModeLockState == 1) {
                selectLevel_hardMode.Show_activeAni();
                numTemptt = 2;
                isMove = true;//延迟执行动画，不可点击
                Invoke("CanMove", 4f);
            }
            else if (hardModeLockState == 1) {
                selectLevel_hardMode.Show_notActiveAni();
            }
        }else{

            //显示东西
             allGetStar.transform.localScale = Vector3.one;
            moreGameObj.transform.localScale = Vector3.one;
        }
               
        //播放音乐
        PlaySelectHardMusic();
    }

    //如果还在选择难度界面则循环播放某些音乐
    private void PlaySelectHardMusic() {
        // Only normal mode switches music; hard mode leaves the current music playing.
        if (gameMode == LevelWeight.GameMode.Normal) {

            if (page == 5) {
                //播放背景音乐，且不同于主菜单背景音乐
                if (!AudioController.IsPlaying("selectHardBgm")) {
                    AudioController.PlayMusic("selectHardBgm");
                    Debug.Log(gameMode + "---->" + GameSoundManager.GetInstance().menuBgmCurTime);
                }
                
                // Plays a random laugh almost at once and then every 10 s. It is cancelled when
                // any page other than 5 is reached, and restarted rather than doubled when the
                // -10 case plays the music from MoveComplete and again from Awake.
                CancelInvoke("RandomPlayLaugh");
                InvokeRepeating("RandomPlayLaugh", 0.00001f, 10f);

                if (AudioController.IsPlaying("menuBgm")) {
                    GameSoundManager.GetInstance().StopBgm();
                    Debug.Log(gameMode + "---->" + GameSoundManager.GetInstance().menuBgmCurTime);
                }
                
            }else{
                // On any page other than 5: stop selectHardBgm, restart menuBgm from the time
                // saved in menuBgmCurTime, then end the laugh loop.
                if (AudioController.IsPlaying("selectHardBgm")) {
                    GameSoundManager.GetInstance().StopBgm();
                    Debug.Log(gameMode + "---->" + GameSoundManager.GetInstance().menuBgmCurTime);
                }

                if (!AudioController.IsPlaying("menuBgm")) {

                     
                    GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.MainmenuBgm
                                                    , GameSoundManager.GetInstance().menuBgmCurTime);
                    
                    Debug.Log(gameMode + "---->" + GameSoundManager.GetInstance().menuBgmCurTime);
                }
                CancelInvoke("RandomPlayLaugh");
            }
        }
    }

    //播放选择难度界面的声音(循环三个声音)
    void RandomPlayLaugh() {
        // Unity's integer Random.Range excludes the upper bound, so laughIndex is 1, 2 or 3, each
        // equally likely.
        int laughIndex = Random.Range(1, 4);
        switch (laughIndex) {
            case 1:
                GameSoundManager.GetInstance().PlaySound("hardSelectLaugh01");
                break;
            case 2:
                GameSoundManager.GetInstance().PlaySound("hardSelectLaugh02");
                break;
            case 3:
                GameSoundManager.GetInstance().PlaySound("hardSelectLaugh03");
                break;
        }
    }

    /// <summary>
    /// Called by name 4 s after the page-5 animation starts. Renaming it silently breaks that
    /// Invoke and leaves sliding blocked.
    /// </summary>
    private void CanMove() {
        isMove = false;
    }
}
