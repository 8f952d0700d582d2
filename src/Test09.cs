/*
 * Shows coroutine timing in the log. The line after StartCoroutine logs at once, at start time.
 * WaitAndDebug logs about two seconds later.
 */
using UnityEngine;
using System.Collections;

public class Test09 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Debug.Log("starting" + Time.time);
		// Starting by name passes the single float argument and allows stopping it by the same
		// name.
		StartCoroutine("WaitAndDebug" , 2.0f);
		Debug.Log("before WaitAndDebug" + Time.time);
	}

	IEnumerator  WaitAndDebug(float time)
	{
		yield return new WaitForSeconds(time);
		Debug.Log("WaitAndDebug" + Time.time);
	}

	IEnumerator SayHello()
	{
		Debug.Log("Hello");
	
		yield return new WaitForSeconds(1);
	
		Debug.Log("Hello");
	
		yield return new WaitForSeconds(1);
	
		Debug.Log("Hello");
	 
		yield return new WaitForSeconds(1);
	 
		Debug.Log("Hello");
	 
		yield return new WaitForSeconds(1);
	 
		Debug.Log("Hello");
	 
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Counts whole seconds forever by summing frame deltaTime. When the sum reaches 1, num is
	/// logged and the sum restarts at 0, so any overshoot past 1 is dropped.
	/// </summary>
	IEnumerator CountSeconds()
	{
		int num = 0;
		while(true){
			float count = 0.0f;
			while (count < 1.0f) //1s
			{
				yield return 0;
				count += Time.deltaTime;
			}
			num ++;
			Debug.Log("num---->" + num);
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
