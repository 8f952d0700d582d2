/*
 * Runs the level-won panel: on creation it hides the stars, plays the win sound and puts up a copy
 * of the touch shield, then Start fills in the time, kill count and level label and records
 * progress and achievements in PlayerPrefs. Start grades the win by player HP into one to three
 * stars, and ShowStar pops them in on staggered tweens. The last star's tween calls
 * RemoveShieldTouch, which shrinks the shield and may show the rate prompt. The button handlers
 * disable the pressed item, then hand scene changes to MyGameManager. All tweens run time-scale
 * independent, so they play even while the game's time scale is changed.
 */
using UnityEngine;
using Holoville.HOTween;

public class UI_GameWin : MonoBehaviour {

    public tk2dTextMesh consumeTime;
    public tk2dTextMesh killsNum;
    public tk2dTextMesh levelIndex;
    /// <summary>
    /// Pulses in a loop when HaveNewAchieveNotGet is true; otherwise Start scales it to zero.
    /// </summary>
    public tk2dSprite mark;
    /// <summary>
    /// Spins in a loop together with mark when there is an unclaimed achievement; otherwise hidden
    /// at zero scale.
    /// </summary>
    public GameObject zuan;
    /// <summary>
    /// Indexed 0 to 2 by ShowStar, so at least three entries are needed for a three-star win; Awake
    /// starts every entry at zero scale.
    /// </summary>
    public tk2dSprite[] stars;
	/// <summary>
	/// Advanced by hand in Update rather than by its own clock.
	/// </summary>
	public tk2dSpriteAnimator ani;
    public tk2dSpriteAnimator yanhua01;
    public tk2dSpriteAnimator yanhua02;
    public GameObject rate;
    /// <summary>
    /// Set in the Inspector, then replaced in Awake by the instance it spawns; RemoveShieldTouch
    /// later hides that instance.
    /// </summary>
    public GameObject shieldTouch;

    public GameObject moreGame01;
    public GameObject moreGame02;

    /// <summary>
    /// The four buttons from here on are hidden and the fifth shown instead on the first clear of
    /// level 40 or 80.
    /// </summary>
    public tk2dUIItem nextBtn;
    public tk2dUIItem leveSelectBtn;
    public tk2dUIItem playAgainBtn;
    public tk2dUIItem achieveBtn;
    public tk2dUIItem nextStepBtn;
    public GameObject GameWin_specials;
	void Awake () {
            
            // Zero scale lets each star's EaseOutBack tween in ShowStar grow it from nothing to
            // full size.
            for (int i = 0; i < this.stars.Length; i++)
            {
                this.stars[i].transform.localScale = Vector3.zero;
            }
            GameSoundManager.GetInstance().PlaySound("winSound");
            // The field now refers to the spawned copy, so RemoveShieldTouch acts on the object
            // that is in the scene.
            shieldTouch = Object.Instantiate(shieldTouch) as GameObject;
            MyGameManager.GetInstance().DestroyHouseAd();
       

        Destroy(moreGame01); 
	}

