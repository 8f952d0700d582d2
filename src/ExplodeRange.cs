/*
 * Tracks Enemy-tagged colliders inside a trigger on a child of a projectile and lets the
 * projectile act on them in one of three ways. OnTriggerEnter2D and OnTriggerExit2D keep enemyList
 * current and skip anything already held in enemyList2Hited. FindNextTarget hands the nearest
 * listed enemy to the parent's Bullet component. FindTargetsToSlow and FindTargetsToCorrode apply
 * a buff to every listed enemy and then destroy the parent projectile. All three destroy the
 * parent when the list is empty, and Awake must run before any trigger event because it creates
 * both lists.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 用于检测是否有怪物进入攻击范围
/// </summary>
public class ExplodeRange : MonoBehaviour
{
    [HideInInspector]
    public List<GameObject> enemyList;//存储进入攻击范围的怪物

    /// <summary>
    /// Enemies held here are refused on trigger entry, so an enemy recorded as already hit is not
    /// collected again.
    /// </summary>
    [HideInInspector]
    public List<GameObject> enemyList2Hited;
    private Transform parentTransform;//当前攻击范围脚本带炮弹的的父物体的位置
    private GameObject parentObj;
    public bool isActiveSkill = false;
    [Header("攻击范围数据")]
    public float[] attackScopeData;
    //-------------------------------------------
    [Header("粘液减速的百分比数据")]
    public float[] lowSpeedValueData;
    [Header("腐蚀掉的血数据")]
    public float[] lowBloodValueData;
    [Header("腐蚀的持续时间数据")]
    public float[] lowBloodContinueData;

    [Header("粘液减速的百分比数据")]
    public float lowSpeedValue = 0.2f;//粘液减速的百分比
    [Header("粘液的持续时间")]
    public float lowSpeedContinue = 2;//粘液的持续时间
    [Header("腐蚀掉的血")]
    public float lowBloodValue = 10;//腐蚀掉的血
    [Header("腐蚀的持续时间")]
    public float lowBloodContinue = 2;//腐蚀的持续时间
    [Header("腐蚀掉血的频率")]
    public float lowBloodFrequency = 0.5f;//腐蚀掉血的频率

    private void Awake()
    {
        enemyList = new List<GameObject>();
        enemyList2Hited = new List<GameObject>();
        // The component has to sit on a child object, because the parent is the projectile that
        // gets retargeted or destroyed.
        parentTransform = gameObject.transform.parent.transform;
        parentObj = parentTransform.gameObject;
        isActiveSkill = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        // The two Contains checks keep each enemy in enemyList at most once and keep out any enemy
        // already in enemyList2Hited.
        if (other.gameObject.tag == "Enemy" && !enemyList.Contains(other.gameObject) && !enemyList2Hited.Contains(other.gameObject))
        {
            enemyList.Add(other.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy" && enemyList.Contains(other.gameObject))
        {
            enemyList.Remove(other.gameObject);
        }
    }

    /// <summary>
    /// 跟踪炮弹寻找下一个可攻击目标
    /// </summary>
    public void FindNextTarget()
    {
        int num = enemyList.Count;//找出范围里怪物的数量
        MyLog.Log(num);
        if (num == 0)
        {
            Destroy(parentObj);
        }
        else
        {
            //-----初始值设置
            Transform tempTargetTransform = enemyList[0].transform;//缓存第一个怪物

            // With a single enemy the loop is skipped and that enemy is the target. Example:
            // distances 3, 1.5 and 2 make index 1 the target, and because the comparison is strict
            // a tie keeps the earlier enemy.
            if (num > 1)//处理有两个及其以上的怪物
            {
                //-----处理规则找出最近的怪物
                //缓存第一个怪物到炮弹的距离
                float nearestDistance = Vector2.Distance(enemyList[0].transform.position, parentTransform.position);

                //遍历找出和炮弹距离最近的怪物
                for (int i = 1; i < num; i++)
                {
                    float distance = Vector2.Distance(enemyList[i].transform.position, parentTransform.position);
                    if (distance < nearestDistance)
                    {
                        nearestDistance = distance;
                        tempTargetTransform = enemyList[i].transform;
                    }
                }
                //-------------------
            }
            // The projectile is not destroyed on this path; its Bullet component receives the new
            // target and carries on.
            parentObj.GetComponent<Bullet>().targetTransform = tempTargetTransform;
        }
    }


    /// <summary>
    /// 炮弹寻找所有可以攻击的目标
    /// </summary>
    public void FindTargetsToSlow()
    {
        int num = enemyList.Count;
        if (num == 0)
        {
            Destroy(parentObj);
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                MyLog.Log(enemyList[i]);
                Debug.Log(enemyList[i]);
                // Each enemy is slowed by the fraction lowSpeedValue (0.2 by default) for
                // lowSpeedContinue seconds, and every listed object must carry an Enemy component.
                enemyList[i].GetComponent<Enemy>().ActiveSpeedLowBuff(lowSpeedValue, lowSpeedContinue);
            }

            // The slow is applied only once, because the projectile is removed after a single pass
            // over the list.
            Destroy(parentObj);
        }
    }

    /// <summary>
    /// 炮弹寻找所有可以攻击的目标
    /// </summary>
    public void FindTargetsToCorrode()
    {
        int num = enemyList.Count;
        if (num == 0)
        {
            Destroy(parentObj);
        }
        else
        {
            for (int i = 0; i < num; i++)
            {
                MyLog.Log(enemyList[i]);
                // Same one-shot pattern as FindTargetsToSlow but applies corrosion: lowBloodValue
                // each lowBloodFrequency seconds for lowBloodContinue seconds.
                enemyList[i].GetComponent<Enemy>().ActiveLowBloodBuff(lowBloodValue, lowBloodContinue, lowBloodFrequency);
            }
            Destroy(parentObj);
        }
    }
}
