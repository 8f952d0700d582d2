/*
 * Runs the build menu for the selected building point across six turret types, where array slot i
 * stands for type i+1 in turretsPrice, turretsLock, turretSpObjs and turretsObj. Awake loads each
 * type's level-1 cost and marks which types the current scene allows. Start prints the prices and
 * records where the side buttons rest. Every frame, Update tints each allowed icon white or gray
 * by affordability. A press handler checks availability and coins, then closes the menu, spawns
 * the turret at the building point, charges the cost and feeds persistent build counters that
 * unlock achievements.
 */
using UnityEngine;
using Holoville.HOTween;

public class TurretBtns : MonoBehaviour {
	public tk2dTextMesh[] turretsPrice;
	/// <summary>
	/// Defaults only; Awake overwrites all six with the level-1 CostValue from TurretDataManager
	/// before Start displays them.
	/// </summary>
	private int turret01Price   = 100;
	private int turret02Price   = 120;
	private int turret03Price   = 150;
    private int turret04Price = 110;
    private int turret05Price = 150;
    private int turret06Price = 70;

	/// <summary>
	/// World position captured in Awake; every HideTurretBtns call tweens the menu back here.
	/// </summary>
	private Vector3 turretBtnsPosition;
    public GameObject[] turretsObj;

    /// <summary>
    /// Found by tag in Awake. The remove-ads object is looked up only while the "removeAd" key is
    /// absent, so otherwise it stays null.
    /// </summary>
    private GameObject moreGamesBtnObj;
    private GameObject removeAdsBtnObj;

    /// <summary>
    /// Positions read in Start; HideTurretBtns returns the buttons to them, except that the
    /// more-games button goes to a fixed point once "removeAd" is stored as 1.
    /// </summary>
    private Vector3 moreGamesBtnPosition;
    private Vector3 removeAdsPosition;

    /// <summary>
    /// Lock overlay per slot; Awake makes a slot's overlay transparent when its type is allowed in
    /// the scene.
    /// </summary>
    public tk2dSprite[] turretsLock;
    public GameObject haveNewAchieve;

    public AudioClip clickError;

    /// <summary>
    /// Icon per slot. A zero scale marks a type as unavailable in this scene, and ChangeTurretSp
    /// reads scale.x to skip such icons.
    /// </summary>
    public tk2dSprite[] turretSpObjs;
    
    void Awake()
    {
        MyGameManager.GetInstance().TurretBtnsIsShow = false;

        // The position at Awake is the hidden resting place. HideTurretBtns tweens back to it.
        turretBtnsPosition = this.gameObject.transform.position;


        // Level 1 is the build level, so its CostValue is the price charged by the matching
        // PressTurretNNBtn handler.
        turret01Price   = TurretDataManager.GetInstance().TurretData("Turret01", 1).CostValue;
        turret02Price   = TurretDataManager.GetInstance().TurretData("Turret02", 1).CostValue;
        turret03Price   = TurretDataManager.GetInstance().TurretData("Turret03", 1).CostValue;
        turret04Price = TurretDataManager.GetInstance().TurretData("Turret04", 1).CostValue;
        turret05Price = TurretDataManager.GetInstance().TurretData("Turret05", 1).CostValue;
        turret06Price = TurretDataManager.GetInstance().TurretData("Turret06", 1).CostValue;

        // GetMaxLevel_curScene(n) > 0 means type n is allowed in this scene. Otherwise its icon is
        // scaled to zero, which also stops the greying-out in ChangeTurretSp.
        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(1) > 0)
        {
            // Color.clear hides the lock overlay by making it fully transparent.
            turretsLock[0].color = Color.clear;
        }
        else
        {
            turretSpObjs[0].scale = Vector3.zero;
        }

