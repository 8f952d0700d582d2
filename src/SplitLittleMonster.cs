/*
 * Makes the parent Enemy shed little monsters onto its own spline in bursts. After spliteTime, one
 * comes every frequency seconds up to maxSplitNum, then a pause and a new burst follow. Each one
 * adds to the level's enemy count. With isRely set, LateUpdate removes any that get more than
 * distance2Die ahead of the parent.
 */
using UnityEngine;
using System.Collections.Generic;

public class SplitLittleMonster : MonoBehaviour {

	public GameObject littleMonster;
	private int curSplitNum= 0;
	[Header("分裂出小怪的频率")]
	public float frequency = 0.5f;
	[Header("最大分裂数")]
	public int maxSplitNum = 3;
	private Enemy enemy;

	[Header("是否有依赖性(离远了会不会死亡)")]
	public bool isRely = false;
	private List<Enemy> littleMonsterList;
	[Header("两次之间分裂的间隔")]
	public float spliteTime = 5f;
	[Header("离开母体多远死亡（如果无依赖性，则此项无效）")]
	public float distance2Die = 2f;
	private List<Enemy> temps = new List<Enemy>();
	// Use this for initialization
	void Awake () {
		enemy = gameObject.transform.parent.gameObject.GetComponent<Enemy>();
	}

	void Start () {
		InvokeRepeating ("Split", spliteTime, frequency);
		if (isRely) {
			littleMonsterList = new List<Enemy>();
		}
	}

	void LateUpdate(){
		if (isRely) {
			int count = littleMonsterList.Count;
			if(count > 0){
				for (int i = 0; i < count; i++) {
					if(littleMonsterList[i]){
						// Only a child ahead of the parent by more than distance2Die along the
						// spline is killed.
						if(littleMonsterList[i].followSpline.Position - enemy.followSpline.Position > distance2Die){
							Instantiate (littleMonsterList[i].dieAni, littleMonsterList[i].transform.position, Quaternion.identity);
							Destroy (littleMonsterList[i].gameObject);
							MyGameManager.GetInstance().CurLevelEnemyNum--;
							temps.Add(littleMonsterList[i]);
						}
					}else{
						temps.Add(littleMonsterList[i]);
					}
				}

				// Removal waits until after the loop, so the indices and count used above stay
				// valid.
				int removeCount = temps.Count;
				if(removeCount > 0){
					for (int i = 0; i < removeCount; i++) {
						littleMonsterList.Remove(temps[i]);
					}
				}
				temps.Clear();
			}

		}
	}


	void Split(){
		
		
		curSplitNum++;
		// The defaults 5, 0.5 and 3 spawn at 5, 5.5 and 6 s; the call at 6.5 s exceeds the limit
		// and restarts the cycle, so the next burst begins at 11.5 s.
		if (curSplitNum > maxSplitNum) {
			curSplitNum = 0;
			CancelInvoke("Split");
			InvokeRepeating ("Split", spliteTime, frequency);
			return;
		}
		
		GameObject _monster = Instantiate (littleMonster) as GameObject;
		_monster.GetComponent<FluffyUnderware.Curvy.FollowSpline>().Spline = enemy.followSpline.Spline;
		Enemy _enemy = _monster.GetComponentInChildren<Enemy> ();
		_enemy.followSpline.Initial.Position = enemy.followSpline.Position;
		// With maxSplitNum 3, a burst's children get the parent's sort order minus 3, 2 and 1 in
		// turn, so all of them draw behind it.
		_enemy.SetSortLayer(enemy.gameObject.GetComponent<tk2dSprite> ().SortingOrder - (maxSplitNum - (curSplitNum - 1)));
		MyGameManager.GetInstance ().CurLevelEnemyNum++;
		if (isRely) {
			littleMonsterList.Add(_enemy);
		}

	}
}
