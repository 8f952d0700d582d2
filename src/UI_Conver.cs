/*
 * Runs the cover screen. Awake resets the start-of-game data and resumes the menu music at the
 * saved time, Update keeps that time current, and each button handler passes on to MyGameManager.
 */
using UnityEngine;

/// <summary>
/// 封面界面: the cover screen the game starts from and every Back button returns to.
/// </summary>
public class UI_Conver : MonoBehaviour {

	void Awake(){
		MyGameManager.GetInstance().InitStartGameData();

		GameSoundManager.GetInstance().PlayBgm(GameSoundManager.BgmType.MainmenuBgm, GameSoundManager.GetInstance().menuBgmCurTime);
	}

	void Update(){
		// Saving the playback position every frame lets the next visit to this screen resume the
		// menu music where it stopped.
		if(AudioController.GetCurrentMusic() != null)
		GameSoundManager.GetInstance().menuBgmCurTime = AudioController.GetCurrentMusic().audioTime;
	}

	void PressPlayBtn(){
		MyGameManager.GetInstance().LoadSelectEasyScene();
	}

	void PressHelpBtn(){
		MyGameManager.GetInstance().LoadHelpScene();
	}

	void PressAchieveBtn(){
		MyGameManager.GetInstance().LoadAchieveScene();
	}

	void PressShareBtn(){
		MyGameManager.GetInstance().Shared(string.Empty);
	}

	void PressFaceBtn(){
		MyGameManager.GetInstance().PressFaceBtn();
	}

	void PressTTBtn(){
		MyGameManager.GetInstance().PressTTBtn();
	}

	void PressMoreGamesBtn(){
		MyGameManager.GetInstance().PressMoreGamesBtn();
	}
}
