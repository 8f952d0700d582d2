/*
 * Every random 2 to 5 seconds, shakes the local scale for one second toward a random y between 1
 * and 1.1, then schedules itself again, ignoring timeScale.
 */
using UnityEngine;
using Holoville.HOTween;

public class Ship : MonoBehaviour {
	
	// Use this for initialization	
	void Start () {
		Invoke("Ac" , Random.Range(2f , 5f));
	}

	void Ac(){
		
		HOTween.Shake (gameObject.transform, 1	,	
		               new TweenParms().Prop("localScale" , new Vector3(1.0f , Random.Range(1.0f,1.1f) , 1.0f))
		               .UpdateType(UpdateType.TimeScaleIndependentUpdate)
		               , 0.1f , 0.12f);
		Invoke("Ac" , Random.Range(2f , 5f));
	}
}
