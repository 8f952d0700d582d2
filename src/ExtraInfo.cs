/*
 * Shows the achievement completion percentage and the saved extra-coin count, reads the coin text
 * from PlayerPrefs again every frame, and shakes the coin sprite every two seconds.
 */
using UnityEngine;
using Holoville.HOTween;

public class ExtraInfo : MonoBehaviour {

    public tk2dTextMesh completeness;//成就完成度
    public tk2dTextMesh extraCoins;
	public GameObject coinsSp;

    void Awake () {
        // The count is cast to float before dividing so the ratio is not truncated; for example,
        // 37 recorded achievements give 37 / 50 * 100 = 74%.
        int percent = (int)((float)CompletenessNum() / 50 * 100);
        completeness.text = percent + "%";

        extraCoins.text = PlayerPrefs.GetInt("extraCoins", 0).ToString();

        // Having 49 or more achievements recorded grants the fiftieth, whose key is
        // "AchieveItem50".
        if (CompletenessNum() >= 49 && !PlayerPrefs.HasKey("AchieveItem"+50))
        {
            PlayerPrefs.SetInt("AchieveItem" + 50, 1);
        }
	}

	void Start () {
		InvokeRepeating("CoinScale",2,2);
	}

	void CoinScale () {
		HOTween.Shake(coinsSp.transform, 1, new TweenParms().Prop("localScale",Vector3.one * 1.2f),0.1f,0.12f);
	}

	void Update () {
		extraCoins.text = PlayerPrefs.GetInt("extraCoins", 0).ToString();
	}

    int CompletenessNum()
    {
        int total = 0;
        for (int i = 0; i < 50; i++)
        {
            // Keys are zero-padded, AchieveItem01 to AchieveItem50, and only whether a key exists
            // counts.
            if (PlayerPrefs.HasKey("AchieveItem" + (i + 1).ToString("D2")))
            {
                total++;
            }
        }

        return total;
    }

}
