/*
 * Walks the menu scenes, namely the cover, level select, help and achievements, through host
 * commands and checks scene names, visibility, text and the music, sound, link, analytics and
 * billing lines logged to Output. Tests seed PlayerPrefs keys such as level, curLevelStars and
 * hardModeLock before entering a scene to set what it shows. The billing answer lives on a static
 * SDK instance that is not among the singletons the base constructor clears.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    /// <summary>
    /// Host.Find's result goes straight to Host.Visible, so each path must exist.
    /// </summary>
    static bool Shown(string path) { return Host.Visible(Host.Find(path)); }

    [Fact]
    public void TheCoverPlaysMusicAndEachButtonDoesItsJob()
    {
        // The link buttons log open lines, more-games logs an analytics line, and remove-ads with
        // the unpaid answer keeps the button and saves no removeAd key.
        Play("scene Conver", "tap FaceBtn", "tap TTBtn", "tap MoreGamesBtn", "tap RemoveAdsBtn");
        Assert.Contains("music: menuBgm", Output);
        Assert.Contains("open: https://www.facebook.com/ZallalinGames", Output);
        Assert.Contains("open: https://twitter.com/gamestrimco", Output);
        Assert.Contains("analytics: PressMoresGamesBtn Conver money 0", Output);
        Assert.Contains("billing: removeadspack unpaid", Output);
        Assert.True(Shown("RemoveAdsBtn"));
        Assert.False(PlayerPrefs.HasKey("removeAd"));

        // Help loads within 0.1 seconds, Achieve needs 1.2, and PlayBtn opens SelectLevel at once.
        Play("tap HelpBtn", "wait 0.1");
        Assert.Equal("Help", Application.loadedLevelName);
        Play("tap BackBtn", "tap AchieveBtn", "wait 1.2");
        Assert.Equal("Achieve", Application.loadedLevelName);
        Play("tap BackBtn", "tap PlayBtn");
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Play("tap BackBtn");
        Assert.Equal("Conver", Application.loadedLevelName);
    }

    [Fact]
    public void APaidRemoveAdsTakesTheButtonAway()
    {
        // The paid answer is reset in finally so it cannot leak into later tests.
        ZallalinSDK.Instance().AnswerPaid(true);
        try { Play("scene Conver", "tap RemoveAdsBtn", "wait 0.1"); }
        finally { ZallalinSDK.Instance().AnswerPaid(false); }
        Assert.Equal(1, PlayerPrefs.GetInt("removeAd"));
        Assert.Null(Host.Find("RemoveAdsBtn"));
    }

    [Fact]
    public void AFreshSaveOpensLevel1OnlyAndALockedLevelErrs()
    {
        // A fresh save shows a number only on Level01; levels 2 to 10 show locks, and a locked tap
        // plays the error sound and stays on the select screen.
        Play("scene Conver", "tap PlayBtn");
        Assert.True(Shown("Level01/number"));
        for (int i = 2; i <= 10; i++) Assert.True(Shown("Level" + i.ToString("D2") + "/lock"));
        Play("tap Level02", "wait 1.5");
        Assert.Contains("sound: clickError", Output);
        Assert.Equal("SelectLevel", Application.loadedLevelName);
        Play("tap Level01", "wait 0.1");
        Assert.Equal("Loading", Application.loadedLevelName);
        Play("wait 1.1");
        Assert.Equal("Level01", Application.loadedLevelName);
    }

    [Fact]
    public void WonLevelsOpenTheNextAndShowTheirStars()
    {
        // level 3 opens Level03, and the total stars are 3 + 2 = 5.
        PlayerPrefs.SetInt("level", 3);
        PlayerPrefs.SetInt("curLevelStars1", 3);
        PlayerPrefs.SetInt("curLevelStars2", 2);
        Play("scene Conver", "tap PlayBtn");
        Assert.Equal("5", Find<tk2dTextMesh>("allStars").text);
        Assert.True(Shown("Level03/number"));
        Assert.True(Shown("Level04/lock"));
        Assert.Equal(3, ShownStars("Level01"));
        Assert.Equal(2, ShownStars("Level02"));
        Assert.Equal(0, ShownStars("Level03"));
    }

    /// <summary>
    /// Counts only direct children named star that are visible.
    /// </summary>
    static int ShownStars(string level)
    {
        int shown = 0;
        foreach (Transform t in Host.Find(level).transform) if (t.gameObject.name == "star" && Host.Visible(t.gameObject)) shown++;
        return shown;
    }

    [Fact]
    public void SwipesTurnThePagesAndTheHardPageWaitsForLevel40()
    {
        // Each left swipe moves one page; four from the first page reach dots[4], the hard page,
        // which starts its own music.
        Play("scene Conver", "tap PlayBtn", "swipe left", "wait 1.1");
        Assert.Equal("dot_on", Find<Dots>("Dots").dots[1].CurrentSpriteName);
        Assert.True(Shown("LevelWeight02/Level01"));
        Play("swipe right", "wait 1.1");
        Assert.True(Shown("LevelWeight01/Level01"));
        Play("swipe left", "wait 1.1", "swipe left", "wait 1.1", "swipe left", "wait 1.1", "swipe left", "wait 4.5");
        Assert.Equal("dot_on", Find<Dots>("Dots").dots[4].CurrentSpriteName);
        Assert.Contains("music: selectHardBgm", Output);
        // Without hardModeLock the hard button leaves the select scene as it is.
        Play("tap HardModeBtn", "wait 0.5");
        Assert.Equal("SelectLevel", Application.loadedLevelName);

        PlayerPrefs.SetInt("hardModeLock", 1);
        // With the lock and level 42, hard Level02 is open, Level03 is locked, and Level02 maps to
        // CurLevel 42.
        PlayerPrefs.SetInt("level", 42);
        Play("tap HardModeBtn", "wait 0.1");
        Assert.Equal("SelectLevel_hard", Application.loadedLevelName);
        Assert.True(Shown("Level02/number"));
        Assert.True(Shown("Level03/lock"));
        Play("tap Level02", "wait 1.2");
        Assert.Equal(42, MyGameManager.GetInstance().CurLevel);
        Assert.Equal("Level42", Application.loadedLevelName);
    }

    [Fact]
    public void HelpTabsSwitchThePageSetsAndSwipesPageThroughTheCards()
    {
        Play("scene Help", "wait 0.1");
        Assert.True(Shown("EnemyPages/Enemy01"));
        Assert.False(Shown("TowerPages/Turret01"));
        Assert.Equal("Jelly", Find<tk2dTextMesh>("Enemy01Name").text);
        // The enemy card's bar shows 60 / 500 = 0.12, and the tower card's bar shows 1.6 / 2 =
        // 0.8.
        Assert.Equal(60f / 500f, Host.Find("Enemy01/hpBar").GetComponent<tk2dUIProgressBar>().Value, 3);
        Play("swipe left", "wait 1.1");
        Assert.True(Shown("Enemy03"));
        Play("tap TowerBtn", "wait 0.4");
        Assert.True(Shown("TowerPages/Turret01"));
        Assert.Equal(1.6f / 2f, Host.Find("Turret01/hpBar").GetComponent<tk2dUIProgressBar>().Value, 3);
        Play("swipe left", "wait 1.1");
        Assert.True(Shown("Turret03"));
        Assert.False(Shown("EnemyPages/Enemy03"));
    }

    [Fact]
    public void AchievementsShowCompletenessExtraCoinsAndTurretBonuses()
    {
        for (int i = 1; i <= 10; i++) PlayerPrefs.SetInt("AchieveItem" + i.ToString("D2"), 1);
        PlayerPrefs.SetInt("extraCoins", 300);
        PlayerPrefs.SetFloat("extraAttack_turret01", 6f);
        Play("scene Achieve", "wait 0.1");
        // Ten achievement keys give 20% completeness.
        Assert.Equal("20%", Find<tk2dTextMesh>("completeness").text);
        Assert.Equal("300", Find<tk2dTextMesh>("extraCoins").text);
        ExtraValue_turret bar = Find<ExtraValue_turret>("ExtraValue_turret01");
        // The new attack bar exceeds the old by 6 / 30, the saved extra attack of 6.
        Assert.Equal(12f / 30f, bar.attack_old.clipTopRight.x, 3);
        Assert.Equal(18f / 30f, bar.attack_new.clipTopRight.x, 3);
    }
}
