/*
 * Moves the object back and forth along its local x axis without end, and a second object, lianYi,
 * pulses in scale. Start picks the first leg from dir. Each leg's OnComplete starts the opposite
 * leg, so MoveLeft and MoveRight chain forever. All tweens ignore Time.timeScale.
 */
using UnityEngine;
using Holoville.HOTween;


public class Dake : MonoBehaviour {

	Transform mTransform;

	public GameObject lianYi;

	[Header("移动距离")]
	public float moveDistance = 0.5f;	

	[Header("移动一次的时间")]
	public float everyMoveTime = 10f;

	public enum MoveDir{//方向
		Right,
		Left
	}

	public MoveDir dir;

	private Vector3 oldLocalScale;

	void Awake ()
	{
		mTransform = gameObject.transform;
		mTransform.localRotation = Quaternion.Euler(Vector3.zero);
		// The starting scale is kept so MoveLeft can restore it and MoveRight can mirror only its
		// x sign.
		oldLocalScale = mTransform.localScale;

		lianYi.transform.localScale = Vector3.one * 0.5f;	
		
		// The pulse from half to full scale yoyos forever. With everyMoveTime 10, each half cycle
		// lasts a random 3.33 to 6.33 seconds.
		HOTween.To(lianYi.transform , Random.Range(everyMoveTime / 3, everyMoveTime /3 + 3) ,  new TweenParms()
		           .Prop("localScale" , Vector3.one) .Loops(-1 , LoopType.Yoyo).Ease(EaseType.EaseOutCirc)
		           .UpdateType(UpdateType.TimeScaleIndependentUpdate));		

	}

	void Start(){
		if(dir == MoveDir.Left)
		{
			MoveLeft();
		}else if(dir == MoveDir.Right)
		{
			MoveRight();
		}
	}

	void MoveLeft(){

		mTransform.localScale = oldLocalScale;

		// The true flag makes the move relative, so each leg shifts moveDistance from the current
		// spot, and a left leg followed by a right leg returns to the start.
		HOTween.To(mTransform , Random.Range(everyMoveTime , everyMoveTime + 3) , new TweenParms().
		           Prop("localPosition" , new Vector3(-moveDistance,0,0) , true)
		           .OnComplete(MoveRight).Ease(EaseType.EaseOutCubic).UpdateType(UpdateType.TimeScaleIndependentUpdate));		
	}

	void MoveRight(){

		mTransform.localScale = new Vector3( - oldLocalScale.x ,  oldLocalScale.y , oldLocalScale.z);

		HOTween.To(mTransform , Random.Range(everyMoveTime , everyMoveTime + 3)  , new TweenParms().
		           Prop("localPosition" , new Vector3(moveDistance, 0,0) , true)
		           .OnComplete(MoveLeft).Ease(EaseType.EaseOutCubic).UpdateType(UpdateType.TimeScaleIndependentUpdate));		
	}


}
