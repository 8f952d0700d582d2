/*
 * Walks a sprite along this object's RageSpline, one step per frame from the first split point, in
 * as many steps as the spline has vertices.
 */
using UnityEngine;

public class Test01 : MonoBehaviour {

	private RageSpline spline;

	private RageSpline.RageVertex[] pathPositionList;

	public tk2dSprite tempSp;

	public int index;
	private int pathVertexCount;

	// Use this for initialization
	void Start () {
		spline = gameObject.GetComponent<RageSpline>();
		pathVertexCount = spline.GetVertexCount();

		pathPositionList = spline.GetSplits(pathVertexCount , 0 , 1);

		Debug.Log(pathPositionList[0].position);
		tempSp.transform.position = pathPositionList[0].position;
		index = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if(index < pathVertexCount - 1){
			index ++;
			// Each step is index over the vertex count. With 10 vertices, the sprite goes from 0.1
			// to 0.9 and stops there.
			Vector3 p = spline.GetPosition( Mathf.Clamp01((float)index / pathVertexCount) );
			tempSp.transform.position = p;
		}
	}

	void OnStart ()
	{
	}
}