        // Same check for types 2 to 6, which use slots 1 to 5.
        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(2) > 0)
        {
            turretsLock[1].color = Color.clear;
        }
        else
        {
            turretSpObjs[1].scale = Vector3.zero;
        }

        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(3) > 0)
        {
            turretsLock[2].color = Color.clear;
        }
        else
        {
            turretSpObjs[2].scale = Vector3.zero;
        }

        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(4) > 0)
        {
            turretsLock[3].color = Color.clear;
        }
        else
        {
            turretSpObjs[3].scale = Vector3.zero;
        }

        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(5) > 0)
        {
            turretsLock[4].color = Color.clear;
        }
        else
        {
            turretSpObjs[4].scale = Vector3.zero;
        }

        if (TurretDataManager.GetInstance().GetMaxLevel_curScene(6) > 0)
        {
            turretsLock[5].color = Color.clear;
        }
        else
        {
            turretSpObjs[5].scale = Vector3.zero;
        }

        moreGamesBtnObj = GameObject.FindGameObjectWithTag("MoreGamesBtn");

        // Every later use of removeAdsBtnObj or removeAdsPosition checks this same key, because
        // the object is never looked up when the key exists.
        if(!PlayerPrefs.HasKey("removeAd"))
        {
            removeAdsBtnObj = GameObject.FindGameObjectWithTag("RemoveAds");
        }
    }

	// Use this for initialization
	void Start () {
        // Prices were loaded in Awake, so the text can be written here.
        InitTurretTextMesh();

        // Taken at Start. When the "removeAd" key exists, removeAdsPosition is never recorded and
        // stays the zero vector, but nothing reads it in that case.
        moreGamesBtnPosition = moreGamesBtnObj.transform.position;

        if (!PlayerPrefs.HasKey("removeAd"))
        {
            removeAdsPosition = removeAdsBtnObj.transform.position;
        }
    }

	void InitTurretTextMesh()
	{
		// Text slot i shows the price of type i+1.
		turretsPrice[0].text = turret01Price.ToString();
		turretsPrice[1].text = turret02Price.ToString();
		turretsPrice[2].text = turret03Price.ToString();
        turretsPrice[3].text = turret04Price.ToString();
        turretsPrice[4].text = turret05Price.ToString();
        turretsPrice[5].text = turret06Price.ToString();
	}

	void Update()
	{
        // All six slots are re-checked every frame so the tint follows coin changes immediately.
        ChangeTurretSp(0);
        ChangeTurretSp(1);
        ChangeTurretSp(2);
        ChangeTurretSp(3);
        ChangeTurretSp(4);
        ChangeTurretSp(5);
	}

    void ChangeTurretSp(int index)
    {
        // Only icons with a positive x scale, meaning types allowed here, are tinted; hidden icons
        // are left alone.
        if(turretSpObjs[index].scale.x > 0)
        {
            int turretPrice = 0;

            switch (index)
            {
                case 0:
                    turretPrice = turret01Price;
                    break;
                case 1:
                    turretPrice = turret02Price;
                    break;
                case 2:
                    turretPrice = turret03Price;
                    break;
                case 3:
                    turretPrice = turret04Price;
                    break;
                case 4:
                    turretPrice = turret05Price;
                    break;
                case 5:
                    turretPrice = turret06Price;
                    break;
                default:
                    break;
            }

            // Affordable means CurCoins >= price: with a price of 150, 150 coins shows white while
            // 149 shows gray.
            if (MyGameManager.GetInstance().CurCoins >= turretPrice)
            {
                turretSpObjs[index].color = Color.white;
            }
            else
            {
                turretSpObjs[index].color = Color.gray;
            }
        }
    }

	void PressTurret01Btn(tk2dUIItem item)
	{
        // Only the type-1 handler drives the tutorial: while the "IsTutorial" key is absent, each
        // press runs Step03, whether or not the build then succeeds.
        if (!PlayerPrefs.HasKey("IsTutorial"))
        {
            Tutorial.GetInstance().Step03();
        }

        // The level comes from the current scene's limits, and 0 means the type is not allowed
        // here.
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(1);

        MyLog.Log(level);
        // Both conditions must hold. A locked type plays the error sound even when coins suffice,
        // and so does an allowed type that costs more than CurCoins.
        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret01Price)
		{
			MyLog.Log("PressTurret01Btn");
			// The menu closes before the turret spawns; HideTurretBtns sets CurBuildingPoint to
			// null, while the spawn reads CurBuildingPointPosition.
			HideTurretBtns();	
			Instantiate(turretsObj[0], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
			// Coins are taken after the spawn, at the price loaded in Awake.
			MyGameManager.GetInstance().CurCoins -= turret01Price;

            // Names the per-type build counter; SaveBuildNumData switches on this exact string.
            SaveBuildNumData("buildTurret01NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
		}
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
	}

	/// <summary>
	/// Same flow as type 1, using slot 1 and type 2 but without the tutorial step. The handlers for
	/// types 3 to 6 repeat it with their own slot, price and counter key.
	/// </summary>
	void PressTurret02Btn(tk2dUIItem item)
	{
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(2);

        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret02Price)
		{
			MyLog.Log("PressTurret02Btn");
			HideTurretBtns();			
			Instantiate(turretsObj[1], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
			MyGameManager.GetInstance().CurCoins -= turret02Price;

            SaveBuildNumData("buildTurret02NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
		}
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
	}

	void PressTurret03Btn(tk2dUIItem item)
	{
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(3);

        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret03Price)
		{
			MyLog.Log("PressTurret03Btn");
			HideTurretBtns();			
			Instantiate(turretsObj[2], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
			MyGameManager.GetInstance().CurCoins -= turret03Price;

            SaveBuildNumData("buildTurret03NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
		}
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
	}

    void PressTurret04Btn(tk2dUIItem item)
    {
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(4);

        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret04Price)
        {
            MyLog.Log("PressTurret04Btn");
            HideTurretBtns();
            Instantiate(turretsObj[3], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
            MyGameManager.GetInstance().CurCoins -= turret04Price;

            SaveBuildNumData("buildTurret04NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
        }
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
    }

    void PressTurret05Btn(tk2dUIItem item)
    {
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(5);

        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret05Price)
        {
            MyLog.Log("PressTurret05Btn");
            HideTurretBtns();
            Instantiate(turretsObj[4], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
            MyGameManager.GetInstance().CurCoins -= turret05Price;

            SaveBuildNumData("buildTurret05NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
        }
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
    }

    void PressTurret06Btn(tk2dUIItem item)
    {
        int level = TurretDataManager.GetInstance().GetMaxLevel_curScene(6);

        if (level > 0 && MyGameManager.GetInstance().CurCoins >= turret06Price)
        {
            MyLog.Log("PressTurret06Btn");
            HideTurretBtns();
            Instantiate(turretsObj[5], MyGameManager.GetInstance().CurBuildingPointPosition, Quaternion.identity);
            MyGameManager.GetInstance().CurCoins -= turret06Price;

            SaveBuildNumData("buildTurret06NumStr");

            GameSoundManager.GetInstance().PlaySound("taWan");
        }
        else
        {
            GameSoundManager.GetInstance().PlaySound("clickError");
        }
    }

    /// <summary>
    /// Reverses the menu opening: it clears the shown flag, tweens the menu and side buttons back
    /// and releases the selected building point. It is called after a successful build and
    /// dereferences CurBuildingPoint, so that must still be set.
    /// </summary>
    void HideTurretBtns()
	{
        MyGameManager.GetInstance().TurretBtnsIsShow = false;

        // TimeScaleIndependentUpdate keeps the 0.5 s tween running even when Time.timeScale is 0.
        HOTween.To(this.gameObject.transform, 0.5f, new TweenParms().Prop("position", turretBtnsPosition)
                                                            .UpdateType(UpdateType.TimeScaleIndependentUpdate));

	    // Once "removeAd" is stored as 1, the more-games button moves to the fixed point (1.5,
	    // -2.15, 0) instead of its recorded Start position.
	    if(PlayerPrefs.GetInt("removeAd", 0) == 1)
        {
            HOTween.To(moreGamesBtnObj.transform, 0.5f, new TweenParms().Prop("position", new Vector3(1.5f, -2.15f, 0f))
                                                                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }
        else
        {
            HOTween.To(moreGamesBtnObj.transform, 0.5f, new TweenParms().Prop("position", moreGamesBtnPosition)
                                                                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }

        // Uses the same key check that decided whether removeAdsBtnObj was looked up in Awake.
        if (!PlayerPrefs.HasKey("removeAd"))
        {
            HOTween.To(removeAdsBtnObj.transform, 0.5f, new TweenParms().Prop("position", removeAdsPosition)
                                                                    .UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }


		// This line and the next both read CurBuildingPoint, so they must run before it is set to
		// null.
		MyGameManager.GetInstance().CurBuildingPoint.GetComponent<BuildingPoint>().pickUpCircle.transform.localScale = Vector3.zero;
		MyGameManager.GetInstance().CurBuildingPoint.GetComponent<BuildingPoint>().CancelInvokeHideTurretBtns();
		MyGameManager.GetInstance().CurBuildingPoint 						                                         = null;
	}

    /// <summary>
    /// Increments the persistent counter named by str and grants build achievements. Each grant
    /// sets its "AchieveItem" key to 1, raises isHaveNewAchievement and spawns the haveNewAchieve
    /// notice. The HasKey guard lets each grant happen only once.
    /// </summary>
    void SaveBuildNumData(string str)
    {
        //成就
        if (!PlayerPrefs.HasKey("AchieveItem" + 47))
        {
            PlayerPrefs.SetInt("AchieveItem" + 47, 1);
            MyGameManager.GetInstance().isHaveNewAchievement = true;
            Instantiate(haveNewAchieve);
        }

        //是否需要设置成就
        int num = PlayerPrefs.GetInt(str, 0);
        num++;
        PlayerPrefs.SetInt(str, num);

        // Types 1 to 6 map to achievement items 18 to 23. Any other key is still counted but
        // unlocks nothing.
        switch (str)
	    {
            case "buildTurret01NumStr":
                if (num >= MyGameData.buildTurret01NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 18))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 18, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
            case "buildTurret02NumStr":
                if (num >= MyGameData.buildTurret02NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 19))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 19, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
            case "buildTurret03NumStr":
                if (num >= MyGameData.buildTurret03NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 20))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 20, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
            case "buildTurret04NumStr":
                if (num >= MyGameData.buildTurret04NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 21))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 21, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
            case "buildTurret05NumStr":
                if (num >= MyGameData.buildTurret05NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 22))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 22, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
            case "buildTurret06NumStr":
                if (num >= MyGameData.buildTurret06NumAchieve)
                {
                    if (!PlayerPrefs.HasKey("AchieveItem" + 23))
                    {
                        PlayerPrefs.SetInt("AchieveItem" + 23, 1);
                        MyGameManager.GetInstance().isHaveNewAchievement = true;
                        Instantiate(haveNewAchieve);
                    }
                }
                break;
	    }
    }
}
