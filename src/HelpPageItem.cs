/*
 * Fills one help page's three progress bars, plus the name for enemies, from config data at level
 * 1. The type field picks tower or enemy data, and the last two characters of the GameObject name
 * pick the entry. For example, an object ending in 03 with type Enemy reads enemy03.
 */
using UnityEngine;

public class HelpPageItem : MonoBehaviour {

    public enum ItemType{
        Tower,
        Enemy,
    }

    public tk2dUIProgressBar hpValue;
    public tk2dUIProgressBar speedValue;
    public tk2dUIProgressBar attackValue;
    public tk2dTextMesh name;
    public tk2dSprite tipSp;

    public ItemType type;

	// Use this for initialization
    void Start () {

        //获取数字，用来获取相应的数据
        string curIndexStr = gameObject.name.Substring(gameObject.name.Length - 2);
        string dataId = "";

        if (type == ItemType.Tower) {
            dataId = "Turret" + curIndexStr;
            TurretData_Config data = TurretDataManager.GetInstance().TurretData(dataId,1);

            // For towers the three bars show attack range, shoot speed and attack. Each stat is
            // divided down to fit its bar.
            hpValue.Value = data.AttackScope / 2;
            speedValue.Value = data.ShootSpeed / 3;
            attackValue.Value = data.AttackValue / 100 + 0.3f;
        }else if(type == ItemType.Enemy){
            dataId = "enemy" + curIndexStr;
            EnemyData_Config data = EnemyDataManager.GetInstance().EnemyData(dataId,1);

            Debug.Log(dataId);

            name.text = data.AnotherName;
            hpValue.Value = data.Hp / 500;

            //最低的血量要比－0.1，否则进度条有双影？
            if (hpValue.Value <= 0.1f) {
                hpValue.Value = 0.1f;
            }

            speedValue.Value = data.MoveSpeed / 1;
            attackValue.Value = data.AttackValue / 5;
        }
	}

}
