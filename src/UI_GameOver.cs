/*
 * Shows the level-failed screen. It plays the lose sound, then fills in the time spent, kill count
 * and level label from the game manager. A pulsing mark and swinging icon appear only while an
 * achievement is unclaimed; otherwise both are scaled to zero. Buttons disable themselves before
 * handing scene changes to the manager.
 */
using UnityEngine;
using Holoville.HOTween;
/**
 * 用于失败界面的脚本
 **/
public class UI_GameOver : MonoBehaviour {
	/// <summary>
	/// 游戏通关所用的时间。
	/// </summary>
	public tk2dTextMesh consumeTime;
	/// <summary>
	/// The kills number.打死怪物方式，直接点击或用防御塔打死
	/// </summary>
	public tk2dTextMesh killsNum;
	/// <summary>
	/// The level index.当前是第几大关卡
	/// </summary>
	public tk2dTextMesh levelIndex;
	public tk2dSprite mark;
	public GameObject zuan ;
	public tk2dSpriteAnimator ani ;
	public GameObject  moreGame01 ;
	public GameObject moreGame02;

	void Awake () {
		GameSoundManager.GetInstance().PlaySound("loseSound");
		Destroy(moreGame01);
	}

	void Start () {
		InitTime();
		killsNum.text = MyGameManager.GetInstance().CurLevelKillsNum.ToString();
		// Levels come in groups of ten: CurLevel 20 gives "Level2-10", and CurLevel 23 gives
		// "Level3-3".
		if(MyGameManager.GetInstance().CurLevel%10 == 0 )
		{
			levelIndex.text = "Level" + MyGameManager.GetInstance().CurLevel/10 + "-" + 10;
		}
		else
		{
			levelIndex.text = "Level" + (MyGameManager.GetInstance().CurLevel/10+1) + "-" + MyGameManager.GetInstance().CurLevel%10;
		}

		if(MyGameManager.GetInstance().HaveNewAchieveNotGet())
		{
			// The mark pulses between its scale and 1.1, as on the win screen, while a new
			// achievement is unclaimed.
			HOTween.To(mark.transform, 0.5f,
				new TweenParms()
				.Prop("localScale", Vector3.one * 1.1f)
				.Ease(EaseType.Linear)
				.Loops(-1,LoopType.YoyoInverse)
				.UpdateType(UpdateType.TimeScaleIndependentUpdate)
				);
			// The icon swings to 180° on z over five seconds and back, ignoring time scale.
			HOTween.To(zuan.transform, 5f,
				new TweenParms()
				.Prop("localRotation", new Vector3(0,0,180))
				.Loops(-1,LoopType.YoyoInverse)
				.Ease(EaseType.Linear)
				.UpdateType(UpdateType.TimeScaleIndependentUpdate)
				);
		}
		else
		{
			mark.transform.localScale = Vector3.zero ;
			zuan.transform.localScale = Vector3.zero ;
		}
		PlayLaugh();

		MyGameManager.GetInstance().DestroyHouseAd();
	}

	void InitTime(){
		int minute = MyGameManager.GetInstance().CurLevelConsumeTime / 60;
		int second = MyGameManager.GetInstance().CurLevelConsumeTime % 60;
		// For 125 seconds, 125/60 = 2 and 125%60 = 5, shown as "02:05".
		consumeTime.text = minute.ToString("D2") + ":" + second.ToString("D2");
	}

	void Update()
	{
		// This advances the animation by a fixed step each frame instead of by scaled delta time.
		ani.UpdateAnimation(0.016f);
	}

	void PressDownRestartBtn(tk2dUIItem item)
	{
		item.enabled = false ;
		MyGameManager.GetInstance().LoadLoadingScene(false);
		MyGameManager.GetInstance().ResetGameData();
	}

	void PressDownSelectLevelBtn(tk2dUIItem item)
	{
		item.enabled = false ;
		MyGameManager.GetInstance().LoadSelectScene(false);
	}

	void PressDownAchievementBtn(tk2dUIItem item)
	{
		item.enabled = false ;
		MyGameManager.GetInstance().GotoLoadingAchieveScene();
	}

	void PlayLaugh(){
		GameSoundManager.GetInstance().PlaySound("loseLaugth");
		// A zero relative move changes nothing; it only acts as a six-second timer that calls
		// PlayLaugh again, so the laugh repeats.
		HOTween.To(gameObject.transform, 6f, new TweenParms().Prop("position", Vector3.zero, true).OnComplete(PlayLaugh).UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}

	void PressRemoveAdBtn()
	{
		MyGameManager.GetInstance().PressRemoveADsBtn();
	}

	void PressMoreGamesBtn()
	{
	}
}
