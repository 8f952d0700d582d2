using UnityEngine;

/// <summary>
/// A turret's shell. It flies towards its target while that lives, else straight on, and hurts the
/// first enemy it reaches. A shell with an ExplodeRange child hands on to it.
/// </summary>
public class Bullet : MonoBehaviour {

    public enum BulletType {
        Bullet01,
        Bullet02,
        Bullet03,
        Bullet04,
        Bullet05,
        Bullet06,
    }

    [HideInInspector]
    public Vector3 CurUp;
    [HideInInspector]
    public Transform targetTransform;
    [HideInInspector]
    public float speed;
    [HideInInspector]
    public float attackValue;

    private BulletType type;

    /// <summary>
    /// The type follows the turret; the look changes at levels 3 and 5, as the turret's does.
    /// </summary>
    public void UpLevel2Bullet(int turretId, int level)
    {
        type = (BulletType)(turretId - 1);

        gameObject.GetComponent<tk2dSprite>().SetSprite("bullet" + turretId.ToString("D2") + "_" + ((level + 1) / 2));
    }

    void Update () {
        if (targetTransform)
        {
            CurUp = (targetTransform.position - transform.position).normalized;
        }

        transform.position += CurUp * speed * Time.deltaTime;

        Vector3 p = transform.position;
        if (Mathf.Abs(p.x) > 6f || Mathf.Abs(p.y) > 4f)
        {
            Destroy(gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag != "Enemy")
        {
            return;
        }

        Enemy enemy = other.gameObject.GetComponent<Enemy>();
        ExplodeRange range = gameObject.GetComponentInChildren<ExplodeRange>();
        if (!enemy || !enemy.isLive || (range && range.enemyList2Hited.Contains(other.gameObject)))
        {
            return;
        }

        enemy.BeHited(attackValue, type);

        if (!range)
        {
            Destroy(gameObject);
        }
        else if (type == BulletType.Bullet02)
        {
            //粘液减速
            range.FindTargetsToSlow();
        }
        else if (type == BulletType.Bullet05)
        {
            //腐蚀
            range.FindTargetsToCorrode();
        }
        else
        {
            //跟踪下一个
            range.enemyList2Hited.Add(other.gameObject);
            range.enemyList.Remove(other.gameObject);
            targetTransform = null;
            range.FindNextTarget();
        }
    }
}
