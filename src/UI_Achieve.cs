/*
 * Sets up the achievements screen: forces normal time scale, resumes the menu music from its saved
 * time, and stores the playing track's time every frame. The back button disables itself before
 * loading the cover scene.
 */
using UnityEngine;

/**
 * 用于成就界面的脚本
 **/
public class UI_Achieve : MonoBehaviour {

	public GameObject ad_Interstitial;

	void Awake() {
		if (Time.timeScale != 1)
			Time.timeScale = 1;
		GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.MainmenuBgm, GameSoundManager.GetInstance().menuBgmCurTime);


		ShowAd_AdmobInterstitial();
	}

	void Update() {
		if (AudioController.GetCurrentMusic())//Sound
			GameSoundManager.GetInstance().menuBgmCurTime = AudioController.GetCurrentMusic().audioTime;//Sound
	}

	void PressDownBackBtn(tk2dUIItem item)
	{
		item.enabled = false ;
		MyGameManager.GetInstance().LoadConverScene(false);
	}

	void PressFaceBtn()
	{
		MyGameManager.GetInstance().PressFaceBtn();
	}

	void PressTTBtn()
	{
		MyGameManager.GetInstance().PressTTBtn();
	}

	void ShowAd_AdmobInterstitial() {
		if(!PlayerPrefs.HasKey("removeAd"))
		{
		}
	}
}
