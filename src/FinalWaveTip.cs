/*
 * Runs a chain of tweens linked by OnComplete: the tip slides 8 units left over one second, pulses
 * to 1.1 scale and back, slides another 8 units left after 0.3 s, and is then destroyed.
 */
using UnityEngine;
using Holoville.HOTween;
/// <summary>
/// 最后一波提示
/// </summary>
public class FinalWaveTip : MonoBehaviour {

	// Use this for initialization
	void Start () {
        HOTween.To(transform, 1, new TweenParms().Prop("position", Vector3.left * 8, true)
           .Ease(EaseType.EaseOutQuint).OnComplete(FinalWaveScale));
	}

    void FinalWaveScale()
    {
        HOTween.To(transform, 0.2f, new TweenParms().Prop("localScale",Vector3.one * 1.1f)
            .Ease(EaseType.Linear).OnComplete(HideFinalWaveTip).Loops(2,LoopType.Yoyo));
    }
    void HideFinalWaveTip()
    {
        HOTween.To(transform, 1, new TweenParms().Prop("position", Vector3.left * 8, true)
           .Ease(EaseType.EaseOutQuint).Delay(0.3f).OnComplete(DestroySelf));
    }
    
    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
