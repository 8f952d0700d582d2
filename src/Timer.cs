using UnityEngine;

public class Timer : MonoBehaviour {

	void Awake ()
	{
		
	}

	// Use this for initialization
	void Start () {
		// Kept alive across scene loads.
		DontDestroyOnLoad(gameObject);
		// Counts the play time, one tick a second.
		InvokeRepeating("ComputeTime", 1f, 1f);
	}

	private void ComputeTime()
	{
		int time = PlayerPrefs.GetInt("playGameConsumeTime", 0);
		time ++ ;
		PlayerPrefs.SetInt("playGameConsumeTime" , time) ;
		// The threshold is 60000 ticks of one each; the HasKey check grants the achievement only
		// once.
		if(time >= MyGameData.playGameAllConsumeTime && !PlayerPrefs.HasKey("AchieveItem" + 50))
		{
			PlayerPrefs.SetInt("AchieveItem" + 50 , 1);
			MyGameManager.GetInstance().isHaveNewAchievement = true;
		}
	}

	// Update is called once per frame
	void Update () {
		//60帧，50帧清理一次
		if(Time.frameCount % 50 == 0)
		{
			System.GC.Collect();
		}

	}

	private void DestroyHouseAd(){
		MyGameManager.GetInstance().DestroyHouseAd();
	}
	
}
