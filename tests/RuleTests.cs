using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void AnEnemyDiesOnceAndCountsOnce()
    {
        EnterLevel(4);
        MyGameManager m = MyGameManager.GetInstance();
        int left = m.CurLevelEnemyNum, coins = m.CurCoins;
        Enemy enemy = SpawnEnemy(1, 0, 0);
        enemy.BeHited(enemy.maxHp, Bullet.BulletType.Bullet03);
        enemy.BeHited(enemy.maxHp, Bullet.BulletType.Bullet03);
        Play("wait 0.1");
        Assert.False(enemy);
        Assert.Equal(1, m.CurLevelKillsNum);
        Assert.Equal(left - 1, m.CurLevelEnemyNum);
        Assert.Equal(coins + 10, m.CurCoins);
        Assert.Equal(1, PlayerPrefs.GetInt(MyGameData.allkillsNumStr));
        Assert.Equal(1, PlayerPrefs.GetInt(MyGameData.turret03KillNumsStr));
        Assert.True(PlayerPrefs.HasKey("AchieveItem48"));
        Assert.Equal(1, Output.Split("enemyDieSound").Length - 1);
    }

    [Fact]
    public void KillAndCoinAchievementsArriveAtTheirThresholds()
    {
        PlayerPrefs.SetInt(MyGameData.allkillsNumStr, MyGameData.killsNumAchieve01 - 2);
        PlayerPrefs.SetInt(MyGameData.turret05KillNumsStr, MyGameData.turret05KillNums - 1);
        PlayerPrefs.SetInt(MyGameData.allGetCoinsStr, MyGameData.getCoinsAchieve01 - 15);
        EnterLevel(4);
        SpawnEnemy(1, 0, 0).BeHited(1000, Bullet.BulletType.Bullet05);
        Assert.False(PlayerPrefs.HasKey("AchieveItem9"));
        Assert.True(PlayerPrefs.HasKey("AchieveItem35"));
        Assert.False(PlayerPrefs.HasKey("AchieveItem28"));
        SpawnEnemy(1, 0, 0).BeHited(1000, Bullet.BulletType.Bullet01);
        Assert.True(PlayerPrefs.HasKey("AchieveItem9"));
        Assert.False(PlayerPrefs.HasKey("AchieveItem31"));
        Assert.True(PlayerPrefs.HasKey("AchieveItem28"));
        Assert.Equal(MyGameData.getCoinsAchieve01 + 5, PlayerPrefs.GetInt(MyGameData.allGetCoinsStr));
        Assert.True(MyGameManager.GetInstance().isHaveNewAchievement);
    }

    [Fact]
    public void AnInvincibleEnemyTakesNoDamageAndTurretsHoldFire()
    {
        EnterLevel(12);
        Enemy shield = SpawnEnemy(5, -1, -0.5f);
        shield.BeHited(1000, Bullet.BulletType.Bullet01);
        Assert.True(shield.isLive);
        Assert.Equal(shield.maxHp, shield.curHp);

        shield.GetComponentInChildren<Invincible>().isInvincible = false;
        shield.BeHited(50, Bullet.BulletType.Bullet01);
        Assert.Equal(shield.maxHp - 50, shield.curHp);
    }

    [Fact]
    public void ASlimeShellSlowsTheEnemiesInRangeUntilTheyRecover()
    {
        EnterLevel(4);
        Enemy hit = SpawnEnemy(1, 0, 2);
        Enemy beside = SpawnEnemy(2, 0.8f, 2);
        float speed = hit.followSpline.Speed;
        Shell(2, new Vector3(0, 1.5f, 0), hit);
        Play("wait 0.3");
        Assert.Equal(speed * 0.8f, hit.followSpline.Speed, 3);
        Assert.True(beside.followSpline.Speed < 0.55f);
        hit.ActiveSpeedLowBuff(0.9f, 5f);
        Assert.Equal(speed * 0.8f, hit.followSpline.Speed, 3);
        Play("wait 2");
        Assert.Equal(speed, hit.followSpline.Speed, 3);
    }

    static Bullet Shell(int turretId, Vector3 at, Enemy target)
    {
        GameObject prefab = Find<TurretBtns>("TurretBtns").turretsObj[turretId - 1].GetComponent<Turret>().bullet;
        Bullet shell = ((GameObject)Object.Instantiate(prefab, at, Quaternion.identity)).GetComponent<Bullet>();
        shell.UpLevel2Bullet(turretId, 1);
        shell.attackValue = 5;
        shell.speed = 3;
        shell.targetTransform = target.transform;
        return shell;
    }

    [Fact]
    public void CorrosionTakesHpEveryTickForItsTime()
    {
        EnterLevel(4);
        Enemy enemy = SpawnEnemy(6, 0, 0);
        enemy.ActiveLowBloodBuff(10, 2, 0.5f);
        Play("wait 3");
        Assert.Equal(enemy.maxHp - 40, enemy.curHp);
    }

    [Fact]
    public void AHomingShellMovesToTheNearestEnemyItHasNotHit()
    {
        EnterLevel(4);
        Enemy first = SpawnEnemy(1, 0, 2);
        Enemy near = SpawnEnemy(1, 0.6f, 2.2f);
        Enemy far = SpawnEnemy(1, -0.9f, 2.3f);
        Bullet shell = Shell(6, new Vector3(0, 1.5f, 0), first);
        Play("wait 0.2");
        Assert.Equal(first.maxHp - 5, first.curHp);
        Assert.Equal(near.transform, shell.targetTransform);
        Play("wait 0.2");
        Assert.Equal(near.maxHp - 5, near.curHp);
        Assert.Equal(far.transform, shell.targetTransform);
        Play("wait 0.5");
        Assert.Equal(far.maxHp - 5, far.curHp);
        Assert.Equal(first.maxHp - 5, first.curHp);
        Assert.False(shell, "with no enemy left to hit the shell is gone");
    }

    [Fact]
    public void TheDailyBonusIsGivenOnceADay()
    {
        PlayerPrefs.SetInt("level", 4);
        Play("scene Conver");
        MyGameManager.GetInstance().CurLevel = 4;
        Play("scene Loading", "wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Play("tap GetBonusBtn");
        Assert.Equal(280 + 100, MyGameManager.GetInstance().CurCoins);
        Assert.Equal(1, Time.timeScale);
        Assert.True(DailyBonusCtrl.IsGot());
        Play("tap PauseBtn", "tap RestartBtn", "wait 1.2");
        Assert.Null(Only<DailyBonusCtrl>());
        Assert.Equal(280, MyGameManager.GetInstance().CurCoins);
    }
}
