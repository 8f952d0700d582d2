/*
 * Acts as a turret. Its trigger circle, radius 3, notices colliders, and while one is inside,
 * Update turns the turret toward obj. A 3-unit line cast along its up axis on the Enemy layer
 * fires the first bullet when it hits a collider named Sprite. After that, shoot fires every half
 * second. When any collider leaves, turning and firing stop.
 */
using UnityEngine;
using System.Collections.Generic;

public class Test03 : MonoBehaviour {

	public GameObject obj;

	private bool isRotating ;

	public GameObject ziDan;
	
	private bool isShoot;

	private float pastTime = 0;

	private float jianGeShiJian = 0.5f;

	private List<Collider2D> enemyList = new List<Collider2D>();

	// Use this for initialization
	void Start () {
		isShoot = false;
		isRotating = false;
		gameObject.GetComponent<CircleCollider2D>().radius = 3f;
	}
	
	// Update is called once per frame
	/*
	记住从一个坐标系转换到另一个坐标系下
		先把目标方向从全局坐标变换到模型坐标，
		然后再模型自己的坐标进行方向计算，最后得到各轴转动角度在进行一次坐标变换到全局坐标变换，
		最后在把转动角度增量累积后函设置到全局坐标中，这样才可让模型在世界坐标的转换中不丢失原来的转换（主要是旋转）
	*/

	void Update () {
		if (isRotating) {
			// The target rotation is found by setting transform.up and reading it back.
			// RotateTowards then limits the turn from the old rotation: at 60 fps that is 100 ×
			// 0.0167, about 1.7 degrees per frame.
			Quaternion curQuaternion = transform.rotation;//炮塔旋转前的角度
			//采用Transform
			transform.up = (obj.transform.position - transform.position).normalized;
			Quaternion toQuaternion = transform.rotation; //这里获取的是炮塔旋转后的角度； 获得目标相对于炮塔的角度
			transform.rotation = Quaternion.RotateTowards(curQuaternion , toQuaternion , Time.deltaTime * 100);
		}

		Debug.DrawRay(transform.position , transform.up * 3 , Color.red);

		RaycastHit2D result = Physics2D.Linecast(transform.position, transform.position + transform.up * 3 , 1 << LayerMask.NameToLayer("Enemy"));
		// isShoot stops this instant shot from repeating; later shots come from shoot's timer.
		if(result.collider && result.collider.name.Equals("Sprite") && !isShoot){
			isShoot = true;
			GameObject bulletObj = Instantiate(ziDan , transform.position , Quaternion.identity) as GameObject;
			bulletObj.GetComponent<Bullet>().CurUp = transform.up;
		}

		if(isShoot){
			shoot();
		}
	}

	void OnTriggerEnter2D(Collider2D other){
		if(!enemyList.Contains(other)){
			MyLog.Log("enemyList hahahah");
			enemyList.Add(other);
			MyLog.Log(other.gameObject.name);
		}
		// Any entering collider starts rotation, even one already in the list.
		isRotating = true;
	}

	void OnTriggerStay2D (Collider2D other)
	{

	}

	void OnTriggerExit2D (Collider2D other)
	{
		MyLog.Log("OnTriggerExit2D");
		// One collider leaving clears both flags, even while others remain in enemyList.
		isRotating = false;
		isShoot = false;
		enemyList.Remove(other);
		MyLog.Log("enemyList" + enemyList.Count);
	}

	void shoot(){
		pastTime += Time.deltaTime;
		// Fires once pastTime reaches 0.5 seconds, then resets it, so at 60 fps that is about
		// every 30 frames.
		if(pastTime >= jianGeShiJian){
			GameObject bulletObj = Instantiate(ziDan , transform.position , Quaternion.identity) as GameObject;
			bulletObj.GetComponent<Bullet>().CurUp = transform.up;
			pastTime = 0;
		}
	}
}
