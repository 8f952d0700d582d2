/*
 * Gate for music and sound effects. Each play call first checks MyGameManager's IsBgmOn or
 * IsSoundOn flag and, only if it is set, forwards a clip name to AudioController. A single lazily
 * created instance holds menuBgmCurTime, which the menu scenes copy from the current music every
 * frame and pass back to the timed PlayBgm overload when the menu music restarts. The enemy and
 * turret helpers build clip names and go through PlaySound, so the sound switch silences them too.
 */
using UnityEngine;

public class GameSoundManager {

    public enum BgmType {
        MainmenuBgm,
        GameBgm,
    }

    //敌人音效
    public enum EnemySoundType {
        Die,
        BeHited
    }

    /// <summary>
    /// The only instance. The private constructor below leaves GetInstance as the one place that
    /// creates it, on first call.
    /// </summary>
    private static GameSoundManager single = null;

    private GameSoundManager() { }

    /// <summary>
    /// 主菜单背景音乐播放时间
    /// </summary>
    public float menuBgmCurTime { get; set; }

    public static GameSoundManager GetInstance() {
        if (single == null) {
            single = new GameSoundManager();
        }
        return single;
    }

    /// <summary>
    /// 播放背景音乐
    /// </summary>
    /// <param name="type"></param>
    public void PlayBgm(BgmType type) {
        if (MyGameManager.GetInstance().IsBgmOn) {
            switch (type) {
                case BgmType.MainmenuBgm:
                    AudioController.PlayMusic("menuBgm");
                    break;
                case BgmType.GameBgm:
                    // Levels above 40 get the hard track: level 41 plays gameBgm_hard and level 40
                    // plays gameBgm_normal. The level select adds 40 to hard-mode level numbers,
                    // so every hard level lands here.
                    if (MyGameManager.GetInstance().CurLevel > 40) {
                        AudioController.PlayMusic("gameBgm_hard");                       
                    }else{
                        AudioController.PlayMusic("gameBgm_normal");                        
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// 播放主菜单背景音乐
    /// </summary>
    /// <param name="type"></param>
    /// <param name="audioTime"></param>
    public void PlayBgm(BgmType type,float audioTime) {
        if (MyGameManager.GetInstance().IsBgmOn) {
            switch (type) {
                case BgmType.MainmenuBgm:
                    // The saved time goes in as the fourth argument. Only the menu track takes it;
                    // GameBgm in this overload plays gameBgm_normal with no level check.
                    AudioController.PlayMusic("menuBgm", 1, 0, audioTime);
                    break;
                case BgmType.GameBgm:
                    AudioController.PlayMusic("gameBgm_normal");
    
                    break;
            }
        }
    }

    /// <summary>
    /// 停止播放背景音乐
    /// </summary>
    public void StopBgm(){
        // Stops the current music with no IsBgmOn check, so it works even when music is switched
        // off.
        AudioController.StopMusic();
    }

    //播放音效
    public void PlaySound(string soundId) {
        if (MyGameManager.GetInstance().IsSoundOn) {
            AudioController.Play(soundId);
        }
    }

    //播放带延迟的音效
    public void PlaySound(string soundId,float delayTime) {
        if (MyGameManager.GetInstance().IsSoundOn) {
            AudioController.Play(soundId,1f,delayTime,0f);
        }
    }

    /// <summary>
    /// 播放敌人音效
    /// </summary>
    /// <param name="index"></param>
    /// <param name="type"></param>
    public void PlayEnemyDieSound(int index,EnemySoundType type) {
        // Die goes through PlaySound, so it stays silent while IsSoundOn is false.
        if (type == EnemySoundType.Die) {
            PlaySound("enemyDieSound");
        }
        else if (type == EnemySoundType.BeHited) {

        }
    }

    /// <summary>
    /// 播放塔攻击的声音
    /// </summary>
    /// <param name="turretId"></param>
    public void PlayTurretShootSound(int turretId) {
        // The id is appended as is, so turret 3 plays "turretShootSound3". Like every sound
        // effect it plays only while IsSoundOn is true.
        PlaySound("turretShootSound" + turretId);
    }
}
