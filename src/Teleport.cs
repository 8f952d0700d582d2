using UnityEngine;

/// <summary>
/// Jumps the parent Enemy forward along its spline while its health is below a fraction of its
/// maximum.
/// </summary>
public class Teleport : MonoBehaviour {
		
	private Enemy enemy;
	private bool teleportIsActive = false;
	private float remainBlood2Teleport;
	[Header("瞬移频率")]
	public float teleportFrequency = 2f;
	[Header("还剩多少比例的血开始瞬移")]
	public float remainBloodScale2Teleport = 0.5f;
	[Header("瞬移的长度")]
	public float teleportLength = 0.5f;
	public tk2dSpriteAnimator enemyAni;
	void Awake () {
		enemy = gameObject.transform.parent.transform.gameObject.GetComponent<Enemy> ();
		// After any clip finishes, including the teleport flash, the normal clip is played again.
		enemyAni.AnimationCompleted = this.HandleAnimationCompletedEvent_die;
	}
	// Use this for initialization
	void Start () {
		// With maxHp 100 and scale 0.5, teleporting begins below 50 health.
		remainBlood2Teleport = enemy.maxHp * remainBloodScale2Teleport;
		InvokeRepeating ("ActiveTeleport", 0.5f, teleportFrequency);
		// Marked active like Update does, so the first Update cancels it while health is at or
		// above the threshold, and no second repeat is added once health drops.
		teleportIsActive = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (!teleportIsActive) {
			// Strict less-than: exactly at the threshold the enemy does not teleport.
			if (enemy.curHp < remainBlood2Teleport) {
				MyLog.Log("remainBlood2Teleport");
				teleportIsActive = true;
				InvokeRepeating ("ActiveTeleport", 0.0001f, teleportFrequency);
			}
		} else {
			if(enemy.curHp >= remainBlood2Teleport){
				teleportIsActive = false;
				CancelInvoke("ActiveTeleport");
			}
		}
	}

	void ActiveTeleport(){
		// Moves ahead by teleportLength spline units.
		enemy.followSpline.Position += teleportLength;
		enemyAni.Play ("Enemy06_shan");
	}
	
	void HandleAnimationCompletedEvent_die(tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip)
	{
		enemyAni.Play ("Enemy06");
		
	}
}
