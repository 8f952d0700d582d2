/*
 * Sets up the win screen once, on Start. The current level from MyGameManager chooses a level-80
 * layout, a level-40 layout with its own sound, or neither. After that the background drops in,
 * and an achievement indicator either loops or is hidden. At levels 40 and 80 a tip sprite plays a
 * 2.7-second pop-and-wobble and receives a ScaleTool when it ends. Update advances the sprite
 * animator with unscaled time. The button handlers hand navigation to MyGameManager, and most of
 * them disable the pressed item first so one tap cannot fire twice.
 */
using UnityEngine;

public class UI_GameWin_specials : MonoBehaviour {

	public GameObject playAgainBtn;
	public GameObject bgObj;
	public tk2dSprite mark;

	public GameObject zuan;

	public tk2dSpriteAnimator ani;

	public GameObject level40Tip;
	public GameObject level80Tip;

	public GameObject hardModeBtn;
	public GameObject backBtn;

	void Start () {

		// At level 80 the play-again and back buttons are shown at full scale with a ScaleTool
		// added. The hard mode button is stripped of its ScaleTool and hidden at zero scale.
		if(MyGameManager.GetInstance().CurLevel == 80){
			playAgainBtn.transform.localScale = Vector3.one;
			playAgainBtn.AddComponent<ScaleTool>();

			Destroy(hardModeBtn.GetComponent<ScaleTool>());
			hardModeBtn.transform.localScale = Vector3.zero;
			
			backBtn.transform.localScale = Vector3.one;
			backBtn.AddComponent<ScaleTool>();

			level80Tip.transform.localScale = Vector3.zero;
			// The tip starts at zero scale with zero alpha. Its RGB stays white, so the fade below
			// only changes alpha.
			level80Tip.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0);

			// This uses the same timeline as the level-40 branch: grow and fade at 1.0–1.4 s,
			// rotate to 12 degrees at 1.4–1.9 s, squash to 0.8 height while rotating to 10 degrees
			// at 1.9–2.3 s, restore scale at 2.3–2.6 s, and rotate back to 12 degrees at 2.4–2.7
			// s.
			Holoville.HOTween.HOTween.To(level80Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));
			Holoville.HOTween.HOTween.To(level80Tip.GetComponent<tk2dSprite>(),0.4f,new Holoville.HOTween.TweenParms().Prop("color",Color.white).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));

			Holoville.HOTween.HOTween.To(level80Tip.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,12)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.4f));

			Holoville.HOTween.HOTween.To(level80Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",new Vector3(1f,0.8f,1)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));
			Holoville.HOTween.HOTween.To(level80Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,10)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));

			Holoville.HOTween.HOTween.To(level80Tip.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.3f));
			// This rotation tween ends last, so the ScaleTool is attached only after the whole
			// sequence has played.
			Holoville.HOTween.HOTween.To(level80Tip.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,12)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.4f).OnComplete(AddLevel80TipScaleTool));
		}else if(MyGameManager.GetInstance().CurLevel == 40){

			GameSoundManager.GetInstance().PlaySound("level40");

			// Same starting state as the level-80 tip: zero scale and zero alpha.
			level40Tip.transform.localScale = Vector3.zero;
			level40Tip.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0);

			Holoville.HOTween.HOTween.To(level40Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));
			Holoville.HOTween.HOTween.To(level40Tip.GetComponent<tk2dSprite>(),0.4f,new Holoville.HOTween.TweenParms().Prop("color",Color.white).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));

			Holoville.HOTween.HOTween.To(level40Tip.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,12)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.4f));

			Holoville.HOTween.HOTween.To(level40Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",new Vector3(1f,0.8f,1)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));
			Holoville.HOTween.HOTween.To(level40Tip.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,10)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));

			Holoville.HOTween.HOTween.To(level40Tip.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.3f));
			Holoville.HOTween.HOTween.To(level40Tip.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,12)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.4f).OnComplete(AddLevel40TipScaleTool));
		}

		// The background starts 5 units above centre, keeps z at -5, and bounces down to the
		// origin over one second. This runs for every level.
		bgObj.transform.position = new Vector3(0,5,-5);

		Holoville.HOTween.HOTween.To(bgObj.transform,1f,new Holoville.HOTween.TweenParms().Prop("position",new Vector3(0,0,-5)).Ease(Holoville.HOTween.EaseType.EaseOutBounce).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));

		// With an unclaimed achievement, mark pulses endlessly between its scene scale and 0.75
		// (0.5 × 1.5), and zuan spins. Otherwise both are hidden at zero scale.
		if(MyGameManager.GetInstance().HaveNewAchieveNotGet()){
			Holoville.HOTween.HOTween.To(mark.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one*0.5f*1.5f).Ease(Holoville.HOTween.EaseType.Linear).Loops(-1,Holoville.HOTween.LoopType.YoyoInverse).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
			// Incremental loops add 180 degrees every 5 seconds. This gives a steady spin of 36
			// degrees per second instead of snapping back each loop.
			Holoville.HOTween.HOTween.To(zuan.transform,5,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,180)).Loops(-1,Holoville.HOTween.LoopType.Incremental).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
		}else{
			mark.transform.localScale = Vector3.zero;
			zuan.transform.localScale = Vector3.zero;
		}
	}

	void AddLevel80TipScaleTool(){
		level80Tip.AddComponent<ScaleTool>();
	}

	void AddLevel40TipScaleTool(){
		level40Tip.AddComponent<ScaleTool>();
	}

	void Update(){
		// Driving the animator by hand with unscaledDeltaTime keeps it playing even when
		// Time.timeScale is zero.
		ani.UpdateAnimation (Time.unscaledDeltaTime);
	}
	
	void PressLevelSelectBtn(tk2dUIItem item){

		// Disabling the item stops a second tap from repeating the scene load.
		item.enabled = false;

		MyGameManager.GetInstance().LoadSelectScene(false);

		// Maps the finished level to a select-screen page value. For example, level 30 sets 4 and
		// level 40 sets -10. Any level not listed, such as 80, leaves the stored value unchanged.
		switch(MyGameManager.GetInstance().CurLevel){
			case 10 : MyGameManager.GetInstance().CurLevelWeightPage = 2;break;
			case 20 : MyGameManager.GetInstance().CurLevelWeightPage = 3;break;
			case 30 : MyGameManager.GetInstance().CurLevelWeightPage = 4;break;
			case 40 : MyGameManager.GetInstance().CurLevelWeightPage = -10;break;
			case 50 : MyGameManager.GetInstance().CurLevelWeightPage = 6;break;
			case 60 : MyGameManager.GetInstance().CurLevelWeightPage = 7;break;
			case 70 : MyGameManager.GetInstance().CurLevelWeightPage = 8;break;
		}
	}

	void PressAchieveBtn(tk2dUIItem item){
		item.enabled = false;
		MyGameManager.GetInstance().GotoLoadingAchieveScene();
	}

	void PressHardModeBtn(tk2dUIItem item){
		MyGameManager.GetInstance().GotoLoadingHardModeScene();
	}

	void PressPlayAgainBtn(tk2dUIItem item){
		item.enabled = false;

		// Requests the loading scene, then resets the game data through the manager.
		MyGameManager.GetInstance().LoadLoadingScene(false);
		MyGameManager.GetInstance().ResetGameData();
	}

	void PressBackBtn(tk2dUIItem item){
		item.enabled = false;
		MyGameManager.GetInstance().GotoLoadingConverScene();
	}

	void PressFaceBtn(){
		MyGameManager.GetInstance().PressFaceBtn();
	}

	void PressTTBtn(){
		MyGameManager.GetInstance().PressTTBtn();
	}
}
