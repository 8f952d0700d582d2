/*
 * Checks the win screen's star animation and rate prompt, the per-level lookup in the turret
 * table, and the time an enemy takes to walk its spline path. Each test drives the game through
 * the GameTest helpers EnterLevel, Play and Only, then asserts on live objects and saved
 * PlayerPrefs.
 */
using FluffyUnderware.Curvy;
using UnityEngine;
using Xunit;

public class PluginTests : GameTest
{
    [Fact]
    public void WinStarsPopInTurnAndTheRatePromptFollowsOnLevel5WhilePaused()
    {
        EnterLevel(5);
        // With HP set to 15, the win is expected to save three stars for level 5, as the last
        // assert checks.
        MyGameManager.GetInstance().CurPlayerHP = 15;
        GameUI.GetInstance().SendMessage("ShowGameWin");
        // The win screen pauses the game, so the waits below can only advance the stars if the
        // animation does not depend on timeScale.
        Assert.Equal(0, Time.timeScale);
        UI_GameWin win = Only<UI_GameWin>();
        // At 1.6 s the first star has started growing from zero and the second has not. By 2.2 s
        // the first star is at full size.
        Play("wait 1.6");
        Assert.True(win.stars[0].transform.localScale.x > 0);
        Assert.Equal(Vector3.zero, win.stars[1].transform.localScale);
        Play("wait 0.6");
        Assert.Equal(Vector3.one, win.stars[0].transform.localScale);
        // The rate prompt must not appear until the third star has reached full size, at about
        // 2.45 s.
        Assert.Null(Only<Rate>());
        Play("wait 0.25");
        Assert.Equal(Vector3.one, win.stars[2].transform.localScale);
        Assert.NotNull(Only<Rate>());
        Assert.Equal(3, PlayerPrefs.GetInt("curLevelStars5"));
    }

    [Fact]
    public void TurretTableIsReadRowByLevel()
    {
        TurretData_Config level3 = TurretDataManager.GetInstance().TurretData("Turret01", 3);
        Assert.Equal(3, level3.Level);
        Assert.Equal(26f, level3.AttackValue);
        Assert.Equal(120, level3.CostValue);
        // A level beyond the table's rows yields null, not an exception.
        Assert.Null(TurretDataManager.GetInstance().TurretData("Turret01", 7));

        System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
        // ShootSpeed is read under German culture, where the comma is the decimal separator, to
        // show that 0.7 parses regardless of the current culture. The finally block restores the
        // culture so later tests are unaffected.
        System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
        try { Assert.Equal(0.7f, TurretDataManager.GetInstance().TurretData("Turret01", 3).ShootSpeed); }
        finally { System.Globalization.CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void AnEnemyWalksItsPathInLengthOverSpeedSeconds()
    {
        EnterLevel(4);
        Enemy enemy = SpawnEnemy(1, 0, 0);
        enemy.SetPath(1);
        CurvySpline path = GameObject.Find("Path1").GetComponent<CurvySpline>();
        // The expected walk time is path length divided by speed. The enemy must still be on the
        // path half a second before that and gone 0.1 s after it.
        float seconds = path.Length / enemy.followSpline.Speed;
        // InvariantCulture keeps the dot in the wait string under any current culture.
        Play("wait " + (seconds - 0.5f).ToString(System.Globalization.CultureInfo.InvariantCulture));
        Assert.NotEqual(Vector3.zero, enemy.transform.parent.position);
        Assert.True(enemy.followSpline.Position < path.Length);
        Play("wait 0.6");
        Assert.False(enemy, "the house took the enemy at the end of its path");
        // The enemy reaching the house is expected to leave the player at 14 HP.
        Assert.Equal(14, MyGameManager.GetInstance().CurPlayerHP);
    }
}
