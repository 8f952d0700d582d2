/*
 * Opens the turret menu over the tapped build spot and closes it after hideTime seconds.
 * PressBuildingPoint records this spot in MyGameManager as the current one, clears the previous
 * spot's circle and pending close, slides the TurretBtns object onto the spot and schedules
 * HideTurretBtns. HideTurretBtns messages TurretBtns only if this spot is still current.
 */
using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// A build spot. Tapped, it opens the TurretBtns menu on itself; the menu closes by itself after
/// hideTime seconds unless a turret button cancels that.
/// </summary>
public class BuildingPoint : MonoBehaviour {

    public GameObject pickUpCircle;

    [Header("菜单自动关闭的时间")]
    public float hideTime = 5f;

    void Awake()
    {
        // A zero scale hides the selection circle until the spot is tapped.
        pickUpCircle.transform.localScale = Vector3.zero;
    }

    void PressBuildingPoint()
    {
        MyGameManager manager = MyGameManager.GetInstance();

        // Another spot's menu is closed first.
        if (manager.CurBuildingPoint && manager.CurBuildingPoint != gameObject)
        {
            BuildingPoint last = manager.CurBuildingPoint.GetComponent<BuildingPoint>();
            last.pickUpCircle.transform.localScale = Vector3.zero;
            last.CancelInvokeHideTurretBtns();
        }

        manager.CurBuildingPoint = gameObject;
        manager.CurBuildingPointPosition = transform.position;
        manager.TurretBtnsIsShow = true;
        pickUpCircle.transform.localScale = Vector3.one;

        TurretBtns turretBtns = FindObjectOfType<TurretBtns>();
        // Unscaled tweens keep the menu and ad buttons moving even when Time.timeScale is 0.
        HOTween.To(turretBtns.transform, 0.5f, new TweenParms().Prop("position", transform.position)
                                                        .UpdateType(UpdateType.TimeScaleIndependentUpdate));

        // The ad buttons make way for the menu; TurretBtns.HideTurretBtns brings them back.
        MoveAway(GameObject.FindGameObjectWithTag("MoreGamesBtn"));
        if (!PlayerPrefs.HasKey("removeAd"))
        {
            MoveAway(GameObject.FindGameObjectWithTag("RemoveAds"));
        }

        if (!PlayerPrefs.HasKey("IsTutorial"))
        {
            Tutorial.GetInstance().Step02();
        }

        // Cancelling first means a repeat tap restarts the full hideTime countdown instead of
        // adding a second close.
        CancelInvoke("HideTurretBtns");
        Invoke("HideTurretBtns", hideTime);
    }

    private void MoveAway(GameObject obj)
    {
        if (obj)
        {
            HOTween.To(obj.transform, 0.5f, new TweenParms().Prop("position", new Vector3(obj.transform.position.x, -5f, 0f))
                                                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
    }

    private void HideTurretBtns()
    {
        // This guard stops a late timer from closing a menu that another spot has since taken
        // over.
        if (MyGameManager.GetInstance().CurBuildingPoint == gameObject)
        {
            FindObjectOfType<TurretBtns>().SendMessage("HideTurretBtns");
        }
    }

    public void CancelInvokeHideTurretBtns()
    {
        CancelInvoke("HideTurretBtns");
    }
}
