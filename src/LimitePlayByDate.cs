using UnityEngine;

public class LimitePlayByDate : MonoBehaviour {

	// Use this for initialization
	void Start () {
        // Quits at start-up when both the UTC year and month checks pass.
        if (System.DateTime.UtcNow.Year >= 2015) {
            if (System.DateTime.UtcNow.Month >= 5) {
                Debug.Log("out");
                Application.Quit();
			}
        }
	}
	
	// Update is called once per frame
	void Update () {

    }
}
