/*
 * Drives a turret's pop-up panel, showing current and next-level attack, shoot speed, range, sell
 * price and upgrade cost from TurretDataManager, and handling the sell and upgrade buttons. Start
 * derives the config name from the parent object's name and the type number from its last two
 * digits, fills the display through UpdateInfo and reads the scene's level cap. Every frame,
 * Update then enables, greys or locks the upgrade button based on that cap and CurCoins. An
 * upgrade charges the cost, levels the turret, refreshes the display and advances persistent
 * upgrade achievements. For turretId 3 it also swaps which of three shanDianObjs is shown.
 */
using UnityEngine;
using Holoville.HOTween;

public class TurretInfo : MonoBehaviour {
	public GameObject parent;

    public tk2dTextMesh curAttackValue;
    public tk2dTextMesh nextAttackValue;
    public tk2dTextMesh curShootSpeed;
    public tk2dTextMesh nextShootSpeed;
    public tk2dTextMesh maxAttackValue;
    public tk2dTextMesh maxShootSpeed;
	
	private string parentName;
	private Turret turret;

    private Transform mTransform;
    /// <summary>
    /// Highest level this type may reach in the current scene; set in Start, read by Update and
    /// PressUpLevelBtn.
    /// </summary>
    private int maxLevel;

	/// <summary>
	/// Sell value of the current level and cost of the next level, both refreshed by UpdateInfo.
	/// </summary>
	private int curSellPrice;
	private int curCostPrice;

	public tk2dTextMesh curSellPriceText;
	public tk2dTextMesh curCostPriceText;
    public tk2dSprite upLevelSp;
    public tk2dUIItem upLevelBtn;

	/// <summary>
	/// Range circles, scaled to the current and next level's AttackScope.
	/// </summary>
	public tk2dSprite curArea = null;
	public tk2dSprite upLevelArea = null;

    public GameObject upLevelEff;

    public tk2dSprite[] arrowSp;
    public GameObject haveNewAchieve;
    public GameObject upLevelBtnObj;
    public GameObject sellBtnObj;
    public GameObject attackObj;
    public GameObject shootSpeedObj;

    public tk2dSprite upLevelArrowSp;

    void Awake()
    {
        // The upgrade hint arrow starts invisible; Update shows it only when an upgrade is
        // possible.
        upLevelArrowSp.color = Color.clear;
        // Cached before InitObjPos, which reads its position.
        mTransform = this.gameObject.transform;
        InitObjPos();


        // tween
        HOTween.To(upLevelArrowSp.transform, 0.5f, new TweenParms().Prop("position", Vector3.up * 0.02f, true)
                                        .Loops(-1, LoopType.Yoyo));
    }

	// Use this for initialization
	void Start () {
        // The max-level texts stay hidden until UpdateInfo reaches level 6.
        maxAttackValue.transform.localScale = Vector3.zero;
        maxShootSpeed.transform.localScale = Vector3.zero;

		// Instantiated parents carry a "(Clone)" suffix, so "Turret02(Clone)" becomes "Turret02",
		// the config key passed to TurretDataManager.
		parentName = parent.name.Replace("(Clone)",string.Empty);
		turret = parent.GetComponent<Turret>();

		// UpdateInfo needs parentName and turret, so it runs after both are set.
		UpdateInfo();

        // The last two characters give the type number: "Turret02" gives "02", which parses to 2.
        maxLevel = TurretDataManager.GetInstance().GetMaxLevel_curScene(int.Parse(parentName.Substring(parentName.Length - 2)));

        // A type 3 turret starts with the first of its three shanDianObjs shown.
        if (turret.turretId == 3)
        {
            ShowShanDian01();
        }
	}
	
