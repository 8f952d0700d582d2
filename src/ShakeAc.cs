/*
 * Shakes its own transform at Start, shaking world position, local scale or local rotation
 * according to shakeType. With isLoop, the shake repeats forever with loopType and easeType.
 * Otherwise it runs once with the default ease.
 */
using UnityEngine;
using Holoville.HOTween;

public class ShakeAc : MonoBehaviour
{

	public enum ShakeType
	{
		ShakePosition,
		ShakeScale,
		ShakeRotation
	}

	public float duration = 2f;

	public bool isLoop = true;

	public LoopType loopType = LoopType.Yoyo;

	public EaseType easeType;

	public float dalayTime;

	public ShakeType shakeType;
	
	public Vector3 targetVextor = Vector3.zero;

	// Use this for initialization
	void Start ()
	{
		// Position is the starting value, so any shakeType outside the three listed keeps
		// "position".
		string propName = "position";
		
		if (shakeType == ShakeType.ShakePosition) {
			propName = "position";
		} else if (shakeType == ShakeType.ShakeScale) {
			propName = "localScale";
		} else if (shakeType == ShakeType.ShakeRotation) {
			propName = "localRotation";
		}

		if (!isLoop) {
			HOTween.Shake (gameObject.transform, duration	,	
		               new TweenParms().Prop(propName , targetVextor )
		               , 0.1f , 0.12f);	
		}
		else{
			HOTween.Shake (gameObject.transform, duration	,	
		               new TweenParms().Prop(propName , targetVextor ).Loops(-1 , loopType).Ease(easeType)
		               , 0.1f , 0.12f);
		}
	}


}
