/*
 * Looks up one enemy's figures by name and level. The singleton loads that enemy's XML text from
 * Resources, parses it, and copies the attributes of the level's table row into a new
 * EnemyData_Config. It gives null when that row has no hp.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

/// <summary>
/// Reads the enemy tables in Resources/EnemyData, one row per level, like TurretDataManager.
/// </summary>
public sealed class EnemyDataManager {
    private EnemyDataManager() {

    }

    private static EnemyDataManager single = null;
    public static EnemyDataManager GetInstance()
    {
        if (single == null)
        {
            single = new EnemyDataManager();
        }

        return single;
    }

    //需要给出：敌人的名字，敌人的等级
    public EnemyData_Config EnemyData(string enemyName, int level = 1)
    {
        // The file is loaded and parsed again on every call. A missing file leaves ta null, and
        // ta.text then throws.
        TextAsset ta = Resources.Load("EnemyData/" + enemyName, typeof(TextAsset)) as TextAsset;

        XMLParser _parser = new XMLParser();
        XMLNode root = _parser.Parse(ta.text);

        // Rows are counted from 0, so level 1 reads "ROOT>0>table>0>@hp", and a level past the
        // last row gives null.
        string path = "ROOT>0>table>" + (level - 1) + ">@";
        if (root.GetValue(path + "hp") == null)
        {
            return null;
        }

        EnemyData_Config config = new EnemyData_Config();
        config.AnotherName = root.GetValue(path + "anotherName");
        // Invariant culture makes "1.5" parse the same on every device locale.
        config.Hp = float.Parse(root.GetValue(path + "hp"), CultureInfo.InvariantCulture);
        config.MoveSpeed = float.Parse(root.GetValue(path + "moveSpeed"), CultureInfo.InvariantCulture);
        config.AttackValue = float.Parse(root.GetValue(path + "attackValue"), CultureInfo.InvariantCulture);
        config.Coin = int.Parse(root.GetValue(path + "coin"));

        return config;
    }
}

public sealed class EnemyData_Config {
    public string AnotherName { get; set; }

    public float Hp { get; set; }

    public float MoveSpeed { get; set; }

    public float AttackValue { get; set; }

    //死亡时掉落的金币
    public int Coin { get; set; }
}
