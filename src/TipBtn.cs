/*
 * Shows a pulsing tip button, and pressing it pauses the game and swaps the button for a tip
 * prefab chosen by the button's name.
 */
using UnityEngine;
using Holoville.HOTween;

public class TipBtn : MonoBehaviour {

    public GameObject[] tips;

    // Use this for initialization
    void Start () {
        GameSoundManager.GetInstance().PlaySound("tipLaugth");

        HOTween.To(gameObject.transform, 0.5f, new TweenParms()
          .Prop("localScale", Vector3.one * 0.8f)
          .Loops(-1, LoopType.Yoyo)
          .Ease(EaseType.Linear)
          .UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    void PressDownTips() {
        Time.timeScale = 0f;

        string curName = gameObject.name;

        // The name's last two characters must be digits from 01 up to tips.Length. A name ending
        // in 03 instantiates tips[2].
        int tipTag = int.Parse(curName.Substring(curName.Length - 2));

        GameObject tip = Instantiate(tips[tipTag - 1]) as GameObject;
        tip.name = curName;
        Destroy(gameObject);
    }

}
