/*
 * Runs one turret's combat each frame. Enemies entering its circular trigger are kept in a list,
 * and the one furthest along its path becomes the target. The turret turns toward it at a limited
 * rate and starts firing only once a line cast along its facing hits that target. Stats come from
 * TurretDataManager plus bonuses saved in PlayerPrefs, and UpLevel reloads them. Laser turrets
 * (isJiGuang) fire no bullets: they stretch a tiled sprite toward the target and deal damage
 * through the line cast while the beam is on.
 */
using UnityEngine;
using System.Collections.Generic;

public class Turret : MonoBehaviour {

    /// <summary>
    /// Called from Awake, so the stats, the collider radius and the enemy list are ready before the
    /// first trigger callback or Update.
    /// </summary>
    private void InitData()
    {
        curLevel = 1;

        UpdateTurretData();

        curTargetEnemy = null;

        mTransform = gameObject.transform;

        isStartShoot = false;
        isFirstRotate2Target = false;

        pastTime = 0f;

        enemyList = new List<GameObject>();

        isFirstAim = false;
    }

    private void UpdateTurretData()
    {
        // Unity appends "(Clone)" to instantiated copies, so it is stripped to find the data file.
        // TurretData returns null for a level past the file's rows.
        TurretData_Config config = TurretDataManager.GetInstance().TurretData(gameObject.name.Replace("(Clone)", string.Empty), curLevel);

        // Saved bonuses are keyed by the two-digit id, so turretId 3 reads "extraAttack_turret03".
        attackValue = config.AttackValue + PlayerPrefs.GetFloat("extraAttack_turret" + turretId.ToString("D2"), 0f);
        // shootSpeed is the number of seconds between shots, so the saved fraction shortens it:
        // 1.0 s with a saved 0.2 becomes 0.8 s. This key is shared by all turrets.
        shootSpeed = config.ShootSpeed * (1f - PlayerPrefs.GetFloat("extraShootSpeed_turret"));
        attackScope = config.AttackScope;
        bulletSpeed = config.BulletSpeed;

        // Setting the trigger radius to the attack range makes the trigger callbacks add and drop
        // enemies at the edge of that range.
        gameObject.GetComponent<CircleCollider2D>().radius = config.AttackScope;
    }
	
    // Use this for initialization
    void Awake()
    {
        InitData();
    }

    void Start() { 
    
    }
	
	// Update is called once per frame
	void Update () {
        if (!GameUI.GetInstance().isPause && !GameUI.GetInstance().isLose)
        {
            //清理调死亡的enemy
            int count = enemyList.Count;
            // Dead or destroyed enemies are gathered into temps first and removed afterwards,
            // since removing them inside the loop would shift indexes under the fixed count.
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    if (enemyList[i] == null || !enemyList[i].GetComponent<Enemy>().isLive)
                    {
                        temps.Add(enemyList[i]);
                    }
                }

                int tempCount = temps.Count;
                if (tempCount > 0)
                {
                    for (int i = 0; i < tempCount; i++)
                    {
                        enemyList.Remove(temps[i]);
                    }

                    temps.Clear();
                }
            }



            // Order matters here. The target is picked first, RotateTo may then lock on and fire
            // at once, and Shoot handles the repeating interval.
            FindTargetEnemy();
            RotateTo();

            Shoot();

            //固定底座
            pedestal.rotation = Quaternion.Euler(Vector3.zero);

            //固定炮台
            if (isShanDian)
            {
                // Like the pedestal line above, an isShanDian cannon is forced back to world-zero
                // rotation each frame, so it does not turn with the turret body.
                cannon.rotation = Quaternion.Euler(Vector3.zero);
            }

