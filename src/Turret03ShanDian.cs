/*
 * Blinks the objects in shanDianAnis one at a time, alternating every 0.5 s between hiding them
 * all (scale zero) and showing the next one in order, wrapping back to the first.
 */
using UnityEngine;

public class Turret03ShanDian : MonoBehaviour {
    public GameObject[] shanDianAnis;
    private int count;

    private int index = 0;

	// Use this for initialization
	void Start () {
        count = shanDianAnis.Length;

        HideShanShan();
	}
	
    void HideShanShan()
    {
        for (int i = 0; i < count; i++)
        {
            shanDianAnis[i].transform.localScale = Vector3.zero;
        }

        Invoke("ShowShanShan", 0.5f);
    }

    void ShowShanShan()
    {
        shanDianAnis[index].transform.localScale = Vector3.one;
        index += 1;

        if (index >= count)
        {
            index = 0;
        }

        Invoke("HideShanShan", 0.5f);
    }
}
