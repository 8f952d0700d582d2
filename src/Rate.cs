/*
 * Runs a rating prompt: an icon grows in, then a second sprite plays a timed pop-and-wobble, and
 * the button handlers only react once that sequence has finished. Each handler shrinks bgObj over
 * 0.5 seconds and then destroys this whole object. "No thanks" and "Rate it" also store
 * notShowRate as -1 in PlayerPrefs, while "Not now" stores nothing. Every tween uses
 * time-scale-independent updates, so the prompt animates even when Time.timeScale is zero.
 */
using UnityEngine;

public class Rate : MonoBehaviour {

	public GameObject icon;
	public GameObject language;

	public GameObject bgObj;
	/// <summary>
	/// Gate for the button handlers. It is set true only by ShowBtn at the end of the LanguageAc
	/// timeline and is never cleared.
	/// </summary>
	private bool isBtnPress = false;

	void Start () {
		icon.transform.localScale = Vector3.zero;

		// A zero X width hides the sprite until LanguageAc takes over.
		language.transform.localScale = new Vector3(0,1,1);

		IconAc();
	}

	void IconAc(){

		// A 1-second EaseOutBack grow from zero. LanguageAc is chained on completion, so the
		// second animation starts only after the icon lands.
		Holoville.HOTween.HOTween.To(icon.transform,1f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).OnComplete(LanguageAc).Ease(Holoville.HOTween.EaseType.EaseOutBack).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
	}

	void LanguageAc(){
		// Resets scale, a -12 degree tilt and full transparency, so every tween below starts from
		// a known state.
		language.transform.localScale = Vector3.zero;

		language.transform.localRotation = Quaternion.Euler(new Vector3(0,0,-12));

		language.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0);

		// Timeline measured from this call: grow and fade in at 1.0–1.4 s, straighten at 1.4–1.9
		// s, squash to 0.8 height with a -2 degree tilt at 1.9–2.3 s, restore scale at 2.3–2.6 s,
		// and straighten again at 2.4–2.7 s.
		Holoville.HOTween.HOTween.To(language.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));
		Holoville.HOTween.HOTween.To(language.GetComponent<tk2dSprite>(),0.4f,new Holoville.HOTween.TweenParms().Prop("color",Color.white).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1f));

		Holoville.HOTween.HOTween.To(language.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,0)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.4f));

		Holoville.HOTween.HOTween.To(language.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localScale",new Vector3(1f,0.8f,1)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));
		Holoville.HOTween.HOTween.To(language.transform,0.4f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,-2)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(1.9f));

		Holoville.HOTween.HOTween.To(language.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.one).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.3f));
		// This is the last tween to finish, so its callback unlocks the buttons about 3.7 seconds
		// after Start.
		Holoville.HOTween.HOTween.To(language.transform,0.3f,new Holoville.HOTween.TweenParms().Prop("localRotation",new Vector3(0,0,0)).Ease(Holoville.HOTween.EaseType.Linear).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).Delay(2.4f).OnComplete(ShowBtn));
	}

	void PressNoThanksBtn(){
		if(isBtnPress){
			Holoville.HOTween.HOTween.To(bgObj.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.zero).Ease(Holoville.HOTween.EaseType.EaseOutCirc).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).OnComplete(HideBg));
			
			PlayerPrefs.SetInt("notShowRate",-1);
		}
	}

	void PressNotNowBtn(){
		if(isBtnPress){
			Holoville.HOTween.HOTween.To(bgObj.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.zero).Ease(Holoville.HOTween.EaseType.EaseOutCirc).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).OnComplete(HideBg));
		}
	}

	void PressRateItBtn(){
		if(isBtnPress){
			PlayerPrefs.SetInt("notShowRate",-1);

			Application.OpenURL("market://details?id=YOUR_APP_ID");

			Holoville.HOTween.HOTween.To(bgObj.transform,0.5f,new Holoville.HOTween.TweenParms().Prop("localScale",Vector3.zero).Ease(Holoville.HOTween.EaseType.EaseOutCirc).UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate).OnComplete(HideBg));
		}
	}

	void HideBg(){
		// Destroys this component's own GameObject, not just bgObj.
		Destroy(gameObject);
	}

	void ShowBtn(){
		isBtnPress = true;
	}
}