    void FangYanHua()
    {
       
        
    }
    /// <summary>
    /// Instantiates the rate prompt. While the "notShowRate" key is absent, it shows only on level
    /// 5 and then writes the key. Once the key holds 1, it shows after every full-HP win. A win on
    /// another level before the key exists shows nothing.
    /// </summary>
    void ShowRate()
    {
        if (!PlayerPrefs.HasKey("notShowRate"))
        {
            if (MyGameManager.GetInstance().CurLevel == 5)
            {
                Instantiate(this.rate);
                PlayerPrefs.SetInt("notShowRate", 1);
            }
           
        }
        else if (PlayerPrefs.GetInt("notShowRate") == 1
            && MyGameManager.GetInstance().CurPlayerHP >= MyGameData.maxPlayerHP)
        {
            Instantiate(this.rate);
        }
    }
    /// <summary>
    /// Runs InitTime and InitAchieve1_8 before the stars and the unlock step. InitTime therefore
    /// reads the saved "level" before this win raises it.
    /// </summary>
    void Start()
    {
        InitTime();
        killsNum.text = MyGameManager.GetInstance().CurLevelKillsNum.ToString();
        // Ten levels per chapter: CurLevel 20 gives "Level2-10", and CurLevel 23 gives 23/10+1 = 3
        // and 23%10 = 3, so "Level3-3".
        if (MyGameManager.GetInstance().CurLevel % 10 == 0)
        {
            levelIndex.text = "Level" + MyGameManager.GetInstance().CurLevel / 10 + "-" + 10;
        }
        else
        {
            levelIndex.text = "Level" + (MyGameManager.GetInstance().CurLevel / 10 + 1) + "-" + (MyGameManager.GetInstance().CurLevel % 10);
        }

        // Full HP (at or above maxPlayerHP) earns three stars, HP of 8 or less earns one, and
        // anything in between earns two.
        if (MyGameManager.GetInstance().CurPlayerHP >= MyGameData.maxPlayerHP)
            ShowStar(3);
        else if (MyGameManager.GetInstance().CurPlayerHP <= 8)
            ShowStar(1);
        else ShowStar(2);

        InitAchieve1_8();
        // The achievement checks ran just above, so any unlocked by this win are already stored
        // when this is asked.
        if (MyGameManager.GetInstance().HaveNewAchieveNotGet())
        {
            // Grows the mark to 0.75 and back, looping forever.
            HOTween.To(mark.transform, 0.5f, new TweenParms().Prop("localScale", Vector3.one * 0.5f*1.5f).Ease(EaseType.Linear).Loops(-1,LoopType.YoyoInverse)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            // Incremental loops add another 180 degrees each 5 seconds, so the spin never snaps
            // back.
            HOTween.To(zuan.transform, 5, new TweenParms().Prop("localRotation", new Vector3(0,0,180)).Loops(-1,LoopType.Incremental).Ease(EaseType.Linear)
                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        else{
            mark.transform.localScale = Vector3.zero;
            zuan.transform.localScale = Vector3.zero;
        }

        PlayCry();
        // Runs only when the player has just won the furthest unlocked level. The saved value goes
        // up by exactly one, capped at 80. With "level" at 12 and CurLevel 12 it becomes 13, while
        // a replay of level 5 changes nothing.
        if (MyGameManager.GetInstance().CurLevel >= PlayerPrefs.GetInt("level"))
        {
            PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level", 0) + 1);
            if (PlayerPrefs.GetInt("level", 0) > 80)
            {
                PlayerPrefs.SetInt("level", 80);
            }

            // The one-time screens at 40 and 80 swap the four normal buttons for nextStepBtn. Each
            // button's ScaleTool is removed along with its visibility, and a fresh one is added to
            // nextStepBtn.
            if (MyGameManager.GetInstance().CurLevel == 40)
            {
                // The key is written on the spot, so this screen and the analytics event happen
                // only once per install.
                if (!PlayerPrefs.HasKey("hardModeLock"))
                {
                    PlayerPrefs.SetInt("hardModeLock", 1);
                    GoogleAnalytics.Client.SendEventHit("unlockHardScene", Application.loadedLevelName, "money", 0);

                    this.nextBtn.transform.localScale = Vector3.zero;
                    this.achieveBtn.transform.localScale = Vector3.zero;
                    this.playAgainBtn.transform.localScale = Vector3.zero;
                    this.leveSelectBtn.transform.localScale = Vector3.zero;

                    Destroy(this.nextBtn.GetComponent<ScaleTool>());
                    Destroy(this.achieveBtn.GetComponent<ScaleTool>());
                    Destroy(this.playAgainBtn.GetComponent<ScaleTool>());
                    Destroy(this.leveSelectBtn.GetComponent<ScaleTool>());

                    this.nextStepBtn.transform.localScale = Vector3.one;
                    this.nextStepBtn.gameObject.AddComponent<ScaleTool>();
                 
                   
                   
                }
               
            }else if (MyGameManager.GetInstance().CurLevel == 80)
            {
                // Same swap as at level 40, guarded by its own key and without an analytics event.
                if (!PlayerPrefs.HasKey("first80level"))
                {
                    PlayerPrefs.SetInt("first80level", 1);

                    this.nextBtn.transform.localScale = Vector3.zero;
                    this.achieveBtn.transform.localScale = Vector3.zero;
                    this.playAgainBtn.transform.localScale = Vector3.zero;
                    this.leveSelectBtn.transform.localScale = Vector3.zero;

                    Destroy(this.nextBtn.GetComponent<ScaleTool>());
                    Destroy(this.achieveBtn.GetComponent<ScaleTool>());
                    Destroy(this.playAgainBtn.GetComponent<ScaleTool>());
                    Destroy(this.leveSelectBtn.GetComponent<ScaleTool>());

                    this.nextStepBtn.transform.localScale = Vector3.one;
                    this.nextStepBtn.gameObject.AddComponent<ScaleTool>();
                }
               
            }
           
        }
    }

    /// <summary>
    /// "completeSceneNumStr" counts cleared levels and rises by one only when CurLevel is above the
    /// current count. Each multiple of 10 in it unlocks one of AchieveItem01 to AchieveItem08.
    /// Several thresholds can pass in one call, and the HasKey checks stop any from being granted
    /// twice.
    /// </summary>
    void InitAchieve1_8()
    {
        if (MyGameManager.GetInstance().CurLevel > PlayerPrefs.GetInt("completeSceneNumStr", 0))
        {
            PlayerPrefs.SetInt("completeSceneNumStr", PlayerPrefs.GetInt("completeSceneNumStr",0)+1);
        }
        int allComplete_normal_num = PlayerPrefs.GetInt("completeSceneNumStr", 0);
        if (allComplete_normal_num >= 10)
        {
            // D2 pads to two digits, so the key is "AchieveItem01", unlike the unpadded
            // "AchieveItem37" style used elsewhere.
            if (!PlayerPrefs.HasKey("AchieveItem" + 1.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 1.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
           
        } 
        if (allComplete_normal_num >= 20)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 2.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 2.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allComplete_normal_num >= 30)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 3.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 3.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allComplete_normal_num >= 40)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 4.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 4.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
           
        }
        if (allComplete_normal_num >= 50)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 5.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 5.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allComplete_normal_num >= 60)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 6.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 6.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allComplete_normal_num >= 70)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 7.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 7.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allComplete_normal_num >= 80)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 8.ToString("D2")))
            {
                PlayerPrefs.SetInt("AchieveItem" + 8.ToString("D2"), 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
    
    }
    void InitTime()
    {
        // Splits seconds into minutes and seconds: 125 gives 2 and 5, shown as "02:05".
        int mm = MyGameManager.GetInstance().CurLevelConsumeTime / 60;
        int ss = MyGameManager.GetInstance().CurLevelConsumeTime % 60;
        consumeTime.text = mm.ToString("D2") + ":" + ss.ToString("D2");

        // Saved per level and overwritten on every win, not only when the time improves.
        PlayerPrefs.SetInt("curLevelConsumeTime" + MyGameManager.GetInstance().CurLevel, MyGameManager.GetInstance().CurLevelConsumeTime);

        // Each time achievement needs the saved "level" to reach its threshold and the stored
        // scene time to be at least the matching MyGameData value. The first four use the normal
        // times and the last four the hard times. At this point "level" has not yet been raised
        // for this win.
        if (PlayerPrefs.GetInt("level", 0) >= 10 &&
            MyGameManager.GetInstance().CompleteScene01Consume_normal >= MyGameData.scene01BestConsumeTime_normal &&
            !PlayerPrefs.HasKey("AchieveItem"+37))
        {
            PlayerPrefs.SetInt("AchieveItem" + 37, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }
        if (PlayerPrefs.GetInt("level", 0) >= 20 &&
           MyGameManager.GetInstance().CompleteScene02Consume_normal >= MyGameData.scene02BestConsumeTime_normal &&
           !PlayerPrefs.HasKey("AchieveItem" + 38))
        {
            PlayerPrefs.SetInt("AchieveItem" + 38, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }

        if (PlayerPrefs.GetInt("level", 0) >= 30 &&
           MyGameManager.GetInstance().CompleteScene03Consume_normal >= MyGameData.scene03BestConsumeTime_normal &&
           !PlayerPrefs.HasKey("AchieveItem" + 39))
        {
            PlayerPrefs.SetInt("AchieveItem" + 39, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }

        if (PlayerPrefs.GetInt("level", 0) >= 40 &&
           MyGameManager.GetInstance().CompleteScene04Consume_normal >= MyGameData.scene04BestConsumeTime_normal &&
           !PlayerPrefs.HasKey("AchieveItem" + 40))
        {
            PlayerPrefs.SetInt("AchieveItem" + 40, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }

        if (PlayerPrefs.GetInt("level", 0) >= 50 &&
          MyGameManager.GetInstance().CompleteScene01Consume_hard >= MyGameData.scene01BestConsumeTime_hard &&
          !PlayerPrefs.HasKey("AchieveItem" + 41))
        {
            PlayerPrefs.SetInt("AchieveItem" + 41, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }
        if (PlayerPrefs.GetInt("level", 0) >= 60 &&
          MyGameManager.GetInstance().CompleteScene02Consume_hard >= MyGameData.scene02BestConsumeTime_hard &&
          !PlayerPrefs.HasKey("AchieveItem" + 42))
        {
            PlayerPrefs.SetInt("AchieveItem" + 42, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }

        if (PlayerPrefs.GetInt("level", 0) >= 70 &&
          MyGameManager.GetInstance().CompleteScene03Consume_hard >= MyGameData.scene03BestConsumeTime_hard &&
          !PlayerPrefs.HasKey("AchieveItem" + 43))
        {
            PlayerPrefs.SetInt("AchieveItem" + 43, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }

        if (PlayerPrefs.GetInt("level", 0) >= 80 &&
           MyGameManager.GetInstance().CompleteScene04Consume_hard >= MyGameData.scene04BestConsumeTime_hard &&
           !PlayerPrefs.HasKey("AchieveItem" + 44))
        {
            PlayerPrefs.SetInt("AchieveItem" + 44, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }
    }
    void PlayShowStarSound()
    {
        Debug.Log("PlayShowStarSound");
        GameSoundManager.GetInstance().PlaySound("showStars");
    }
    /// <summary>
    /// Called as the OnComplete of the last star tween, so it runs after the star animation ends.
    /// Unity's object truth test makes it skip if the shield is gone. The shield is shrunk to zero
    /// rather than destroyed.
    /// </summary>
    void RemoveShieldTouch()
    {
        if (this.shieldTouch)
        {
            this.shieldTouch.transform.localScale = Vector3.zero;
            ShowRate();
        }
    }
    /// <summary>
    /// Each star takes 0.3 seconds and starts 0.3 seconds after the one before, at 1.5, 1.8 and 2.1
    /// seconds. Each sound is delayed by the same amount to match. Only the last tween of each case
    /// carries OnComplete(RemoveShieldTouch). A num outside 1 to 3 starts no tween and never
    /// removes the shield.
    /// </summary>
    void ShowStar(int num)
    {
        if (num == 1)
        {
            HOTween.To(stars[0].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
                 .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(1.5f).OnComplete(RemoveShieldTouch));
            GameSoundManager.GetInstance().PlaySound("showStars",1.5f);
        } else if (num == 2)
        {
            HOTween.To(stars[0].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
                 .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(1.5f));
            GameSoundManager.GetInstance().PlaySound("showStars", 1.5f);
            HOTween.To(stars[1].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
             .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(1.8f).OnComplete(RemoveShieldTouch));
            GameSoundManager.GetInstance().PlaySound("showStars", 1.8f);
        }
        else if (num == 3)
        {
            HOTween.To(stars[0].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
                 .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(1.5f));
            GameSoundManager.GetInstance().PlaySound("showStars", 1.5f);
            HOTween.To(stars[1].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
                      .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(1.8f));
            GameSoundManager.GetInstance().PlaySound("showStars", 1.8f);
            HOTween.To(stars[2].transform, 0.3f, new TweenParms().Prop("localScale", Vector3.one)
                      .Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate).Delay(2.1f).OnComplete(RemoveShieldTouch));
            GameSoundManager.GetInstance().PlaySound("showStars", 2.1f);
        }

        if (num > 0)
        {
            // Granted on any win, since Start always passes at least 1.
            if (!PlayerPrefs.HasKey("AchieveItem" + 49))
            {
                PlayerPrefs.SetInt("AchieveItem" + 49, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }

        // Keeps the best result per level: a saved 2 with a new 1 stays 2, while a new 3 replaces
        // it. A first clear stores num directly.
        if (PlayerPrefs.HasKey("curLevelStars" + MyGameManager.GetInstance().CurLevel))
        {
            if (num > PlayerPrefs.GetInt("curLevelStars"+MyGameManager.GetInstance().CurLevel,0))
            {
                PlayerPrefs.SetInt("curLevelStars" + MyGameManager.GetInstance().CurLevel, num);
            }
        }
        else
        {
            PlayerPrefs.SetInt("curLevelStars"+MyGameManager.GetInstance().CurLevel, num);
        }
        // The totals are summed from the saved stars of each level, the new stars included.
        if (MyGameManager.GetInstance().AllGetStarNum_normal >= MyGameData.getStarsNum_normal)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 12))
            {
                PlayerPrefs.SetInt("AchieveItem" + 12, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (MyGameManager.GetInstance().AllGetStarNum_hard >= MyGameData.getStarsNum_hard)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 13))
            {
                PlayerPrefs.SetInt("AchieveItem" + 13, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        // Each of AchieveItem14 to AchieveItem17 unlocks once the total stars reach its threshold
        // in MyGameData.
        int allStars = MyGameManager.GetInstance().AllGetStarNum;
        if (allStars >= MyGameData.getStarsNumAchieve01)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 14))
            {
                PlayerPrefs.SetInt("AchieveItem" + 14, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allStars >= MyGameData.getStarsNumAchieve02)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 15))
            {
                PlayerPrefs.SetInt("AchieveItem" + 15, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allStars >= MyGameData.getStarsNumAchieve03)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 16))
            {
                PlayerPrefs.SetInt("AchieveItem" + 16, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
        if (allStars >= MyGameData.getStarsNumAchieve04)
        {
            if (!PlayerPrefs.HasKey("AchieveItem" + 17))
            {
                PlayerPrefs.SetInt("AchieveItem" + 17, 1);
                MyGameManager.GetInstance().isHaveNewAchievement = true;
            }
        }
    }
    /// <summary>
    /// Steps the three animators by a fixed amount each frame, independent of Time.deltaTime and
    /// the time scale. Their speed therefore follows the frame rate.
    /// </summary>
    void Update () {
		ani.UpdateAnimation(0.016f);
        yanhua01.UpdateAnimation(0.02f);
        yanhua02.UpdateAnimation(0.02f);
	}
	void PressDownNextLevelBtn(tk2dUIItem item){
        // Disabling the item blocks a second press before the scene changes.
        item.enabled = false;
		// CurLevel is raised before ResetGameData and the loading scene, so the next level is the
		// one that loads.
		MyGameManager.GetInstance().CurLevel++;
		MyGameManager.GetInstance().ResetGameData();
		MyGameManager.GetInstance().LoadLoadingScene();
	}
    void PressDownSelectLevelBtn(tk2dUIItem item)
    {
        item.enabled = false;
        MyGameManager.GetInstance().LoadSelectScene();
        // The select page is chosen after LoadSelectScene is called and only for clears of 10 to
        // 70. Level 40 maps to -10, and any other level leaves CurLevelWeightPage unchanged.
        switch (MyGameManager.GetInstance().CurLevel)
        {
            case 10: MyGameManager.GetInstance().CurLevelWeightPage = 2; break;
            case 20: MyGameManager.GetInstance().CurLevelWeightPage = 3; break;
            case 30: MyGameManager.GetInstance().CurLevelWeightPage = 4; break;
            case 40: MyGameManager.GetInstance().CurLevelWeightPage = -10; break;
            case 50: MyGameManager.GetInstance().CurLevelWeightPage = 6; break;
            case 60: MyGameManager.GetInstance().CurLevelWeightPage = 7; break;
            case 70: MyGameManager.GetInstance().CurLevelWeightPage = 8; break;
        }
    }
    void PressDownAchievementBtn(tk2dUIItem item)
    {
        item.enabled = false;
        MyGameManager.GetInstance().GotoLoadingAchieveScene();
    }
    /// <summary>
    /// Plays the sound, then runs a 6-second relative tween by zero, which moves nothing and serves
    /// only as a timer. Its OnComplete calls PlayCry again, so the sound repeats every 6 seconds
    /// while this object lives.
    /// </summary>
    void PlayCry()
    {
        GameSoundManager.GetInstance().PlaySound("winCry");
        HOTween.To(this.gameObject.transform, 6, new TweenParms().Prop("position", Vector3.zero, true).OnComplete(PlayCry).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
    void PressRemoveAdBtn()
    {
        MyGameManager.GetInstance().PressRemoveADsBtn();
    }

    void PressMoreGamesBtn()
    {
    }

    void PressFaceBtn()
    {
        MyGameManager.GetInstance().PressFaceBtn();
    }
    void PressTTBtn()
    {
        MyGameManager.GetInstance().PressTTBtn();
    }
    /// <summary>
    /// CurLevel is not changed, so the loading scene replays the same level. Here ResetGameData is
    /// called after LoadLoadingScene, the reverse of the next-level handler.
    /// </summary>
    void PressDownRestartBtn(tk2dUIItem item)
    {
        item.enabled = false;
        MyGameManager.GetInstance().LoadLoadingScene();
        MyGameManager.GetInstance().ResetGameData();
    }
    /// <summary>
    /// Replaces this panel with a GameWin_specials instance; this is the path used by nextStepBtn
    /// after the one-time level 40 or 80 screen.
    /// </summary>
    void PressNextBtn()
    {
        Instantiate(this.GameWin_specials);
        Destroy(this.gameObject);
    }
}
