/*
 * Once a second, moves a sprite one step further along the first segment of this object's
 * CurvySpline, in steps of one over Granularity.
 */
using UnityEngine;

public class Test02 : MonoBehaviour {

	private CurvySpline spline;

	public tk2dSprite sp;

	private float x = 0;
	private float count = 0;
	// Use this for initialization
	void Start () {
		spline = gameObject.GetComponent<CurvySpline>();
		spline.RefreshImmediately();

		Debug.Log(spline.ControlPoints.Count);

		int granularity = spline.Granularity;
		count = granularity;
		for(float i = 0 ; i < granularity ; i++){
			Vector3 p = spline.ControlPoints[0].Interpolate(i / granularity);
		}

		InvokeRepeating("move" , 1f , 1f);
	}

	// Update is called once per frame
	void Update () {
	}

	void move(){
		x = x + 1;
		// With Granularity 20, the tenth call asks for position 0.5 on that segment.
		Vector3 m = spline.ControlPoints[0].Interpolate(x / count);

		Debug.Log(m);
		sp.transform.position = m;
	}
}
