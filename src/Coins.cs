/*
 * Credits a coin drop to the current and lifetime coin counts and saves the lifetime total. It
 * then grants any coin-total achievement not yet held, animates the "+value" label, and destroys
 * itself when the fade ends.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// A coin drop: adds its value to the coins and to the saved total, shows "+value", rises, fades
/// and is gone.
/// </summary>
public class Coins : MonoBehaviour {

    public tk2dTextMesh valueText;

    public void SetValue(int value)
    {
        MyGameManager manager = MyGameManager.GetInstance();
        manager.CurCoins += value;
        manager.AllGetCoinsNum += value;
        PlayerPrefs.SetInt(MyGameData.allGetCoinsStr, manager.AllGetCoinsNum);

        // Every drop rechecks all three thresholds. The saved AchieveItem key makes each grant
        // happen once, so once 28 is held, crossing the second total later grants only 29.
        GrantAchieve(28, manager.AllGetCoinsNum >= MyGameData.getCoinsAchieve01);
        GrantAchieve(29, manager.AllGetCoinsNum >= MyGameData.getCoinsAchieve02);
        GrantAchieve(30, manager.AllGetCoinsNum >= MyGameData.getCoinsAchieve03);

        valueText.text = "+" + value;
        HOTween.To(transform, 1f, new TweenParms().Prop("position", Vector3.up * 0.5f, true).Ease(EaseType.EaseOutCubic));
        // The object is destroyed when the label's fade completes, one second after the rise
        // starts.
        HOTween.To(valueText, 1f, new TweenParms().Prop("color", new Color(1, 1, 1, 0)).OnComplete(DestroySelf));
    }

    private void GrantAchieve(int index, bool reached)
    {
        if (reached && !PlayerPrefs.HasKey("AchieveItem" + index))
        {
            PlayerPrefs.SetInt("AchieveItem" + index, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }
    }

    private void DestroySelf()
    {
        Destroy(gameObject);
    }
}
