/*
 * Toggles a turret's info panel when the turret is pressed and closes it after the tutorial when a
 * click lands elsewhere, scaling turretInfo with 0.2 s tweens that ignore Time.timeScale. Start
 * hides the panel and sets the collider's depth to 0.05.
 */
using UnityEngine;
using Holoville.HOTween;

public class TurretClick : MonoBehaviour {
	public GameObject turretInfo;

	private bool turretInfoIsShow;

    public tk2dUIItem turretUpLevelBtn;

    /// <summary>
    /// Starts true so the first press works. During the tutorial each press clears it, so only the
    /// first press toggles.
    /// </summary>
    private bool isPress = true;

	void Awake () {

	}

	// Use this for initialization
	void Start () {
		turretInfo.transform.localScale = Vector3.zero;
		turretInfoIsShow = false;

        BoxCollider turretCollider = this.gameObject.GetComponent<BoxCollider>();
        turretCollider.size = new Vector3(turretCollider.size.x, turretCollider.size.y, 0.05f);
	}
	
	void OnPressDown() {
        // Before the "IsTutorial" key exists, the first press runs Step04 and toggles the panel.
        // isPress is then false, so later presses do nothing until the key is set. After that,
        // each press resets isPress to true.
        if (!PlayerPrefs.HasKey("IsTutorial"))
        {
            if (isPress)
            {
                Tutorial.GetInstance().Step04();
            }
        }
        else
        {
            isPress = true;
        }

        if (isPress)
        {
            MyLog.Log("TurretClick");
            if (turretInfoIsShow)
            {
                HOTween.To(turretInfo.transform, 0.2f, new TweenParms().Prop("localScale", Vector3.zero)
                                        .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }
            else
            {
                HOTween.To(turretInfo.transform, 0.2f, new TweenParms().Prop("localScale", Vector3.one)
                                        .UpdateType(UpdateType.TimeScaleIndependentUpdate));
            }

            turretInfoIsShow = !turretInfoIsShow;
        }
        isPress = false;
	}

    void LateUpdate()
    {
        // Only applies after the tutorial: a click whose world point differs from both this item's
        // touch point and the upgrade button's touch point closes an open panel.
        if (Input.GetMouseButtonDown(0) && PlayerPrefs.HasKey("IsTutorial"))
        {
            if (Camera.main.ScreenToWorldPoint(Input.mousePosition) != Camera.main.ScreenToWorldPoint(this.gameObject.GetComponent<tk2dUIItem>().Touch.position))
            {
                if (Camera.main.ScreenToWorldPoint(Input.mousePosition) != Camera.main.ScreenToWorldPoint(turretUpLevelBtn.Touch.position))
                {
                    if (turretInfoIsShow)
                    {
                        turretInfoIsShow = false;
                        HOTween.To(turretInfo.transform, 0.2f, new TweenParms().Prop("localScale", Vector3.zero)
                                                .UpdateType(UpdateType.TimeScaleIndependentUpdate));
                    }
                }
            }
        }
    }
}
