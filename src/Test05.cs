using UnityEngine;

/// <summary>
/// Subclass holding empty methods only, used from Test07.
/// </summary>
public class Test05 :Test04{

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Test05_aaa(){
	}

	public void Test05_bbb(){
	}
}
