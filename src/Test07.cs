using UnityEngine;

public class Test07 : MonoBehaviour {
	// Use this for initialization
	void Awake () {

		// A MonoBehaviour made with new has no GameObject; Unity warns about this.
		Test04 test = new Test05();
		test.Test04_bbb();
	}

	// Use this for initialization
	void Start () {
	}

	void TurretAni(){
	}

	// Update is called once per frame
	void Update () {
	
	}

	void LateUpdate(){
	}
}
