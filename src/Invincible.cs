using UnityEngine;

/// <summary>
/// Raises and drops the shield of the enemy above, again and again: while isInvincible is set the
/// enemy takes no hits and turrets aiming at it hold their fire.
/// </summary>
public class Invincible : MonoBehaviour {

	[Header("无敌频率")]
	public float invincibleFrequency = 3f;
	[Header("无敌时长")]
	public float invincibleTime = 1f;
	public bool isInvincible = false;

	void Start () {
		// ShieldUp and ShieldDown reschedule each other for as long as the enemy lives.
		Invoke ("ShieldUp", invincibleFrequency);
	}

	void ShieldUp(){
		isInvincible = true;
		Invoke ("ShieldDown", invincibleTime);
	}
	void ShieldDown(){
		isInvincible = false;
		Invoke ("ShieldUp", invincibleFrequency);
	}
}
