/*
 * A simpler turret built on TurretBase. The first enemy to enter its trigger becomes the target,
 * and the body turns toward it at a limited rate. Once an 8-unit line cast hits that target, it
 * fires from every muzzle on a fixed interval. Only ShootSpeed comes from the "Turret01" data
 * file.
 */
using UnityEngine;

public class Turret01 : TurretBase
{

    private Transform mTransform;
    private bool isStartShoot;

    private bool isStartRotate;

    private float pastTime;

    [Header("底座")]
    public Transform pedestal;

    [Header("第一次转到目标点的速度")]
    public float rotateSpeed = 200f;

    public GameObject bullet;
    public Transform[] shootTransforms;

    private System.Collections.Generic.List<GameObject> enemyList = new System.Collections.Generic.List<GameObject>();
    #region Override Methods
    //初始化数据
    void Awake()
    {
        CurTargetObj = null;
        mTransform = gameObject.transform;

        InitData();
    }



    // Use this for initialization
    void Start()
    {

    }

    private void InitData()
    {
        CurLevel = 1;

        TurretData_Config config = TurretDataManager.GetInstance().TurretData("Turret01", 1);

        ShootSpeed = config.ShootSpeed;
    }

    //升级
    public override void UpLevel()
    {
        // CurLevel must not pass the file's row count, or TurretData returns null here.
        CurLevel++;
        TurretData_Config config = TurretDataManager.GetInstance().TurretData("Turret01", CurLevel);
        ShootSpeed = config.ShootSpeed;
    }

    public override void RotateTo()
    {
        if (CurTargetObj == null || !isStartRotate)
        {
            return;
        }

        // Publishes the target's position on MyGameManager on each frame the turret aims.
        MyGameManager.GetInstance().CurTargetPosition = CurTargetObj.transform.position;

        //第一次旋转过去


        Quaternion curQuaternion = mTransform.rotation;

        mTransform.up = (CurTargetObj.transform.position - mTransform.position).normalized;

        Quaternion toQuaternion = mTransform.rotation;

        mTransform.rotation = Quaternion.RotateTowards(curQuaternion, toQuaternion, Time.deltaTime * rotateSpeed);

        //射线材料到敌人
        Debug.DrawRay(mTransform.position, mTransform.up * 8f, Color.red);

        // Only the first Enemy-layer collider on the line is checked, so another enemy in front of
        // the target prevents locking.
        Collider2D hitEnemy = Physics2D.Linecast(mTransform.position, mTransform.position + mTransform.up * 8f, 1 << LayerMask.NameToLayer("Enemy")).collider;

        if (!isStartShoot)
        {
            if (hitEnemy && hitEnemy.gameObject == CurTargetObj)
            {
                isStartShoot = true;

                CreateBullet();
            }
        }
    }

    //射击
    public override void Shoot()
    {
        if (!isStartShoot)
        {
            return;
        }

        // Unlike Turret, time counts only while locked. The first shot therefore comes from
        // RotateTo and the next one ShootSpeed seconds later.
        pastTime += Time.deltaTime;

        if (pastTime >= ShootSpeed)
        {
            pastTime = 0f;

            CreateBullet();
        }
    }

    //更新
    public override void Update()
    {
        RotateTo();

        Shoot();

        pedestal.rotation = Quaternion.Euler(Vector3.zero);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            if (CurTargetObj == null)
            {
                CurTargetObj = other.gameObject;
            }

            // This class only ever sets isStartRotate and never clears it, so aiming continues
            // whenever a target exists.
            isStartRotate = true;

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
            // Any enemy leaving resets the lock and retargets to the oldest remaining entry. For
            // example, with A targeted and B leaving, A must be locked again.
            CurTargetObj = null;

            enemyList.Remove(other.gameObject);

            isStartShoot = false;

            if (enemyList.Count > 0)
            {
                CurTargetObj = enemyList[0];
            }
        }
    }

    #endregion

    #region Other Methods
    private void CreateBullet()
    {
        int count = shootTransforms.Length;
        for (int i = 0; i < count; i++)
        {
            // Bullets spawn with identity rotation and receive the facing and the target; speed
            // and attack are not set here.
            GameObject bulletObj = Instantiate(bullet, shootTransforms[i].position, Quaternion.identity) as GameObject;
            bulletObj.GetComponent<Bullet>().CurUp = mTransform.up;
            bulletObj.GetComponent<Bullet>().targetTransform = CurTargetObj.transform;
        }
        
        gameObject.GetComponent<ShootAction>().Recoil();
    }

    #endregion
}
