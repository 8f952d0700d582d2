/*
 * Plays levels through the host's scene, tap, wait and swipe commands, then checks game state, HUD
 * text, sprite names, saved PlayerPrefs keys and the sound lines logged to Output. Each test
 * starts from the fresh save and engine that the base constructor sets up, often presets keys such
 * as IsTutorial or NewTurretTip01 to skip tutorials and tips, and reaches a level through
 * EnterLevel or the cover's menus. Waits are game seconds, so assertions are tied to timings such
 * as the 1.1-second Loading wait. Singletons and Time.timeScale are shared static state, which is
 * why the base class clears singletons and tests do not run in parallel.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Unity's bool conversion makes a missing or destroyed object count as not shown, instead of
    /// handing null to Host.Visible.
    /// </summary>
    static bool Shown(string path) { GameObject go = Host.Find(path); return go && Host.Visible(go); }

    /// <summary>
    /// Reads whether the button's tk2dUIItem takes taps, not whether it is drawn.
    /// </summary>
    static bool Enabled(string path) { return Host.Find(path).GetComponent<tk2dUIItem>().enabled; }

    [Fact]
    public void Level1IsWonWithTheTutorialsTurret()
    {
        // With no IsTutorial key the tutorial runs, and without EnterLevel's dailyBonusDay key the
        // bonus button has to be tapped before play starts.
        Play("scene Conver", "tap PlayBtn", "tap Level01", "wait 1.2", "tap GetBonusBtn");
        MyGameManager m = MyGameManager.GetInstance();
        Assert.Equal("350", Find<tk2dTextMesh>("coins").text);
        Assert.Equal("15", Find<tk2dTextMesh>("hp").text);
        Assert.Equal("2", Find<tk2dTextMesh>("wave").text);
        // During the tutorial, pause and the second building point stay off; after the upgrade
        // step IsTutorial is saved and pause turns on.
        Assert.False(Enabled("PauseBtn"));
        Assert.False(Enabled("BuildingPoint2Btn"));

        // 350 - 100 = 250, so Turret01 costs 100 here, and the upgrade below costs 250 - 170 = 80.
        Play("tap BuildingPoint1Btn", "wait 0.6", "tap Turret01Btn");
        Assert.Equal(250, m.CurCoins);
        Assert.Equal("Tap the tower to see the upgrades.", Find<tk2dTextMesh>("tutorialText").text);
        Play("tap Turret01(Clone)", "wait 0.3", "tap UpLevelBtn");
        Assert.Equal(170, m.CurCoins);
        Assert.Equal(2, Only<Turret>().curLevel);
        Assert.True(PlayerPrefs.HasKey("IsTutorial"));
        Assert.True(Enabled("PauseBtn"));

        // Twenty seconds are enough for the lone turret to turn, kill and earn coins; thirty more
        // finish the level won.
        Play("wait 20");
        Assert.True(m.CurLevelKillsNum >= 1);
        Assert.True(m.CurCoins > 170);
        Assert.NotEqual(Quaternion.identity, Only<Turret>().transform.rotation);
        Play("wait 30");
        Assert.NotNull(Only<UI_GameWin>());
        Assert.Equal("Level1-1", Find<tk2dTextMesh>("winLevel").text);
        // Seven kills here match the turret01 kill counter, so every kill came from that one
        // turret.
        Assert.Equal("7", Find<tk2dTextMesh>("winKills").text);
        Assert.Matches("^00:[0-9][0-9]$", Find<tk2dTextMesh>("winTime").text);
        Assert.Equal(3, PlayerPrefs.GetInt("curLevelStars1"));
        Assert.Equal(2, PlayerPrefs.GetInt("level"));
        // These achievement keys are only checked for presence, not value.
        foreach (int a in new[] { 46, 47, 48, 49 }) Assert.True(PlayerPrefs.HasKey("AchieveItem" + a), "achievement " + a);
        Assert.Equal(7, PlayerPrefs.GetInt(MyGameData.turret01KillNumsStr));

        // NextBtn goes through Loading, so the 1.2-second wait covers the 1.1-second load.
        Play("tap NextBtn", "wait 1.2");
        Assert.Equal("Level02", Application.loadedLevelName);
    }

    [Fact]
    public void Level2IsLostWithoutTowersAndTheLoseScreenLeadsOn()
    {
        // Presetting the tip key keeps level 2's new-turret tip from setting timeScale to 0.
        PlayerPrefs.SetInt("NewTurretTip01", 1);
        EnterLevel(2);
        EnemyEndPoint house = Only<EnemyEndPoint>();
        // With no towers, enemies reach the house, lowering HP and changing its sprite.
        Play("wait 30");
        float hp = MyGameManager.GetInstance().CurPlayerHP;
        Assert.True(hp < 15);
        Assert.Equal("house02", house.houseSp.CurrentSpriteName);
        // The strip sits at 1 - 1.8 * (1 - hp / 15): full HP gives 1, zero gives -0.8, and hp 10
        // gives 1 - 1.8 / 3 = 0.4, compared to three decimals.
        Assert.Equal(1 - 1.8f * (1 - hp / 15), Find<tk2dSprite>("bloodStrip").transform.localPosition.x, 3);
        Play("wait 40");
        Assert.Equal(0, MyGameManager.GetInstance().CurPlayerHP);
        Assert.Equal("house04", house.houseSp.CurrentSpriteName);
        Assert.NotNull(Only<UI_GameOver>());
        Assert.Equal("Level1-2", Find<tk2dTextMesh>("loseLevel").text);
        // Time is frozen, yet the next wait still lets the mark settle to a scale between 1 and
        // 1.1.
        Assert.Equal(0, Time.timeScale);
        Play("wait 1.5");
        Assert.InRange(Find<tk2dSprite>("UI_GameOver(Clone)/mark").transform.localScale.x, 1f, 1.1f);

        Play("tap UI_GameOver(Clone)/RestartBtn", "wait 1.2");
        Assert.Equal("Level02", Application.loadedLevelName);
        Assert.Equal(15, MyGameManager.GetInstance().CurPlayerHP);
        // Calling ShowGameOver directly opens the lose screen without playing the level out again.
        GameUI.GetInstance().ShowGameOver();
        Play("wait 1", "tap UI_GameOver(Clone)/SelectLevelBtn", "wait 1.2");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        // SelectLevel left the level, so it is entered again before checking the achievements
        // button.
        EnterLevel(2);
        GameUI.GetInstance().ShowGameOver();
        Play("wait 1", "tap UI_GameOver(Clone)/AchieveBtn", "wait 2.4");
        Assert.Equal("Achieve", Application.loadedLevelName);
    }

    [Fact]
    public void PauseSpeedAheadAndTheWaveTips()
    {
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(4);
        MyGameManager m = MyGameManager.GetInstance();
        // Two paused seconds leave the clock at 00:00, while 1.1 seconds after continuing show
        // 00:01.
        Play("tap PauseBtn", "wait 2");
        Assert.Equal("TIME:00:00", Find<tk2dTextMesh>("time").text);
        Play("tap ContinueBtn", "wait 1.1");
        Assert.Equal("TIME:00:01", Find<tk2dTextMesh>("time").text);
        Play("tap PauseBtn", "tap RestartBtn", "wait 1.2");
        Assert.Equal("Level04", Application.loadedLevelName);
        Assert.Equal("TIME:00:00", Find<tk2dTextMesh>("time").text);
        Play("tap PauseBtn", "tap SelectLevelBtn", "wait 1.2");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        EnterLevel(4);

        // Each tap of SpeedBtn toggles timeScale between 2 and 1.
        Play("tap SpeedBtn");
        Assert.Equal(2, Time.timeScale);
        Assert.Equal("X2", Find<tk2dTextMesh>("gameSpeed").text);
        Play("tap SpeedBtn");
        Assert.Equal(1, Time.timeScale);

        // Calling the next wave early moves the index to 1 and logs a click sound.
        Play("tap AheadBtn", "wait 0.5");
        Assert.Equal(1, m.CurWaveIndex);
        Assert.Contains("sound: click", Output);
        Play("wait 0.5");
        Assert.True(Shown("Enemy02"));
        // Tapping the wave's enemy icon opens a tip that freezes time until MakeSureBtn.
        Play("tap Enemy02");
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("Runner", Find<tk2dTextMesh>("tipName").text);
        Play("tap MakeSureBtn");
        Assert.Equal(1, Time.timeScale);

        // An index equal to the list count leaves no wave to call, so AheadBtn plays the error
        // sound.
        m.CurWaveIndex = m.WaveEnemyList.Count;
        Play("tap AheadBtn");
        Assert.Contains("sound: clickError", Output);

        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(4);
        // After 23 seconds of a fresh level 4 the final-wave sound and tip appear.
        Play("wait 23");
        Assert.Contains("sound: finalWave", Output);
        Assert.NotNull(Only<FinalWaveTip>());
    }

    [Fact]
    public void TheTurretMenuBuildsUpgradesAndSells()
    {
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(2);
        // The new-turret tip is not preset here, so it has to be dismissed first.
        Play("tap OkBtn");
        MyGameManager m = MyGameManager.GetInstance();
        TurretBtns menu = Only<TurretBtns>();
        // On level 2 the third turret's icon has zero scale and the first carries no lock tint.
        Assert.Equal(Vector3.zero, menu.turretSpObjs[2].scale);
        Assert.Equal(Color.clear, menu.turretsLock[0].color);
        m.CurCoins = 110;
        // The short wait lets the menu recolor for the new coins: 110 affords Turret01 (white) but
        // not Turret02 (gray).
        Play("wait 0.1");
        Assert.Equal(Color.white, menu.turretSpObjs[0].color);
        Assert.Equal(Color.gray, menu.turretSpObjs[1].color);

        // Turret02 costs 120, as 1000 - 880 shows, so with 110 coins the tap only plays the error
        // sound and builds nothing.
        Play("tap BuildingPoint1Btn", "wait 0.6", "tap Turret02Btn");
        Assert.Contains("sound: clickError", Output);
        Assert.Null(Only<Turret>());
        m.CurCoins = 1000;
        Play("tap Turret02Btn");
        Assert.Equal(880, m.CurCoins);
        Turret turret = Only<Turret>();
        Assert.Equal(2, turret.turretId);

        // 880 - 90 = 790 after the upgrade; once upgraded, the info shows the clock sprite and
        // UpLevelBtn stops taking taps.
        Play("tap Turret02(Clone)", "wait 0.3");
        Assert.Equal("90", Find<tk2dTextMesh>("upLevelPrice").text);
        Play("tap UpLevelBtn", "wait 0.1");
        Assert.Equal(790, m.CurCoins);
        Assert.Equal("clock", turret.GetComponentInChildren<TurretInfo>().upLevelSp.CurrentSpriteName);
        Assert.False(Enabled("UpLevelBtn"));
        Play("tap SellBtn", "wait 0.1");
        // The 105 refunded equals half of the 120 + 90 spent on this turret.
        Assert.Equal(790 + 105, m.CurCoins);
        Assert.Null(Only<Turret>());
    }

    [Fact]
    public void UpgradesChangeTheLookAtLevels3And5AndStopAtMax()
    {
        // Level 12 with 5000 coins can afford every upgrade.
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(12);
        MyGameManager.GetInstance().CurCoins = 5000;
        Play("tap BuildingPoint1Btn", "wait 0.6", "tap Turret01Btn", "tap Turret01(Clone)", "wait 0.3");
        Turret turret = Only<Turret>();
        // Two upgrades bring the turret to level 3, with new cannon and pedestal sprites; two more
        // bring level 5, and a fifth reaches level 6, the maximum.
        Play("tap UpLevelBtn", "tap UpLevelBtn");
        Assert.Equal("turret01_2", turret.cannon.GetComponent<tk2dSprite>().CurrentSpriteName);
        Assert.Equal("pedestal02", turret.pedestal.GetComponent<tk2dSprite>().CurrentSpriteName);
        Play("tap UpLevelBtn", "tap UpLevelBtn");
        Assert.Equal("turret01_3", turret.cannon.GetComponent<tk2dSprite>().CurrentSpriteName);
        Play("tap UpLevelBtn", "wait 0.1");
        Assert.Equal(6, turret.curLevel);
        Assert.Equal("max", turret.GetComponentInChildren<TurretInfo>().upLevelSp.CurrentSpriteName);
        Assert.Equal("62", Find<tk2dTextMesh>("maxAttack").text);
        // The saved upgrade counter counts each of the five upgrades.
        Assert.Equal(5, PlayerPrefs.GetInt(MyGameData.upLevelTurretNumStr));
    }

    [Fact]
    public void TheLaserHurtsEveryEnemyOnItsLine()
    {
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(12);
        MyGameManager.GetInstance().CurCoins = 5000;
        // Turret04 at the first point, with two kind-1 enemies placed still at (0, -0.2) and (0,
        // 0.4), one on either side of the other's position.
        Play("tap BuildingPoint1Btn", "wait 0.6", "tap Turret04Btn");
        // With sound off, no shoot sound is logged even though the laser fires.
        MyGameManager.GetInstance().IsSoundOn = false;
        Enemy a = SpawnEnemy(1, 0, -0.2f);
        Enemy b = SpawnEnemy(1, 0, 0.4f);
        Play("wait 1.5");
        Assert.True(a.curHp < a.maxHp);
        Assert.True(b.curHp < b.maxHp);
        Assert.True(Only<Turret>().tts.dimensions.y >= 0);
        Assert.DoesNotContain("turretShootSound", Output);
    }

    [Fact]
    public void EnemiesSplitTeleportAndSpeedUp()
    {
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(12);
        MyGameManager m = MyGameManager.GetInstance();
        int left = m.CurLevelEnemyNum;

        // A kind-3 enemy on path 1 adds at least two enemies to the level count within 6.1
        // seconds.
        Enemy mother = SpawnEnemy(3, 0, 0);
        mother.SetPath(1);
        Play("wait 6.1");
        Assert.True(m.CurLevelEnemyNum >= left + 2);

        Enemy bubble = SpawnEnemy(4, 0, 0);
        bubble.SetPath(2);
        int before = m.CurLevelEnemyNum;
        // Killing a kind-4 enemy with 1000 damage destroys it (Unity's bool is false) and nets +3
        // - 1: three new enemies replace it.
        bubble.BeHited(1000, Bullet.BulletType.Bullet01);
        Play("wait 2");
        Assert.False(bubble);
        Assert.Equal(before + 3 - 1, m.CurLevelEnemyNum);

        // A kind-6 enemy moves less than 0.4 along its spline in 0.6 seconds, but after losing 60%
        // of its HP it jumps more than 0.4 in 0.2 seconds.
        Enemy ghost = SpawnEnemy(6, 0, 0);
        ghost.SetPath(1);
        Play("wait 0.1");
        float pos = ghost.followSpline.Position;
        Play("wait 0.6");
        Assert.True(ghost.followSpline.Position - pos < 0.4f);
        pos = ghost.followSpline.Position;
        ghost.BeHited(ghost.maxHp * 0.6f, Bullet.BulletType.Bullet01);
        Play("wait 0.2");
        Assert.True(ghost.followSpline.Position - pos > 0.4f);

        // A kind-2 enemy's speed rises by 1 after 3.1 seconds and is back to its base a second
        // later.
        Enemy runner = SpawnEnemy(2, 0, 0);
        runner.SetPath(2);
        float speed = runner.followSpline.Speed;
        Play("wait 3.1");
        Assert.Equal(speed + 1, runner.followSpline.Speed, 3);
        Play("wait 1");
        Assert.Equal(speed, runner.followSpline.Speed, 3);
    }

    [Fact]
    public void NewTurretTipsNewSceneNoticeAndExtraCoins()
    {
        // Without the tip key, level 2 shows the new-turret tip with time frozen until OkBtn.
        EnterLevel(2);
        Assert.NotNull(Only<NewTurretTip>());
        Assert.Equal(0, Time.timeScale);
        Play("tap OkBtn");
        Assert.Equal(1, Time.timeScale);
        EnterLevel(3);
        Assert.Equal("New tower: Turret03", Find<tk2dTextMesh>("NewTurretTip02Text").text);

        EnterLevel(11);
        Assert.Contains("sound: haveNewScene", Output);
        Assert.Equal("OCEAN_OCEAN", Find<tk2dSprite>("newSceneUnlockScene").CurrentSpriteName);
        // Split length is occurrences plus one, so an unchanged length after re-entering level 11
        // means the notice played only once.
        int notices = Output.Split("haveNewScene").Length;
        PlayerPrefs.SetInt("extraCoins", 50);
        EnterLevel(11);
        Assert.Equal(notices, Output.Split("haveNewScene").Length);
        Play("wait 1.1");
        // Saved extraCoins are added to the 350 starting coins: 350 + 50 = 400.
        Assert.Equal(350 + 50, MyGameManager.GetInstance().CurCoins);
    }

    [Fact]
    public void TheFirstWinOfLevel40ShowsTheNextStepToHardMode()
    {
        // SendMessage opens the win screen directly; with HP set to 10 the saved stars are 2.
        EnterLevel(40);
        MyGameManager.GetInstance().CurPlayerHP = 10;
        GameUI.GetInstance().SendMessage("ShowGameWin");
        Play("wait 1");
        // The first win of level 40 unlocks hard mode and shows NextStepBtn instead of NextBtn.
        Assert.Equal(1, PlayerPrefs.GetInt("hardModeLock"));
        Assert.Equal(2, PlayerPrefs.GetInt("curLevelStars40"));
        Assert.False(Shown("NextBtn"));
        Assert.True(Shown("NextStepBtn"));
        Assert.Null(Only<Rate>());
        MyGameManager.GetInstance().IsSoundOn = false;
        Play("tap NextStepBtn", "wait 3");
        Assert.NotNull(Only<UI_GameWin_specials>());
        // With sound off the special win screen logs no level40 sound.
        Assert.DoesNotContain("sound: level40", Output);
        MyGameManager.GetInstance().IsSoundOn = true;
        Play("tap HardModeBtn", "wait 1.2");
        Assert.Equal("SelectLevel_hard", Application.loadedLevelName);

        EnterLevel(40);
        GameUI.GetInstance().SendMessage("ShowGameWin");
        // Returning to level select opens on the fifth page, where one more laugh is logged within
        // ten seconds.
        Play("wait 1", "tap SelectLevelBtn", "wait 2");
        Assert.Equal("dot_on", Find<Dots>("Dots").dots[4].CurrentSpriteName);
        int laughs = Output.Split("hardSelectLaugh").Length;
        Play("wait 10");
        Assert.Equal(laughs + 1, Output.Split("hardSelectLaugh").Length);
    }

    [Fact]
    public void Level40IsWonWithItsOwnCoinsOnceTheShieldsDrop()
    {
        // All tutorial and tip keys are preset and levels 1 to 39 are given three stars.
        foreach (string key in new[] { "IsTutorial", "NewTurretTip01", "NewTurretTip02" }) PlayerPrefs.SetInt(key, 1);
        for (int i = 1; i < 40; i++) PlayerPrefs.SetInt("curLevelStars" + i, 3);
        EnterLevel(40);
        string[] turrets = { "06", "06", "01" };
        for (int i = 0; i < 3; i++) Play("tap BuildingPoint" + (i + 1) + "Btn", "wait 0.6", "tap Turret" + turrets[i] + "Btn", "wait 0.6");
        // Each pass upgrades all three turrets and waits a second, ending at a win or zero HP;
        // only a win shows NextStepBtn, so losing fails the test.
        while (MyGameManager.GetInstance().CurPlayerHP > 0 && !Only<UI_GameWin>())
        {
            foreach (string t in turrets) Play("tap Turret" + t + "(Clone)", "wait 0.3", "tap UpLevelBtn", "wait 0.3");
            Play("wait 1");
        }
        Play("wait 1");
        Assert.True(Shown("NextStepBtn"));
    }
}
