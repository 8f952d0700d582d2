/*
 * Once StartSplite is called, spawns maxSplitNum little monsters on the parent's spline, the first
 * almost at once and then one every frequency seconds. After the last one it plays a death effect
 * and destroys the parent's root.
 */
using UnityEngine;

public class SplitLittleMonster2dead : MonoBehaviour {
	
	public GameObject littleMonster;
	private int curSplitNum= 0;
	[Header("分裂出小怪的频率")]
	public float frequency = 0.5f;
	[Header("最大分裂数")]
	public int maxSplitNum = 3;
	[Header("分裂出的小怪物的移动速度")]
	public float littleMonsterSpeed = 2.5f;
	private Enemy enemy;
	// Use this for initialization
	void Start () {
		enemy = gameObject.transform.parent.gameObject.GetComponent<Enemy>();
		
	}
	
	public void StartSplite(){
		InvokeRepeating ("Split", 0.0001f, frequency);
	}
	


	void Split(){
		
		curSplitNum++;
		GameObject _monster = Instantiate (littleMonster) as GameObject;
		_monster.GetComponent<FluffyUnderware.Curvy.FollowSpline>().Spline = enemy.followSpline.Spline;
		Enemy _enemy = _monster.GetComponentInChildren<Enemy> ();
		_enemy.followSpline.Initial.Position = enemy.followSpline.Position;
		// With maxSplitNum 3, the children sit 3, 2 and 1 below the parent's sort order.
		_enemy.SetSortLayer(enemy.gameObject.GetComponent<tk2dSprite> ().SortingOrder - (maxSplitNum - (curSplitNum - 1)));
		MyGameManager.GetInstance ().CurLevelEnemyNum++;
		if (curSplitNum >= maxSplitNum) {
			CancelInvoke("Split");
			// The death effect is the last child's dieAni prefab, placed at the parent.
			Instantiate (_enemy.dieAni, enemy.transform.position, Quaternion.identity);
			Destroy(enemy.gameObject.transform.parent.gameObject);
			MyGameManager.GetInstance().CurLevelEnemyNum--;
		}
	}
}
