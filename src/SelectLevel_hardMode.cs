/*
 * Drives the hard-mode part of a level-select screen. InitData hides the tree, eye and button and
 * parks both hills low. Show_activeAni then plays a chain through OnComplete callbacks: the hills
 * rise, the tree slides in, the eye starts fading and the button pops in, then the button may
 * pulse. Show_notActiveAni jumps straight to that end pose. The PlayerPrefs key hardModeLock picks
 * which tip text shows, whether the button pulses and whether a press loads the hard scene.
 */
using UnityEngine;
using Holoville.HOTween;

public class SelectLevel_hardMode : MonoBehaviour {

	public GameObject hill1;
	public GameObject hill2;
	public GameObject tree;
	public GameObject ghostEye;

	public GameObject hardModeBtn;
	public GameObject hardLockTip;

	public GameObject tipText;
	public GameObject tipText02;

	private bool hardLockTipIsShow = false;

	private GameObject hardLockTipObj;

	// Use this for initialization
	void Start () {
		InitData();

	}

	/// <summary>
	/// Resets to the pose the intro chain starts from. A hardModeLock of 1 shows tipText02 in place
	/// of tipText.
	/// </summary>
	public void InitData(){
		hill1.transform.position = new Vector3(0F , -6.2f, 0);
		hill2.transform.position = new Vector3(0F , -6.2f, 0);
		tree.transform.localScale = Vector3.zero;
		ghostEye.GetComponent<tk2dSprite>().color = Color.clear;
		hardModeBtn.transform.localScale = Vector3.zero;

		if(PlayerPrefs.GetInt("hardModeLock",0) == 1){
			tipText.transform.localScale = Vector3.zero;
			tipText02.transform.localScale = Vector3.one;
		}else{
			tipText.transform.localScale = Vector3.one;
			tipText02.transform.localScale = Vector3.zero;
		}
	}

	/// <summary>
	/// Acts only when hardModeLock is non-zero, and disables the pressed item before loading.
	/// jieSuo is written only the first time, while HardAc is set on every press.
	/// </summary>
	private void PressDownHardModeBtn(tk2dUIItem item){
		if(PlayerPrefs.GetInt("hardModeLock",0) == 0){
		}else{
			item.enabled = false;
			MyGameManager.GetInstance().LoadSelectHardScene(false);
			
			if(!PlayerPrefs.HasKey("jieSuo")){
				PlayerPrefs.SetInt("jieSuo",1);
			}
			
			PlayerPrefs.SetInt("HardAc",1);
		}
	}

	private void HideHardLockTip(){
		hardLockTipIsShow = false;
		Destroy(hardLockTipObj);
	}


	public void Show_lock(){
	}

	public void Show_notActiveAni(){

		tree.transform.localScale = Vector3.one;
		hardModeBtn.transform.localScale = Vector3.one;
		
		// As in InitData, the first tip stays hidden while hardModeLock is 1 and the second shows.
		if(tipText && PlayerPrefs.GetInt("hardModeLock",0) != 1){
			tipText.transform.localScale = Vector3.one;
		}
		
		hill1.transform.position = new Vector3(0F , -2.4f, 0);
		hill2.transform.position = new Vector3(0F , -2.4f, 0);
		tree.transform.position = new Vector3(-4F , 0, 0);
		
		// Any earlier pulse is killed before the scale is reset, so loops do not stack and the
		// base scale is exactly 1.
		HOTween.Kill(hardModeBtn.transform);
		hardModeBtn.transform.localScale = Vector3.one;	
		if(PlayerPrefs.GetInt("hardModeLock",0) != 0){
			HOTween.To(hardModeBtn.transform , 1f , new TweenParms().Prop("localScale" , Vector3.one * 1.05f)
			           .Loops(-1,LoopType.YoyoInverse).Delay(0.5f).Ease(EaseType.Linear));
		}		

		
		HOTween.To(ghostEye.GetComponent<tk2dSprite>() , 1F , new TweenParms().Prop("color" , Color.white).Loops(-1 , LoopType.YoyoInverse));
		
	}

	public void Show_activeAni(){

		// The pulse and eye loops of an earlier run are killed, so the reset pose holds and no
		// second loop stacks on them.
		HOTween.Kill(hardModeBtn.transform);
		HOTween.Kill(ghostEye.GetComponent<tk2dSprite>());
		InitData();
		
		//hill 动画
		HOTween.To(hill1.transform , 1F , new TweenParms().Prop("position" , new Vector3(0F , -2.4f, 0)));
		// hill2 starts half a second later and ends at 1.5 seconds, after hill1, so its OnComplete
		// starts the next step once both hills are up.
		HOTween.To(hill2.transform , 1F , new TweenParms().Prop("position" , new Vector3(0F , -2.4f, 0)).Delay(0.5f)
		           			   .OnComplete(HillMoveFinished));
	}

	private void HillMoveFinished(){//右边树的动画
		tree.transform.localScale = Vector3.one;
		// The tree restarts at x -9 and slides to x -4, the same spot Show_notActiveAni puts it.
		tree.transform.position = new Vector3(-9F , 0, 0);
		HOTween.To(tree.transform , 1F , new TweenParms().Prop("position" , new Vector3(-4F , 0, 0))
		           .OnComplete(TreeMoveFinished));
	}

	private void TreeMoveFinished(){//左边贴纸上的眼球的隐现动画
		HOTween.To(ghostEye.GetComponent<tk2dSprite>() , 1F , new TweenParms().Prop("color" , Color.white).Loops(-1 , LoopType.YoyoInverse));
		// The button starts ten times larger and shrinks to normal in 0.2 seconds before
		// HardModeBtnAc decides on the pulse.
		hardModeBtn.transform.localScale = Vector3.one * 10;
		
		HOTween.To(hardModeBtn.transform , 0.2f , new TweenParms().Prop("localScale" , Vector3.one)
		           .OnComplete(HardModeBtnAc));
	}
	
	private void HardModeBtnAc(){//进入困难模式按钮的隐现动画
		// Pulses between scale 1 and 1.05, one second each way after a half-second delay, under
		// the same hardModeLock test as Show_notActiveAni.
		if(PlayerPrefs.GetInt("hardModeLock",0) != 0){
			HOTween.To(hardModeBtn.transform , 1f , new TweenParms().Prop("localScale" , Vector3.one * 1.05f)
			           .Loops(-1,LoopType.YoyoInverse).Delay(0.5f).Ease(EaseType.Linear));	
		}
	}
}
