/*
 * Makes a star grow from zero to 1.5 scale, spin and fade out, each on its own endless loop with a
 * random period. Scale and fade restart every 2 to 3 seconds.
 */
using UnityEngine;
using Holoville.HOTween;

public class StarShanAndZuan : MonoBehaviour {

	[Header("频率")]
	public float pingLv = 1f;

	// Use this for initialization
	void Start () {
		gameObject.transform.localScale = Vector3.zero;

		HOTween.To(this.gameObject.transform , Random.Range(2f , 3f) , new TweenParms()
		           .Prop("localScale" , Vector3.one * 1.5f)
		           .Loops(-1 , LoopType.Restart).Ease(EaseType.Linear));

		// The incremental loop adds another 180 degrees each cycle, so the spin continues rather
		// than snapping back.
		HOTween.To(this.gameObject.transform , Random.Range(1f , 1.5f) , new TweenParms()
		           .Prop("localRotation" , new Vector3(0.0f , 0.0f , 180))
		           .Loops(-1 , LoopType.Incremental).Ease(EaseType.Linear));	

		HOTween.To(gameObject.GetComponent<SpriteRenderer>() , Random.Range(2f , 3f) ,  new TweenParms().Prop("color" , 
		           new Color(1,1,1,0)).Loops(-1 , LoopType.Restart).Ease(EaseType.Linear));
	}

}
