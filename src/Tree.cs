/*
 * Every random 2 to 5 seconds, gives the tree a half-second shake of its local rotation toward a
 * random z up to 1.5, then schedules itself again, ignoring timeScale.
 */
using UnityEngine;
using Holoville.HOTween;

public class Tree : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Invoke("Ac" , Random.Range(2f , 5f));
	}

	void Ac(){

		HOTween.Shake (gameObject.transform, 0.5f	,	
		               new TweenParms().Prop("localRotation" , new Vector3(0.0f , 0.0f , Random.Range(0.0f,1.5f)))
		               .UpdateType(UpdateType.TimeScaleIndependentUpdate)
		               , 0.1f , 0.12f);
		Invoke("Ac" , Random.Range(2f , 5f));
	}
}