    /// <summary>
    /// Lays out the buttons and stat labels around the panel based on where it sits on screen. By
    /// default the upgrade button is on the right, sell on the left and the stats above. With y
    /// &gt;= 0 the stats move below, the same in all three x cases. With y &lt; 0 near the left
    /// edge (x &lt;= -3.3), the buttons stack vertically and the stats go to the right. Near the
    /// right edge (x &gt;= 3.3) the stats go to the left, and in between the defaults stay.
    /// </summary>
    public void InitObjPos()
    {
        float x = mTransform.position.x;
        float y = mTransform.position.y;

        print(x + "------>" + y);

        upLevelBtnObj.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
        sellBtnObj.transform.localPosition = new Vector3(-0.5f, 0.0f, 0.0f);
        attackObj.transform.localPosition = new Vector3(-0.25f, 0.45f, 0.0f);
        shootSpeedObj.transform.localPosition = new Vector3(0.25f, 0.45f, 0.0f);

        if (y >= 0)
        {

            if (x <= -3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(-0.5f, 0.0f, 0.0f);
                attackObj.transform.localPosition = new Vector3(0.25f, -0.45f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(-0.25f, -0.45f, 0.0f);
            }
            else if (x >= 3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(-0.5f, 0.0f, 0.0f);
                attackObj.transform.localPosition = new Vector3(0.25f, -0.45f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(-0.25f, -0.45f, 0.0f);
            }
            else
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.5f, 0.0f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(-0.5f, 0.0f, 0.0f);
                attackObj.transform.localPosition = new Vector3(0.25f, -0.45f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(-0.25f, -0.45f, 0.0f);
            }
           
        }
        else if (y < 0)
        {
            if (x <= -3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(0.0f, -0.5f, 0.0f);
                attackObj.transform.localPosition = new Vector3(0.45f, 0.25f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(0.45f, -0.25f, 0.0f);
            }
            else if (x >= 3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(0.0f, -0.5f, 0.0f);
                attackObj.transform.localPosition = new Vector3(-0.45f, -0.25f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(-0.45f, 0.25f, 0.0f);
            }
            else
            {
 
            }
        }
        else
        {
            if (x <= -3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(0.0f, -0.5f, 0.0f);
                attackObj.transform.localPosition = new Vector3(0.45f, 0.25f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(0.45f, -0.25f, 0.0f);
            }
            else if (x >= 3.3f)
            {
                upLevelBtnObj.transform.localPosition = new Vector3(0.0f, -0.5f, 0.0f);
                sellBtnObj.transform.localPosition = new Vector3(0.0f, 0.5f, 0.0f);
                attackObj.transform.localPosition = new Vector3(-0.45f, -0.25f, 0.0f);
                shootSpeedObj.transform.localPosition = new Vector3(-0.45f, 0.25f, 0.0f);
            }
 
        }
    }
    
    /// <summary>
    /// Reads the config for the turret's current level and the level after it, then writes every
    /// panel text and range scale from them.
    /// </summary>
    private void UpdateInfo() {
        // set value
        TurretData_Config curTurretData_Config = TurretDataManager.GetInstance().TurretData(parentName, turret.curLevel);
        TurretData_Config nextTurretData_Config; 
        
        // Level 6 is the top, so there is no next level. The next config is read at the current
        // level, the per-level texts and arrows are hidden, and the max texts are shown instead.
        if (turret.curLevel >= 6)
        {
            nextTurretData_Config = TurretDataManager.GetInstance().TurretData(parentName, turret.curLevel);

            curAttackValue.transform.localScale = Vector3.zero;
            nextAttackValue.transform.localScale = Vector3.zero;
            curShootSpeed.transform.localScale = Vector3.zero;
            nextShootSpeed.transform.localScale = Vector3.zero;

            maxAttackValue.transform.localScale = Vector3.one;
            maxShootSpeed.transform.localScale = Vector3.one;
            maxAttackValue.text = nextTurretData_Config.AttackValue.ToString();
            maxShootSpeed.text = nextTurretData_Config.ShootSpeed.ToString();

            arrowSp[0].transform.localScale = Vector3.zero;
            arrowSp[1].transform.localScale = Vector3.zero;
            curCostPriceText.transform.localScale = Vector3.zero;
        }
        else
        {
            nextTurretData_Config = TurretDataManager.GetInstance().TurretData(parentName, turret.curLevel + 1);
        }

        // Type 1 shows its attack doubled: an AttackValue of 10 displays as "20".
        if (int.Parse(parentName.Substring(parentName.Length - 2))== 1)
        {
            curAttackValue.text = (curTurretData_Config.AttackValue * 2).ToString();
            nextAttackValue.text = (nextTurretData_Config.AttackValue * 2).ToString();
        }
        else
        {
            curAttackValue.text = curTurretData_Config.AttackValue.ToString();
            nextAttackValue.text = nextTurretData_Config.AttackValue.ToString();
        }	
        // F2 gives two decimals, so 0.5 shows as "0.50".
        curShootSpeed.text = curTurretData_Config.ShootSpeed.ToString("F2");
        nextShootSpeed.text = nextTurretData_Config.ShootSpeed.ToString("F2");


		// The upgrade cost is the next level's CostValue; at level 6 it is the current level's.
		curCostPrice = nextTurretData_Config.CostValue;
		curSellPrice = curTurretData_Config.SellPrice;

		// AttackScope scales the circles uniformly: 1.5 gives a scale of (1.5, 1.5, 1.5).
		curArea.scale = Vector3.one * curTurretData_Config.AttackScope;
		upLevelArea.scale = Vector3.one * nextTurretData_Config.AttackScope;

		curCostPriceText.text = nextTurretData_Config.CostValue.ToString();
		curSellPriceText.text = curSellPrice.ToString();
	}

	// Update is called once per frame
	void Update () {
        // Checked in order: level cap, then coins, then the affordable case. Reaching the scene
        // cap disables the button. A cap of 6 shows the "max" sprite, while a lower cap shows
        // "clock" and hides the cost text.
        if (turret.curLevel >= maxLevel)
        {
            if (maxLevel == 6)
            {
                upLevelSp.SetSprite("max");
            }
            else
            {
                upLevelSp.SetSprite("clock");
                curCostPriceText.transform.localScale = Vector3.zero;
            }

            upLevelBtn.enabled = false;
        }
        else if (MyGameManager.GetInstance().CurCoins < curCostPrice)
        {
			upLevelSp.color = Color.gray;
			upLevelBtn.enabled = false;

            HideUpLevelArrow();
        }
        else
        {
            // The hint arrow shows only while this object's scale is zero, and is hidden whenever
            // the object is visible at any size.
            if (mTransform.localScale == Vector3.zero)
            {
                ShowUpLevelArrow();
            }
            else
            {
                HideUpLevelArrow();
            }

			upLevelSp.color = Color.white;
			upLevelBtn.enabled = true;
		}

	}

    void ShowUpLevelArrow()
    {
        upLevelArrowSp.color = Color.white;
    }

    void HideUpLevelArrow()
    {
        upLevelArrowSp.color = Color.clear;
    }

    void LateUpdate()
    {
        // Runs after Update each frame, so the panel keeps an upright world rotation however the
        // parent turns.
        mTransform.rotation = Quaternion.Euler(Vector3.zero);
    }

    void PressSellBtn()
    {
        // Selling is only allowed once the "IsTutorial" key exists. Destroy takes effect at the
        // end of the frame, so the refund on the next line still runs.
        if (PlayerPrefs.HasKey("IsTutorial"))
        {
            Destroy(parent);
			MyGameManager.GetInstance().CurCoins += curSellPrice;
        }

    }
    void PressUpLevelBtn()
    {
        // The first upgrade during the tutorial runs Step05 and stores the key that ends it, which
        // also enables selling and TurretClick's close-on-outside-click.
        if (!PlayerPrefs.HasKey("IsTutorial"))
        {
            Tutorial.GetInstance().Step05();
            PlayerPrefs.SetInt("IsTutorial", 1);
        }


        // This method checks only the cap, not coins; the coin check is Update disabling
        // upLevelBtn when CurCoins < curCostPrice.
        if (turret.curLevel >= maxLevel)
        {
            MyLog.Log("maxlevel");
        }
        else
        {
            // Charged at the cost UpdateInfo computed for the current level, before UpLevel
            // changes it.
            MyGameManager.GetInstance().CurCoins -= curCostPrice;

            turret.UpLevel();
            // Runs after UpLevel so it reads the new curLevel and next cost.
            UpdateInfo();

            GameSoundManager.GetInstance().PlaySound("turretUpLevel");

            Instantiate(upLevelEff, mTransform.position, Quaternion.identity);

            //保存升级炮塔个数
            int turretUpNum = PlayerPrefs.GetInt("upLevelTurretNumStr", 0);
            turretUpNum++;
            PlayerPrefs.SetInt("upLevelTurretNumStr", turretUpNum);

            if (turretUpNum >= MyGameData.upLevelTurretNumAchieve01)
            {
                if(!PlayerPrefs.HasKey("AchieveItem" + 24))
                {
                    PlayerPrefs.SetInt("AchieveItem" + 24, 1);
                    MyGameManager.GetInstance().isHaveNewAchievement = true;
                    Instantiate(haveNewAchieve);
                }
            }
            if (turretUpNum >= MyGameData.upLevelTurretNumAchieve02)
            {
                if (!PlayerPrefs.HasKey("AchieveItem" + 25))
                {
                    PlayerPrefs.SetInt("AchieveItem" + 25, 1);
                    MyGameManager.GetInstance().isHaveNewAchievement = true;
                    Instantiate(haveNewAchieve);
                }
            }
            if (turretUpNum >= MyGameData.upLevelTurretNumAchieve03)
            {
                if (!PlayerPrefs.HasKey("AchieveItem" + 26))
                {
                    PlayerPrefs.SetInt("AchieveItem" + 26, 1);
                    MyGameManager.GetInstance().isHaveNewAchievement = true;
                    Instantiate(haveNewAchieve);
                }
            }
            if (turretUpNum >= MyGameData.upLevelTurretNumAchieve04)
            {
                if (!PlayerPrefs.HasKey("AchieveItem" + 27))
                {
                    PlayerPrefs.SetInt("AchieveItem" + 27, 1);
                    MyGameManager.GetInstance().isHaveNewAchievement = true;
                    Instantiate(haveNewAchieve);
                }
            }
        }

        // For type 3, reaching level 3 shows the second object and reaching level 5 shows the
        // third; Start shows the first.
        if (turret.curLevel == 3 && turret.turretId == 3)
        {
            ShowShanDian02();
        }
        else if (turret.curLevel == 5 && turret.turretId == 3)
        {
            ShowShanDian03();
        }
    }

    /// <summary>
    /// The ShowShanDian methods scale exactly one of the first three entries to one and the other
    /// two to zero.
    /// </summary>
    public GameObject[] shanDianObjs;
    void ShowShanDian01()
    {
        shanDianObjs[0].transform.localScale = Vector3.one;
        shanDianObjs[1].transform.localScale = Vector3.zero;
        shanDianObjs[2].transform.localScale = Vector3.zero;
    }
    void ShowShanDian02()
    {
        shanDianObjs[0].transform.localScale = Vector3.zero;
        shanDianObjs[1].transform.localScale = Vector3.one;
        shanDianObjs[2].transform.localScale = Vector3.zero;
    }

    void ShowShanDian03()
    {
        shanDianObjs[0].transform.localScale = Vector3.zero;
        shanDianObjs[1].transform.localScale = Vector3.zero;
        shanDianObjs[2].transform.localScale = Vector3.one;
    }
}
