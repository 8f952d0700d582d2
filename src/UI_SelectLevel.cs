/*
 * Prepares the level-select screen for normal or hard mode. Awake restores normal time, creates
 * the saved level if it is missing, picks the music and may show a banner. Start shows the total
 * star count. In hard mode a random laugh repeats every 10 seconds.
 */
using UnityEngine;

public class UI_SelectLevel : MonoBehaviour {


	public tk2dTextMesh curGetAllStars;

	public LevelWeight.GameMode gameMode;

	public GameObject bannerAd;

	public GameObject ad_Interstitial;



	void Awake(){

		// Resets any paused or changed time scale so this screen runs at normal speed.
		if(Time.timeScale != 1){
			Time.timeScale = 1;
		}

		if(!PlayerPrefs.HasKey("level")){
			PlayerPrefs.SetInt("level",1);
		}

		if(gameMode == LevelWeight.GameMode.Normal){
			// Resumes from the saved position only when the menu track is not already playing, so
			// a running track is not restarted.
			if(!AudioController.IsPlaying("menuBgm"))
				GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.MainmenuBgm,GameSoundManager.GetInstance().menuBgmCurTime);
		}else if(gameMode == LevelWeight.GameMode.Hard){

			// Clearing the saved position makes the normal menu track start from the beginning
			// next time.
			GameSoundManager.GetInstance().menuBgmCurTime = 0;
			
			AudioController.PlayMusic("selectHardBgm");
			Debug.Log("Hard");

			// The first call comes almost immediately, then every 10 seconds.
			InvokeRepeating("RandomPlayLaugh",0.00001f,10);
		}

		ShowAd();
	}

	void Start () {

		curGetAllStars.text = MyGameManager.GetInstance().AllGetStarNum.ToString();

		ShowAd_AdmobInterstitial();

		MyGameManager.GetInstance().DestroyHouseAd();

	}

	void Update(){

		// Saves the menu music position each frame so the normal menu music can resume from it;
		// the hard-mode track leaves it alone.
		if(AudioController.GetCurrentMusic() != null && AudioController.IsPlaying("menuBgm"))
		GameSoundManager.GetInstance().menuBgmCurTime = AudioController.GetCurrentMusic().audioTime;
	}
	
	void PressUpBackBtn(tk2dUIItem item){
		item.enabled = false;
		MyGameManager.GetInstance().LoadConverScene(false);
	}

	void ShowAd(){

		// Any stored removeAd key suppresses the banner, whatever its value.
		if(!PlayerPrefs.HasKey("removeAd")){

			Instantiate(bannerAd);
		}
	}

	void PressMoreGamesBtn(){
		MyGameManager.GetInstance().PressMoreGamesBtn();
	}

	void ShowAd_AdmobInterstitial(){

			if(!PlayerPrefs.HasKey("removeAd")){
			}
	}

	void RandomPlayLaugh(){

		// The integer overload excludes the upper bound, so ran is 1, 2 or 3, each equally likely.
		int ran = Random.Range(1,4);

		switch(ran){
			case 1 : GameSoundManager.GetInstance().PlaySound("hardSelectLaugh01");break;
			case 2 : GameSoundManager.GetInstance().PlaySound("hardSelectLaugh02");break;
			case 3 : GameSoundManager.GetInstance().PlaySound("hardSelectLaugh03");break;
		}
	}

	
}
