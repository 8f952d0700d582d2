using UnityEngine;

public class Test04 : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Empty base methods that Test05 extends.
	/// </summary>
	public void Test04_aaa(){
	}

	public void Test04_bbb(){
	}
}
