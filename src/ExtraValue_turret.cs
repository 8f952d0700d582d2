/*
 * Draws the level-1 attack and shoot-speed bars of one turret, once without and once with the
 * bonus saved in PlayerPrefs, by setting each clipped sprite's right edge to the stat divided by a
 * fixed maximum.
 */
using UnityEngine;
using Holoville.HOTween;

public class ExtraValue_turret : MonoBehaviour {

    public tk2dClippedSprite attack_old;
    public tk2dClippedSprite attack_new;
    public tk2dClippedSprite shootSpeed_old;
    public tk2dClippedSprite shootSpeed_new;

    private int index;
    private TurretData_Config data;
    private float attackDenominator = 30f;
    private float shootSpeedDenominator = 5f;

	// Use this for initialization
	void Start () {
        // The last two characters of the object name must be digits; a name ending in "03" gives
        // index 3 and looks up "Turret03", and anything else makes int.Parse throw.
        index = int.Parse(gameObject.name.Substring(gameObject.name.Length - 2));
        data = TurretDataManager.GetInstance().TurretData("Turret" + index.ToString("D2"), 1);
        

        //attack 需要自己获取 原值
        float oldValue = data.AttackValue / attackDenominator;
        //防止没攻击力 进度条 什么都不显示
        if (oldValue <= 0.06f)
        {
            oldValue = 0.06f;
        }
        // For example, AttackValue 12 / 30 = 0.4 clips the bar to 40% of its width, and only this
        // base bar is raised to the 0.06 minimum.
        attack_old.clipTopRight = new Vector2(oldValue, 1);
        attack_new.clipTopRight = new Vector2((data.AttackValue + PlayerPrefs.GetFloat("extraAttack_turret" + index.ToString("D2"), 0)) / attackDenominator, 1);

        shootSpeed_old.clipTopRight = new Vector2(data.ShootSpeed / shootSpeedDenominator, 1);
        // The shoot-speed bonus is read from a single key with no turret index, unlike the attack
        // bonus.
        shootSpeed_new.clipTopRight = new Vector2((data.ShootSpeed + PlayerPrefs.GetFloat("extraShootSpeed_turret", 0)) / shootSpeedDenominator, 1);
	}
}
