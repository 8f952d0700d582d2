/*
 * Checks combat and reward rules by spawning enemies in level scenes and calling their hit and
 * buff methods directly. The rules covered are a double kill counting once, achievement
 * thresholds, shield invincibility, slime slowing, corrosion ticks, homing shells and the daily
 * bonus. Shell builds a bullet from a turret's prefab so a test can fire it at a chosen enemy
 * without building a turret.
 */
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
        // The second lethal hit lands on an enemy that is already dead. The asserts expect every
        // counter, the coin reward and the death sound to change only once.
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
        // Splitting on the marker gives one more piece than there are occurrences, so this counts
        // the death sounds logged.
        Assert.Equal(1, Output.Split("enemyDieSound").Length - 1);

        // With sound off, a further kill must add no new sound line.
        m.IsSoundOn = false;
        SpawnEnemy(1, 0, 0).BeHited(1000, Bullet.BulletType.Bullet03);
        Assert.Equal(1, Output.Split("enemyDieSound").Length - 1);
    }

    [Fact]
    public void KillAndCoinAchievementsArriveAtTheirThresholds()
    {
        // Each counter starts just below its threshold, and each kill is expected to give 10
        // coins. The first kill therefore crosses only the turret 5 count, and coins go from 15
        // short to 5 short. The second kill crosses the overall kill count and brings coins to 5
        // over.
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
    public void AShieldEnemyTakesNoHitWhileItsShieldIsUpAndTurretsFireWhenItDrops()
    {
        PlayerPrefs.SetInt("IsTutorial", 1);
        EnterLevel(12);
        // Builds a Turret01 at building point 1, so a turret is in place to fire once the shield
        // drops.
        Play("tap BuildingPoint1Btn", "wait 0.6", "tap Turret01Btn", "wait 0.6");
        Enemy shield = SpawnEnemy(5, -4, 2.5f);
        Invincible invincible = shield.GetComponentInChildren<Invincible>();
        Play("wait 3.1");
        Assert.True(invincible.isInvincible);
        shield.BeHited(1000, Bullet.BulletType.Bullet01);
        // A 1000-damage hit during invincibility leaves hp at max.
        Assert.Equal(shield.maxHp, shield.curHp);

        // The enemy is moved beside the turret. The shield stays up for another 0.6 s with no
        // bullet fired, and by 1.4 s the shield is down and turret fire has lowered hp.
        shield.transform.parent.position = new Vector3(0.5f, -0.5f, 0);
        Play("wait 0.6");
        Assert.True(invincible.isInvincible);
        Assert.Null(Only<Bullet>());
        Play("wait 0.8");
        Assert.False(invincible.isInvincible);
        Assert.True(shield.curHp < shield.maxHp);
        shield.BeHited(shield.maxHp, Bullet.BulletType.Bullet01);
        Play("wait 0.1");
        Assert.False(shield);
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
        // The neighbour, 0.8 away, is also caught by the shell's area and slowed.
        Assert.True(beside.followSpline.Speed < 0.55f);
        // A weaker 0.9 slow applied while the 0.8 slow is active leaves the speed unchanged. Its 5
        // s duration also does not delay recovery, since the original speed is back 2 s later.
        hit.ActiveSpeedLowBuff(0.9f, 5f);
        Assert.Equal(speed * 0.8f, hit.followSpline.Speed, 3);
        Play("wait 2");
        Assert.Equal(speed, hit.followSpline.Speed, 3);
    }

    /// <summary>
    /// Takes the bullet prefab from entry turretId - 1 of TurretBtns.turretsObj, so turret ids are
    /// 1-based. It calls UpLevel2Bullet with the id and 1, then fixes attack at 5 and speed at 3 so
    /// damage asserts can subtract exactly 5.
    /// </summary>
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
        // The expected loss of 40 matches 10 hp per tick with a tick every 0.5 s over 2 s, which
        // is four ticks. The 3 s wait leaves a second after the buff ends to show no further loss.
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
        // After hitting first at (0, 2), the shell turns to near, about 0.63 away, before far,
        // about 0.95 away. Each enemy takes exactly 5 damage, and first is never hit again.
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
        // Saved level and current level are both 4 before Loading, so the bonus panel appears and
        // pauses the game. Taking the bonus adds 100 to the level's 280 starting coins and resumes
        // time.
        PlayerPrefs.SetInt("level", 4);
        Play("scene Conver");
        MyGameManager.GetInstance().CurLevel = 4;
        Play("scene Loading", "wait 1.1");
        Assert.Equal(0, Time.timeScale);
        Play("tap GetBonusBtn");
        Assert.Equal(280 + 100, MyGameManager.GetInstance().CurCoins);
        Assert.Equal(1, Time.timeScale);
        Assert.True(DailyBonusCtrl.IsGot());
        // Restarting within the same day shows no bonus panel, and coins go back to 280 with no
        // second bonus.
        Play("tap PauseBtn", "tap RestartBtn", "wait 1.2");
        Assert.Null(Only<DailyBonusCtrl>());
        Assert.Equal(280, MyGameManager.GetInstance().CurCoins);
    }
}
