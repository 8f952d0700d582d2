using UnityEngine;
using Holoville.HOTween;

public class PressGetAchieve : MonoBehaviour {

    /// <summary>
    /// 钻石
    /// </summary>
    public GameObject zuan;
	// Use this for initialization
	void Start () {
        // Uses scaled time unlike NewTurretTip, so this spin stops while timeScale is 0.
        HOTween.To(zuan.transform, 2, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180)).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear));
    }
}
