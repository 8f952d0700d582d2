/*
 * Plays a one-shot effect and destroys its game object as soon as the sprite animation completes.
 */
using UnityEngine;

public class TurretUpLevelEff : MonoBehaviour {
	public tk2dSpriteAnimator ani;
	// Use this for initialization
	void Start () {
		ani.AnimationCompleted = HandleAnimationCompletedEvent_die;
	}
	void HandleAnimationCompletedEvent_die (tk2dSpriteAnimator animator, tk2dSpriteAnimationClip clip){
		Destroy(gameObject);
	}
}
