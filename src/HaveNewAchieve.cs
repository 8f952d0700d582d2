/*
 * Plays the achievement sound, fades the sprite out from 1 s to 2 s, floats it one unit up from
 * 1.5 s to 2.5 s, and then destroys it. Both tweens ignore the time scale, so the popup plays even
 * while the game is paused.
 */
using UnityEngine;
using Holoville.HOTween;
/// <summary>
/// haveNewAchieve testAchieveScene testHaveNewAchieve haveNewAchieveUI
/// </summary>
public class HaveNewAchieve : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        GameSoundManager.GetInstance().PlaySound("haveNewAchieve");
        HOTween.To(gameObject.transform, 1, new TweenParms().Prop("position", Vector3.up, true).OnComplete(DestroySelf)
            .Delay(1.5f).UpdateType(UpdateType.TimeScaleIndependentUpdate));

        HOTween.To(gameObject.GetComponent<tk2dSprite>(), 1, new TweenParms().Prop("color", new Color(1,1,1,0))
            .Delay(1.0f).UpdateType(UpdateType.TimeScaleIndependentUpdate));
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }
}
