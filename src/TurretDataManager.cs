/*
 * Loads turret stats and per-scene level caps from XML text assets under Resources. TurretData
 * parses a turret's file into one config per table row and returns the row for a level.
 * GetMaxLevel_curScene reads the file for the current scene, chosen from MyGameManager's current
 * level. Files are loaded and parsed again on every call, with no caching.
 */
using UnityEngine;
using System.Globalization;
using System.Collections.Generic;

public sealed class TurretDataManager {
    private TurretDataManager() { 
    
    }

    private static TurretDataManager single = null;
    /// <summary>
    /// Created on first call, and the private constructor keeps this the only instance.
    /// </summary>
    public static TurretDataManager GetInstance()
    {
        if (single == null)
        {
            single = new TurretDataManager();
        }

        return single;
    }

    #region 塔防数据读出来

    //读取塔防数据
    public string TurretDataXml_text(string fileName)
    {
        // Resources.Load gives null for a missing asset, so reading its text then throws.
        TextAsset ta = Resources.Load(fileName, typeof(TextAsset)) as TextAsset;

        return ta.text;
    }

    public List<TurretData_Config> ReadTurretXml(string fileName)
    {
        List<TurretData_Config> configList = new List<TurretData_Config>();

        XMLParser _parser = new XMLParser();
        XMLNode root = _parser.Parse(TurretDataXml_text(fileName));

        // Each table element under the first ROOT node is one level's row. Attribute names must
        // match the files exactly as spelled below.
        XMLNodeList nodes = root.GetNodeList("ROOT>0>table");

        int count = nodes.Count;
        for (int i = 0; i < count; i++)
        {
            string level = root.GetValue("ROOT>0>table>" + i + ">@levelNum");
            string attackValue = root.GetValue("ROOT>0>table>" + i + ">@attackVlaue");
            string shootSpeed = root.GetValue("ROOT>0>table>" + i + ">@shootSpeed");
            string attackScope = root.GetValue("ROOT>0>table>" + i + ">@attackScope");
            string bulletSpeed = root.GetValue("ROOT>0>table>" + i + ">@bulletSpeed");
            string costValue = root.GetValue("ROOT>0>table>" + i + ">@costValue");
            string sellPrice = root.GetValue("ROOT>0>table>" + i + ">@sellPrice");

            TurretData_Config config = new TurretData_Config();

            // Numbers are read in the data files' invariant format, whatever the device's culture.
            // A missing or malformed attribute throws.
            config.Level  = int.Parse(level);
            config.AttackValue = float.Parse(attackValue, CultureInfo.InvariantCulture);
            config.ShootSpeed = float.Parse(shootSpeed, CultureInfo.InvariantCulture);
            config.AttackScope = float.Parse(attackScope, CultureInfo.InvariantCulture);
            config.BulletSpeed = float.Parse(bulletSpeed, CultureInfo.InvariantCulture);
            config.CostValue = int.Parse(costValue);
            config.SellPrice = int.Parse(sellPrice);

            configList.Add(config);
        }

        return configList;
    }

    //需要给出：塔的名字，塔的等级
    public TurretData_Config TurretData(string turretName, int level = 1)
    {
        List<TurretData_Config> configList = ReadTurretXml("TurretData/" + turretName);

        int count = configList.Count;
        // Rows are taken by position, not by their levelNum attribute, so levels must be listed in
        // order starting at 1, and level must be 1 or more. With three rows, level 3 gives row 2
        // and level 4 gives null.
        if (count > 0 && level<=count)
        {
            return configList[level-1];
        }

        return null;
    }

    //需要给出塔的名字，返回最高等级
    public int CurLevelMaxLevel(string turretName)
    {
        return 0;
    }


    #endregion

    private string XMLData_text()
    {
        // The file is named from the current level, so level 5 reads "LevelData/Level5".
        TextAsset ta = Resources.Load("LevelData/Level" + MyGameManager.GetInstance().CurLevel, typeof(TextAsset)) as TextAsset;

        return ta.text;
    }

    private List<int> ReadLevelData()
    {
        List<int> valueList = new List<int>();

        XMLParser _parser = new XMLParser();
        XMLNode root = _parser.Parse(XMLData_text());

        XMLNodeList nodes = root.GetNodeList("ROOT>0>table");

        // Exactly six rows are read in order, however many table nodes exist.
        int count = 6;
        for (int i = 0; i < count; i++)
        {
            string maxLevel = root.GetValue("ROOT>0>table>" + i + ">@maxLevel");
            valueList.Add(int.Parse(maxLevel));
        }

        return valueList;
    }

    public int GetMaxLevel_curScene(int turretIndex)
    {
        // turretIndex is 1-based: index 1 reads row 0, and only 1 to 6 are in range.
        return ReadLevelData()[turretIndex-1];
    }
}

/// <summary>
/// Plain holder for one row of a turret data file, filled by ReadTurretXml.
/// </summary>
public sealed class TurretData_Config { 
    public TurretData_Config() { }

    public int Level
    {
        get;
        set;
    }

    public float AttackValue
    {
        get;
        set;
    }

    public float ShootSpeed
    {
        get;
        set;
    }

    public float AttackScope
    {
        get;
        set;
    }

    public float BulletSpeed
    {
        get;
        set;
    }

    public int CostValue
    {
        get;
        set;
    }

    public int SellPrice
    {
        get;
        set;
    }
}
