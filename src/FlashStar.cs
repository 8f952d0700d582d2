/*
 * Shrinks the object to zero scale and back forever, with each half-cycle taking pingLv seconds.
 */
using UnityEngine;
using Holoville.HOTween;
/// <summary>
/// 星星缩放动画
/// </summary>
public class FlashStar : MonoBehaviour {

    [Header("频率")]
    public float pingLv = 1f;

    // Use this for initialization
	void Start () {
        HOTween.To(gameObject.transform, pingLv, new TweenParms().Prop("localScale", Vector3.zero)
            .Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
	}
}
