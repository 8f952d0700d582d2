/*
 * Checks three kinds of saved progress: the play-time counter kept in PlayerPrefs and the
 * achievement it unlocks, whether SelectLevel shows the HouseAd object depending on the saved
 * level, and which star achievements a level-40 win unlocks from the stars saved for each level.
 */
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
    [Fact]
    public void TheTimerCountsPlayTimeUpToItsAchievement()
    {
        // The counter starts two short of its target. About one second of play brings it to one
        // short with the achievement still locked, and one more second unlocks AchieveItem50.
        PlayerPrefs.SetInt(MyGameData.playGameConsumeTime, MyGameData.playGameAllConsumeTime - 2);
        Play("scene GameLogo", "scene Conver", "wait 1.05");
        Assert.Equal(MyGameData.playGameAllConsumeTime - 1, PlayerPrefs.GetInt(MyGameData.playGameConsumeTime));
        Assert.False(PlayerPrefs.HasKey("AchieveItem50"));
        Play("wait 1");
        Assert.True(PlayerPrefs.HasKey("AchieveItem50"));
    }

    [Fact]
    public void TheHouseAdGoesWhileTheSavedLevelIs2OrBelow()
    {
        PlayerPrefs.SetInt("level", 2);
        // The short wait gives the scene's start code a frame to create or skip the tagged object.
        Play("scene SelectLevel", "wait 0.1");
        Assert.Null(GameObject.FindGameObjectWithTag("HouseAd"));
        PlayerPrefs.SetInt("level", 3);
        Play("scene SelectLevel", "wait 0.1");
        Assert.NotNull(GameObject.FindGameObjectWithTag("HouseAd"));
    }

    [Fact]
    public void StarAchievementsCountTheSavedStarsOfEveryLevel()
    {
        // Levels 1 to 39 get three stars each, 117 in all, before level 40's own win is saved.
        for (int i = 1; i < 40; i++) PlayerPrefs.SetInt("curLevelStars" + i, 3);
        EnterLevel(40);
        MyGameManager.GetInstance().CurPlayerHP = 15;
        GameUI.GetInstance().SendMessage("ShowGameWin");
        Play("wait 0.1");
        Assert.True(PlayerPrefs.HasKey("AchieveItem12"));
        Assert.False(PlayerPrefs.HasKey("AchieveItem13"));
        Assert.True(PlayerPrefs.HasKey("AchieveItem14"));
        Assert.True(PlayerPrefs.HasKey("AchieveItem15"));
        Assert.False(PlayerPrefs.HasKey("AchieveItem16"));
    }
}
