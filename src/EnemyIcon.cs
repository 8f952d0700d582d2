/*
 * Rocks the object 10 degrees about z and back forever, with linear easing.
 */
using UnityEngine;
using Holoville.HOTween;

public class EnemyIcon : MonoBehaviour {

	// Use this for initialization
	void Start () {
		HOTween.To(gameObject.transform, 0.5f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 10f)).Loops(-1, LoopType.Yoyo)
		           .Ease(EaseType.Linear));
	}
}
