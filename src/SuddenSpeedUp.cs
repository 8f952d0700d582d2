/*
 * Alternates the parent Enemy's spline speed through two chained Invokes: the base speed for
 * upSpeedFrequency seconds, then base plus addSpeed for upSpeedTime. The defaults give 3 s at
 * normal speed and 1 s at +1.
 */
using UnityEngine;

public class SuddenSpeedUp : MonoBehaviour {

	private Enemy enemy;
	[Header("加速频率")]
	public float upSpeedFrequency = 3f;
	[Header("加速时长")]
	public float upSpeedTime = 1f;
	[Header("增加的速度")]
	public float addSpeed = 1f;
	private float oldSpeed;
	// Use this for initialization
	void Awake () {
		enemy = gameObject.transform.parent.transform.gameObject.GetComponent<Enemy> ();
	}
	void Start () {
		oldSpeed = enemy.followSpline.Speed;
		Invoke ("UpSpeed", upSpeedFrequency);
	}

	void UpSpeed(){
		enemy.followSpline.Speed = oldSpeed + addSpeed;
		Invoke ("RecoverSpeed", upSpeedTime);
	}
	void RecoverSpeed(){
		enemy.followSpline.Speed = oldSpeed;
		Invoke ("UpSpeed", upSpeedFrequency);
	}
}
