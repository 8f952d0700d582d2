/*
 * Shows a tip panel that can chain to another. Start grows obj from zero to full size and spins
 * zuan endlessly, both on unscaled time so they keep moving while Time.timeScale is 0. Confirming
 * spawns nextNewTurretTip if one is set, otherwise sets timeScale back to 1, and then destroys
 * this tip.
 */
using UnityEngine;
using Holoville.HOTween;

public class NewTurretTip : MonoBehaviour {
    /// <summary>
    /// 钻石
    /// </summary>
    public GameObject zuan;

    public GameObject nextNewTurretTip;

    public GameObject obj;

    void Start()
    {
        obj.transform.localScale = Vector3.zero;
        HOTween.To(obj.transform, 1, new TweenParms().Prop("localScale", Vector3.one).Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate));
        HOTween.To(zuan.transform, 5, new TweenParms().Prop("localRotation", new Vector3(0, 0, 180)).Loops(-1, LoopType.Incremental).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }
    /// <summary>
    /// 按下确定按钮
    /// </summary>
    void PressDownMakeSureBtn()
    {
        if(nextNewTurretTip)
        Instantiate(nextNewTurretTip);
        else
        {
            Time.timeScale = 1;
        }
        Destroy(gameObject);
    }
}
