/*
 * Abstract base giving turrets a level, a shot interval and a target, with RotateTo, UpLevel and
 * Shoot left to subclasses. Update is virtual, so a subclass's override becomes its per-frame
 * entry point.
 */
using UnityEngine;

public abstract class TurretBase : MonoBehaviour {
    #region Common Variable

    public int CurLevel
    {
        get;
        set;
    }

    public float ShootSpeed
    {
        get;
        set;
    }

    public GameObject CurTargetObj
    {
        get;
        set;
    }

    #endregion
    

    #region Abstarct Methods
    //旋转至目标
    //升级
    //射击
    public abstract void RotateTo();

    public abstract void UpLevel();

    public abstract void Shoot();
    #endregion

    #region Override Methods
    //更新

    public virtual void Update() {
 
    }
    #endregion
}
