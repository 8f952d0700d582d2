/*
 * Runs the pause screen: it sets the level label, pulses the background, and walks an enemy four
 * units right and left forever, all with tweens that ignore time scale. Continue restores GameUI's
 * saved time scale, destroys this screen and clears the pause flag. Restart and level-select kill
 * tweens tagged "ExitArrow" and disable their button.
 */
using UnityEngine;
using Holoville.HOTween;
/**
 * 用于游戏暂停界面的脚本
 **/
public class UI_GamePause : MonoBehaviour {

	/// <summary>
	/// The enemy animation object.
	/// </summary>
	public tk2dSpriteAnimator enemyAni;
	public tk2dTextMesh levelIndex;
	public GameObject bgItem;
	public GameObject moreGame01;
	public GameObject moreGame02;
	void Start () {
		// Same label rule as the game-over screen: CurLevel 10 shows "Level1-10".
		if(MyGameManager.GetInstance().CurLevel%10 == 0 )
		{
			levelIndex.text = "Level" + MyGameManager.GetInstance().CurLevel/10 + "-" + 10;
		}
		else
		{
			levelIndex.text = "Level" + (MyGameManager.GetInstance().CurLevel/10+1) + "-" + MyGameManager.GetInstance().CurLevel%10;
		}
		HOTween.To(bgItem.transform, 0.5f,
			new TweenParms()
			.Prop("localScale", new Vector3(1,0.9f,1))
			.Loops(-1,LoopType.Yoyo)
			.Ease(EaseType.Linear)
			.UpdateType(UpdateType.TimeScaleIndependentUpdate)
			);
		MyGameManager.GetInstance().DestroyHouseAd();
		Destroy(moreGame01);
		MoveRight();
	}
	
	/// <summary>
	/// 怪物向右运动
	/// </summary>
	void MoveRight()
	{
		enemyAni.Sprite.scale = Vector3.one;
		// Each leg's completion starts the other leg, so the walk loops with no end condition
		// here.
		HOTween.To(enemyAni.transform, 1f, new TweenParms().Prop("position", Vector3.right * 4f, true).Ease(EaseType.Linear).OnComplete(MoveLeft).UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}
	
	/// <summary>
	/// 怪物向左运动
	/// </summary>
	void MoveLeft()
	{
		// A negative x scale mirrors the sprite so it faces left while moving left.
		enemyAni.Sprite.scale = new Vector3(-1,1,1);
		HOTween.To(enemyAni.transform, 1f, new TweenParms().Prop("position", Vector3.left * 4f, true).Ease(EaseType.Linear).OnComplete(MoveRight).UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}

	void Update()
	{
		// Fixed step per frame, so the animation keeps advancing while the game is paused.
		enemyAni.UpdateAnimation(0.016f);
	}

	/// <summary>
	/// 继续游戏button响应函数
	/// </summary>
	void PressContinueBtn()
	{  
		// Restores the speed saved in GameUI rather than forcing 1.
		Time.timeScale = GameUI.GetInstance().curTimeScale;
		Destroy(gameObject);
		GameUI.GetInstance().isPause = false;
	}
	
	/// <summary>
	/// 返回选关界面button响应函数
	/// </summary>
	/// <param name="item">Item.</param>
	void PressDownSelectLevelBtn(tk2dUIItem item)
	{
		HOTween.Kill("ExitArrow");
		item.enabled = false ;
		MyGameManager.GetInstance().LoadSelectScene(false);
	}
	
	/// <summary>
	/// 重置该关卡button响应函数
	/// </summary>
	/// <param name="item">Item.</param>
	void PressDownRestartBtn(tk2dUIItem item)
	{
		item.enabled = false ;
		HOTween.Kill("ExitArrow");
		MyGameManager.GetInstance().LoadLoadingScene(false);
		MyGameManager.GetInstance().ResetGameData();
	}

	void PressRemoveAdBtn()
	{
		MyGameManager.GetInstance().PressRemoveADsBtn();
	}

	void PressMoreGamesBtn()
	{
	}

}
