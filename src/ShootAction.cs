/*
 * Plays short HOTween feedback on the cannon when a turret fires: either a recoil kick back along
 * the barrel or a scale pulse.
 */
using UnityEngine;
using Holoville.HOTween;
public class ShootAction : MonoBehaviour {

    private Transform mTransform;

    public Transform cannon;

    [Header("后坐力")]
    public float recoilValue = 0.2f;
    public float recoilTime = 0.05f;

    public void Recoil() {
        // Killing running tweens and resetting the local pose first keeps back-to-back shots from
        // stacking offsets.
        HOTween.Kill(cannon);
        cannon.localPosition = Vector3.zero;
        // Two Yoyo loops move the cannon out and back, for example 0.2 units against its up axis
        // over 0.05 s each way.
        HOTween.To(cannon, recoilTime, new TweenParms()
            .Prop("position", cannon.position - cannon.up.normalized * recoilValue)
            .Loops(2, LoopType.Yoyo));
    }

    public void Pulse() {
        HOTween.Kill(cannon);

        cannon.localScale = Vector3.one;
        cannon.localPosition = Vector3.zero;
        HOTween.To(cannon, recoilTime, new TweenParms()
            .Prop("localScale", Vector3.one * 1.1f)
            .Loops(2, LoopType.Yoyo));
    }

    // Use this for initialization
    void Awake()
    {
        mTransform = gameObject.transform;
    }
    
	void Start () {
	
	}
}
