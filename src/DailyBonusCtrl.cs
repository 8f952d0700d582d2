using UnityEngine;

/// <summary>
/// The daily bonus popup. Its button gives the bonus coins once a day; the day it was taken is
/// saved.
/// </summary>
public class DailyBonusCtrl : MonoBehaviour {

    public int bonusCoins = 100;

    public tk2dTextMesh bonusText;

    private static int Today()
    {
        return int.Parse(System.DateTime.Now.ToString("yyyyMMdd"));
    }

    public static bool IsGot()
    {
        return PlayerPrefs.GetInt("dailyBonusDay", 0) == Today();
    }

    void Start()
    {
        bonusText.text = "+" + bonusCoins;
    }

    void PressGetBtn()
    {
        MyGameManager.GetInstance().CurCoins += bonusCoins;
        PlayerPrefs.SetInt("dailyBonusDay", Today());
        GameSoundManager.GetInstance().PlaySound("getAchieveAward_coin");

        Time.timeScale = GameUI.GetInstance().curTimeScale;
        Destroy(gameObject);
    }
}
