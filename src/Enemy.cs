using UnityEngine;
using FluffyUnderware.Curvy;

/// <summary>
/// Sits on the enemy's body, a child of the root that carries the FollowSpline. It takes its
/// figures from the enemy's data file, takes hits, and on death counts the kill, drops coins and
/// removes the root.
/// </summary>
public class Enemy : MonoBehaviour {

    [HideInInspector]
    public bool isLive;
    [HideInInspector]
    public float curHp;
    [HideInInspector]
    public float maxHp;

    //只受当前目标的激光伤害
    public bool resistBullet;

    //死亡动画
    public GameObject dieAni;

    [HideInInspector]
    public FollowSpline followSpline;

    private int coin;
    private Bullet.BulletType lastHitType;
    private bool isLowSpeed;
    private float speedBeforeLow;
    private bool isLowBlood;
    private float lowBloodValue;

    // The figures are read in Awake, so the other scripts of the enemy see them in their Start.
    void Awake () {
        followSpline = transform.parent.GetComponent<FollowSpline>();

        EnemyData_Config config = EnemyDataManager.GetInstance().EnemyData(transform.parent.name.Replace("(Clone)", string.Empty), 1);
        maxHp = config.Hp;
        curHp = maxHp;
        followSpline.Speed = config.MoveSpeed;
        coin = config.Coin;
        isLive = true;
    }

    /// <summary>
    /// Puts the enemy on the level's path "Path" + pathIndex.
    /// </summary>
    public void SetPath(int pathIndex)
    {
        followSpline.Spline = GameObject.Find("Path" + pathIndex).GetComponent<CurvySpline>();
    }

    public void SetSortLayer(int order)
    {
        gameObject.GetComponent<tk2dSprite>().SortingOrder = order;
    }

    public void BeHited(float value, Bullet.BulletType type)
    {
        if (!isLive)
        {
            return;
        }

        Invincible invincible = gameObject.GetComponentInChildren<Invincible>();
        if (invincible && invincible.isInvincible)
        {
            return;
        }

        lastHitType = type;
        curHp -= value;

        if (curHp <= 0)
        {
            Die();
        }
    }

    private void Die()
    {
        isLive = false;

        GameSoundManager.GetInstance().PlayEnemyDieSound(0, GameSoundManager.EnemySoundType.Die);

        GameObject coins = Instantiate(GameUI.GetInstance().coinsObj, transform.position, Quaternion.identity) as GameObject;
        coins.GetComponent<Coins>().SetValue(coin);

        MyGameManager.GetInstance().CurLevelKillsNum++;
        SaveKillsData();

        // A mother that splits on death stays until its last child is out; SplitLittleMonster2dead
        // then removes it and counts it off.
        SplitLittleMonster2dead split = gameObject.GetComponentInChildren<SplitLittleMonster2dead>();
        if (split)
        {
            followSpline.Speed = 0;
            split.StartSplite();
            return;
        }

        Instantiate(dieAni, transform.position, Quaternion.identity);
        MyGameManager.GetInstance().CurLevelEnemyNum--;
        Destroy(transform.parent.gameObject);
    }

    /// <summary>
    /// Saves the kill totals and grants the kill achievements: 9 to 11 for all kills, 31 to 36 for
    /// the kills of each turret type, 48 for the first kill.
    /// </summary>
    private void SaveKillsData()
    {
        MyGameManager manager = MyGameManager.GetInstance();
        manager.AllKillsNum++;
        PlayerPrefs.SetInt(MyGameData.allkillsNumStr, manager.AllKillsNum);

        GrantAchieve(48, true);
        GrantAchieve(9, manager.AllKillsNum >= MyGameData.killsNumAchieve01);
        GrantAchieve(10, manager.AllKillsNum >= MyGameData.killsNumAchieve02);
        GrantAchieve(11, manager.AllKillsNum >= MyGameData.killsNumAchieve03);

        int turretKills = 0;
        switch (lastHitType)
        {
            case Bullet.BulletType.Bullet01:
                turretKills = ++manager.Turret01KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret01KillNumsStr, turretKills);
                GrantAchieve(31, turretKills >= MyGameData.turret01KillNums);
                break;
            case Bullet.BulletType.Bullet02:
                turretKills = ++manager.Turret02KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret02KillNumsStr, turretKills);
                GrantAchieve(32, turretKills >= MyGameData.turret02KillNums);
                break;
            case Bullet.BulletType.Bullet03:
                turretKills = ++manager.Turret03KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret03KillNumsStr, turretKills);
                GrantAchieve(33, turretKills >= MyGameData.turret03KillNums);
                break;
            case Bullet.BulletType.Bullet04:
                turretKills = ++manager.Turret04KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret04KillNumsStr, turretKills);
                GrantAchieve(34, turretKills >= MyGameData.turret04KillNums);
                break;
            case Bullet.BulletType.Bullet05:
                turretKills = ++manager.Turret05KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret05KillNumsStr, turretKills);
                GrantAchieve(35, turretKills >= MyGameData.turret05KillNums);
                break;
            case Bullet.BulletType.Bullet06:
                turretKills = ++manager.Turret06KillsNum;
                PlayerPrefs.SetInt(MyGameData.turret06KillNumsStr, turretKills);
                GrantAchieve(36, turretKills >= MyGameData.turret06KillNums);
                break;
        }
    }

    private void GrantAchieve(int index, bool reached)
    {
        if (reached && !PlayerPrefs.HasKey("AchieveItem" + index))
        {
            PlayerPrefs.SetInt("AchieveItem" + index, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
        }
    }

    /// <summary>
    /// Slows the enemy by percent (0.2 = 20%) for continueTime seconds. Only one slowdown applies
    /// at a time, as with Turret.ActiveLowShootSpeed.
    /// </summary>
    public void ActiveSpeedLowBuff(float percent, float continueTime)
    {
        if (!isLowSpeed && isLive)
        {
            isLowSpeed = true;
            speedBeforeLow = followSpline.Speed;
            followSpline.Speed = speedBeforeLow * (1f - percent);

            Invoke("HideSpeedLowBuff", continueTime);
        }
    }

    private void HideSpeedLowBuff()
    {
        isLowSpeed = false;
        followSpline.Speed = speedBeforeLow;
    }

    /// <summary>
    /// Corrodes the enemy: it loses hp every frequency seconds for continueTime seconds.
    /// </summary>
    public void ActiveLowBloodBuff(float hp, float continueTime, float frequency)
    {
        if (!isLowBlood && isLive)
        {
            isLowBlood = true;
            lowBloodValue = hp;

            InvokeRepeating("LowBlood", frequency, frequency);
            Invoke("HideLowBloodBuff", continueTime);
        }
    }

    private void LowBlood()
    {
        BeHited(lowBloodValue, lastHitType);
    }

    private void HideLowBloodBuff()
    {
        isLowBlood = false;
        CancelInvoke("LowBlood");
    }
}
