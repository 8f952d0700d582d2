/*
 * Flashes shanshans entries one at a time in order. Each shows for half a second, then all hide
 * for a second before the next one shows.
 */
using UnityEngine;

public class Test08 : MonoBehaviour {

	public GameObject[] shanshans;

	private int index;

	// Use this for initialization
	void Start () {
		ShowShanShanRandom();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void HideShanShan(){
		int count = shanshans.Length;
		for(int i = 0 ; i < count ; i ++){
			shanshans[i].transform.localScale = Vector3.zero;
		}
		Invoke("ShowShanShanRandom", 1f);
	}

	void ShowShanShanRandom(){
		shanshans[index].transform.localScale = Vector3.one;
		index ++;
		// Only the first three entries take part; index cycles 0, 1, 2.
		if(index >= 3){
			index = 0;
		}
		Invoke("HideShanShan", 0.5f);
	}
}
