/*
 * Handles enemies reaching the house. Each enemy trigger spawns a hit effect, restarts the shake,
 * removes the enemy, and lowers player HP and the level's enemy count. It then swaps the house
 * sprite by HP, and at zero HP it pauses time and shows game over once. Both tweens ignore time
 * scale, so they keep playing while paused.
 */
using UnityEngine;
using Holoville.HOTween;

public class EnemyEndPoint : MonoBehaviour {

	public tk2dSprite houseSp;
	public GameObject hitedAniObj;
	// Use this for initialization
	void Start () {
		ScaleAc ();
	}

	void ScaleAc(){

		HOTween.To(houseSp.transform, 0.5f, new TweenParms().Prop("localScale", new Vector3(1f, 1.1f, 1f)).Loops(-1, LoopType.Yoyo)
		           .UpdateType(UpdateType.TimeScaleIndependentUpdate));
	}

	void ShakeAc(){

		// The rotation is reset and the tagged shake killed first, so a repeat hit restarts from
		// upright rather than stacking on a shake still running.
		houseSp.transform.localRotation = Quaternion.Euler (Vector3.zero);
		HOTween.Kill ("ShakeAc");
		HOTween.Shake(houseSp.transform, 0.3f, new TweenParms().Prop("localRotation", new Vector3(0f, 0f, 20f)).Loops(1, 
		                                                                                                                LoopType.Yoyo).UpdateType(UpdateType.TimeScaleIndependentUpdate).Id("ShakeAc"), 0.1f, 0.12f);
	}

	void OnTriggerEnter2D(Collider2D other) {
		
		if (other.gameObject.tag == "Enemy") {
			GameObject _ani = Instantiate(hitedAniObj) as GameObject;
			_ani.transform.parent = this.transform;
			_ani.transform.localPosition = Vector3.zero;
			ShakeAc();
			MyGameManager.GetInstance().CurPlayerHP--;
			// The trigger collider sits on a child, so its parent, the enemy's root, is what gets
			// destroyed.
			Destroy(other.gameObject.transform.parent.gameObject);
			MyGameManager.GetInstance().CurLevelEnemyNum--;
			GameSoundManager.GetInstance().PlaySound("homeHited");
			// HP bands after the hit: above 8 and below max shows house02, above 1 and below 9
			// shows house03, exactly 1 shows house04; for example 5 HP gives house03.
			if(MyGameManager.GetInstance().CurPlayerHP > 8f && MyGameManager.GetInstance().CurPlayerHP < MyGameData.maxPlayerHP){
				houseSp.SetSprite("house02");
			}else if(MyGameManager.GetInstance().CurPlayerHP < 9f && MyGameManager.GetInstance().CurPlayerHP > 1f){
				houseSp.SetSprite("house03");
			}else if(MyGameManager.GetInstance().CurPlayerHP == 1f){
				houseSp.SetSprite("house04");
			}
			

			// isLose keeps a later hit at zero HP from pausing and showing game over a second
			// time.
			if (MyGameManager.GetInstance().CurPlayerHP == 0 && !GameUI.GetInstance().isLose) {
				GameUI.GetInstance().isLose = true;
				Time.timeScale = 0f;
				GameUI.GetInstance().ShowGameOver();
				
			}

		}
	}
}
