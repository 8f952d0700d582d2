/*
 * Jitters each point of the attached RageSpline every frame around the position it had at Awake,
 * then rebuilds the mesh.
 */
using System;
using UnityEngine;

public class Shake : MonoBehaviour
{
	private void Awake()
	{
		this.rageSpline = (base.GetComponent(typeof(RageSpline)) as IRageSpline);
		this.spline = base.gameObject.GetComponent<RageSpline>();
		RageSpline.RageVertex[] splits = this.spline.GetSplits(this.spline.GetVertexCount(), 0f, 1f);
		Debug.Log(splits.Length);
		Debug.Log(splits[0].position);
		Debug.Log(splits[splits.Length - 1].position);
		// Rest positions are captured once, and Update indexes this array by the current point
		// count, so that count must not grow after Awake.
		this.restPositions = new Vector3[this.rageSpline.GetPointCount()];
		for (int i = 0; i < this.restPositions.Length; i++)
		{
			this.restPositions[i] = this.rageSpline.GetPosition(i);
		}
	}

	private void Update()
	{
		for (int i = 0; i < this.rageSpline.GetPointCount(); i++)
		{
			// Each frame shakes from the rest position kept in Awake, so points stay around it.
			Vector3 position = this.restPositions[i];
			// Uniform within half of shakeSize each way, with z at zero: shakeSize (1, 2) gives x
			// in -0.5..0.5 and y in -1..1.
			Vector3 offset = new Vector3(UnityEngine.Random.Range(-0.5f * this.shakeSize.x, 0.5f * this.shakeSize.x), UnityEngine.Random.Range(-0.5f * this.shakeSize.y, 0.5f * this.shakeSize.y), 0f);
			this.rageSpline.SetPoint(i, position + offset);
		}
		// Refreshes the mesh once after all points have moved.
		this.rageSpline.RefreshMesh(true, true, true);
	}

	private IRageSpline rageSpline;

	public Vector2 shakeSize;

	private RageSpline spline;

	private Vector3[] restPositions;
}