            if (isJiGuang)
            {
                if (curTargetEnemy && isStartShoot)
                {
                    if (isShowJiGuang)
                    {
                        if (curTargetEnemy.GetComponent<Enemy>().resistBullet)
                        {
                            float sizeX = Vector2.Distance(curTargetEnemy.transform.position, tts.transform.position);

                            // For a resistBullet target the beam length is the distance × 100, so
                            // 2 units gives 200. Other targets get 50 times that, which is 10000
                            // for the same distance.
                            tts.dimensions = new Vector2(tts.dimensions.x, sizeX * 100f);
                        }
                        else
                        {
                            float sizeX = Vector2.Distance(curTargetEnemy.transform.position, tts.transform.position) * 50f;

                            tts.dimensions = new Vector2(tts.dimensions.x, sizeX * 100f);
                        }

                    }
                    else {
                        tts.dimensions = new Vector2(tts.dimensions.x, 0f);
                    }
                    
                }
                else
                {
                    tts.dimensions = new Vector2(tts.dimensions.x, 0f);
                }
            }
        }
	}

    void LateUpdate() { 
    
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            if (!enemyList.Contains(other.gameObject))
            {
                enemyList.Add(other.gameObject);
            }
        }
    }

    void OnTriggerStay2D(Collider2D other)
    {
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            if (enemyList.Contains(other.gameObject))
            {
                enemyList.Remove(other.gameObject);
            }

            // Losing the current target also drops the lock, so the next target must be aimed at
            // again before the turret fires.
            if (curTargetEnemy == other.gameObject)
            {
                curTargetEnemy = null;
                isStartShoot = false;
            }
        }
    }

    private void FindTargetEnemy()
    {
        if (enemyList != null)
        {
            int curCount = enemyList.Count;

            if (curCount > 0)
            {
                // The enemy with the highest rounded followSpline.Position wins, and ties keep the
                // earlier list entry because the comparison is strict. For example, positions 4.6,
                // 5.2 and 7.9 round to 5, 5 and 8, so the third enemy is chosen.
                GameObject furthestEnemy = enemyList[0];

                if (curCount > 1)
                {
                    float furthestSpValue = Mathf.Round(furthestEnemy.GetComponent<Enemy>().followSpline.Position);

                    for (int m = 1; m < curCount; m++)
                    {
                        float spValue = Mathf.Round(enemyList[m].GetComponent<Enemy>().followSpline.Position);
                        if (spValue > furthestSpValue)
                        {
                            furthestEnemy = enemyList[m];
                            furthestSpValue = spValue;
                        }
                    }
                }

                // Switching targets clears the lock, so firing waits until RotateTo's line cast
                // hits the new target.
                if (curTargetEnemy != furthestEnemy)
                {
                    curTargetEnemy = furthestEnemy;
                    isStartShoot = false;
                }
            }
            else
            {
                curTargetEnemy = null;
            }
        }
    }

    public void UpLevel()
    {
        // The new level must exist as a row in this turret's data file, because UpdateTurretData
        // reads its config.
        curLevel++;

        UpdateTurretData();

        UpdateCannonSp();
    }

    private void UpdateCannonSp()
    {
        // Levels 3 and 5 change the sprites and shrink the cannon to 0.8, while levels 2, 4 and 6
        // set scale 1. Sprite names use the two-digit id, so turretId 2 at level 3 becomes
        // "turret02_2". Level 1 and levels above 6 change nothing.
        if (curLevel == 2)
        {
            cannon.localScale = Vector3.one;
        }
        else if (curLevel == 3)
        {
            cannon.localScale = Vector3.one * 0.8f;

            cannon.gameObject.GetComponent<tk2dSprite>().SetSprite("turret" + (turretId.ToString("D2")) + "_2");
            pedestal.gameObject.GetComponent<tk2dSprite>().SetSprite("pedestal02");
        }
        else if (curLevel == 4)
        {
            cannon.localScale = Vector3.one;
        }
        else if (curLevel == 5)
        {
            cannon.localScale = Vector3.one * 0.8f;

            cannon.gameObject.GetComponent<tk2dSprite>().SetSprite("turret" + (turretId.ToString("D2")) + "_3");
            pedestal.gameObject.GetComponent<tk2dSprite>().SetSprite("pedestal03");
        }
        else if (curLevel == 6)
        {
            cannon.localScale = Vector3.one;
        }
    }

    private void Shoot()
    {
        // pastTime grows even before a lock, so a turret that has waited longer than the interval
        // fires as soon as RotateTo locks on.
        pastTime += Time.deltaTime;

        if (!isStartShoot)
        {
            return;
        }

        // lowSpeedPercent stretches the interval, so 0.8 s with a value of 0.5 becomes 1.2 s.
        if (pastTime >= shootSpeed * (1f + lowSpeedPercent))
        {
            pastTime = 0f;

            if (isJiGuang)
            {
                GameSoundManager.GetInstance().PlayTurretShootSound(turretId);
                isShowJiGuang = true;

                // The laser shows for jiGuangContinueTime. HideJiGuang then resets pastTime, so
                // the next interval counts from the end of the beam.
                Invoke("HideJiGuang", jiGuangContinueTime);
                return;
            }

            CreateBullet();
        }
    }

    private void RotateTo()
    {
        if (curTargetEnemy == null)
        {
            return;
        }

        //第一次旋转过去


        Quaternion curQuaternion = mTransform.rotation;

        // Setting up is only a way to compute the full-turn rotation. RotateTowards then starts
        // again from the saved rotation and turns at most rotateSpeed degrees per second: 200 ×
        // 0.016 s gives 3.2 degrees in one frame. The aim point is the parent's position plus the
        // target's localPosition, so the target needs a parent.
        mTransform.up = (curTargetEnemy.transform.parent.position + curTargetEnemy.transform.localPosition - mTransform.position).normalized;

        Quaternion toQuaternion = mTransform.rotation;

        mTransform.rotation = Quaternion.RotateTowards(curQuaternion, toQuaternion, Time.deltaTime * rotateSpeed);

        //射线材料到敌人
        Debug.DrawRay(mTransform.position, mTransform.up * 8f, Color.red);

        // Returns every collider on the Enemy layer within 100 units along the facing, not just
        // the first one.
        RaycastHit2D[] hitArr = Physics2D.LinecastAll(mTransform.position, mTransform.position + mTransform.up * 100f, 1 << LayerMask.NameToLayer("Enemy"));

        int hitCount = hitArr.Length;

        if (hitCount > 0)
        {
            for (int i = 0; i < hitCount; i++)
            {
                Collider2D hitEnemy = hitArr[i].collider;

                // Locking needs the cast to pass through the current target. A target with an
                // Invincible component in its children locks only while isInvincible is false, and
                // Shoot then runs at once.
                if (!isStartShoot)
                {
                    if (hitEnemy && hitEnemy.gameObject == curTargetEnemy)
                    {
                        if (hitEnemy.gameObject.GetComponentInChildren<Invincible>())
                        {
                            if (!hitEnemy.gameObject.GetComponentInChildren<Invincible>().isInvincible)
                            {
                                isStartShoot = true;
                                Shoot();
                            }
                        }
                        else
                        {
                            isStartShoot = true;
                            Shoot();
                        }
                    }
                }
            }

            // While the beam shows, damage lands once per frame for each qualifying hit, so a 0.1
            // s beam at 60 fps hits about six times. A resistBullet target is the only one
            // damaged; otherwise every enemy on the line is hit.
            if (isShowJiGuang)
            {
                for (int i = 0; i < hitCount; i++)
                {
                    if (curTargetEnemy.GetComponent<Enemy>().resistBullet)
                    {
                        Collider2D hitEnemy = hitArr[i].collider;
                        if (hitEnemy.gameObject == curTargetEnemy)
                        {
                            hitEnemy.gameObject.GetComponent<Enemy>().BeHited(attackValue, Bullet.BulletType.Bullet04);
                        }
                    }
                    else {
                        Collider2D hitEnemy = hitArr[i].collider;
                        if (hitEnemy)
                        {
                            hitEnemy.gameObject.GetComponent<Enemy>().BeHited(attackValue, Bullet.BulletType.Bullet04);
                        }
                    }

                }

            }
        }
    }

    void HideJiGuang() { 
        isShowJiGuang = false;

        pastTime = 0f;
    }

    private void CreateBullet()
    {
        if (curTargetEnemy)
        {
            GameSoundManager.GetInstance().PlayTurretShootSound(turretId);

            pastTime = 0f;

            // Muzzles are picked by level and muzzle count. With 6 muzzles, levels 1–2 use 0 and
            // 1, levels 3–4 use 2 and 3, and levels 5–6 use 4 and 5. With 3 muzzles, those level
            // pairs use muzzle 0, 1 or 2. Any other count fires only muzzle 0 at levels 1–2 and
            // nothing at higher levels.
            int muzzleCount = shootTransforms.Length;
            List<int> indexList = new List<int>();
            if (curLevel == 1 || curLevel == 2)
            {
                indexList.Add(0);

                if (muzzleCount == 6)
                {
                    indexList.Add(1);
                }
            }
            else if (curLevel == 3 || curLevel == 4)
            {
                if (muzzleCount == 3)
                {
                    indexList.Add(1);
                }
                else if (muzzleCount == 6)
                {
                    indexList.Add(2);
                    indexList.Add(3);
                }
            }
            else if (curLevel == 5 || curLevel == 6)
            {
                if (muzzleCount == 3)
                {
                    indexList.Add(2);
                }
                else if (muzzleCount == 6)
                {
                    indexList.Add(4);
                    indexList.Add(5);
                }
            }

            int count = indexList.Count;
            for (int i = 0; i < count; i++)
            {
                // Each bullet copies the turret's facing, target, speed and attack as they are at
                // firing time. UpLevel2Bullet then receives the id and level.
                GameObject bulletObj = Instantiate(bullet, shootTransforms[indexList[i]].position, mTransform.localRotation) as GameObject;
                Bullet mBullet = bulletObj.GetComponent<Bullet>();
                mBullet.CurUp = mTransform.up;
                mBullet.targetTransform = curTargetEnemy.transform;
                mBullet.speed = bulletSpeed;
                mBullet.attackValue = attackValue;
                mBullet.UpLevel2Bullet(turretId, curLevel);
            }

            if (turretId == 3)
            {
                gameObject.GetComponent<ShootAction>().Pulse();
            }
            else
            {
                gameObject.GetComponent<ShootAction>().Recoil();
            }
        }
    }

    private void HideLowShootSpeed()
    {
        isLowSpeed = false;

        lowSpeedPercent = 0f;
    }

    public void ActiveLowShootSpeed(float continueTime, float lowSpeedPercent)
    {
        // While a slow is active, further calls are ignored: they neither stack nor extend it, and
        // the first call's percent and timer stand.
        if (!isLowSpeed)
        {
            isLowSpeed = true;

            Invoke("HideLowShootSpeed", continueTime);

            this.lowSpeedPercent = lowSpeedPercent;
        }
    }

    private Transform mTransform;
    private bool isStartShoot;

    private bool isFirstRotate2Target;

    private float pastTime;

    [Header("底座")]
    public Transform pedestal;
    public Transform cannon;

    public bool isShanDian;

    private bool isFirstAim;

    public tk2dTiledSprite tts;

    public bool isJiGuang;

    private bool isShowJiGuang;

    private float jiGuangContinueTime = 0.1f;

    private float lowSpeedPercent;

    [Header("第一次转到目标点的转速")]
    public float rotateSpeed = 200f;

    private bool isLowSpeed;

    public int turretId = 1;

    [HideInInspector]
    public int curLevel;
    /// <summary>
    /// Public, but overwritten from the data file in Awake and on every UpLevel.
    /// </summary>
    public float shootSpeed;

    private float attackValue;
    private float attackScope;
    private float bulletSpeed;

    //子弹对象
    public GameObject bullet;
    //射击位置的集合，根据等级不同添加不同的数据
    public Transform[] shootTransforms;

    /// <summary>
    /// Chosen by FindTargetEnemy each frame and cleared when the enemy leaves the trigger. Aiming,
    /// beam length and bullets all use it.
    /// </summary>
    private GameObject curTargetEnemy;

    private List<GameObject> enemyList;

    private List<GameObject> temps = new List<GameObject>();
}
