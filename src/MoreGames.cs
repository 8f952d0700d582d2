using System.Collections.Generic;
using UnityEngine;
using Holoville.HOTween;
using GoogleAnalytics;

/// <summary>
/// Cycles a set of "more games" icons across fewer buttons and opens the address of whichever one
/// is pressed.
/// </summary>
public class MoreGames : MonoBehaviour {
    public enum SwitchType
    {
        SwitchRandom,
        SwitchSequence,
    }

    /// <summary>
    /// ICON的按钮
    /// </summary>
    [Header("ICON的按钮")]
    public tk2dUIItem[] btns;

    /// <summary>
    /// 跳转的地址
    /// </summary>
    [Header("跳转的地址")]
    public string[] adresses;

    /// <summary>
    /// 按钮的数量
    /// </summary>
    private int btnCount;

    /// <summary>
    /// 轮播方式
    /// </summary>
    [Header("轮播方式")]
    public SwitchType type;

    /// <summary>
    /// 当前跳转的地址
    /// </summary>
    private string[] curAdresses;

    /// <summary>
    /// 游戏ICON总数
    /// </summary>
    public int gameIconCount = 6;

    /// <summary>
    /// 轮播时长
    /// </summary>
    [Header("轮播时间")]
    public float time = 10;

	// Use this for initialization
	void Start () {
        //给按钮添加侦听事件
        btnCount = btns.Length;
        for (int i = 0; i < btnCount; i++)
        {
            btns[i].OnClickUIItem += PressBtn;
        }

        

        //初始化当前的地址
        int adressCount = adresses.Length;
        // Only logs when the counts differ. FreshData still indexes adresses up to gameIconCount -
        // 1, so a shorter array throws there.
        if (gameIconCount != adressCount)
        {
            Debug.LogError("游戏ICON和跳转地址数量不一致，请检查一下！！！");
        }
        // Holds one address per button, filled in by FreshData. A button pressed before it is
        // filled opens a null address.
        curAdresses = new string[btnCount];

        //刷新地址和图标
        FreshData();
	}

    /// <summary>
    /// 按下按钮跳转网页
    /// </summary>
    /// <param name="item"></param>
    void PressBtn(tk2dUIItem item)
    {
        // The button name must end in a two-digit 1-based index, for example "Btn03" selects
        // curAdresses[2]. Any other name makes int.Parse throw.
        int number = int.Parse(item.name.Substring(item.name.Length - 2));
        Debug.Log(number);

        Debug.Log(curAdresses[number - 1]);
        //打开相关网址
        Application.OpenURL(curAdresses[number - 1]);

        //GA统计
        

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 刷新图标和地址
    /// </summary>
    void FreshData()
    {
        // The tween animates localScale to its current value (one), so it only serves as a timer
        // that calls FreshData again every `time` seconds. It uses unscaled time, so it keeps
        // cycling while the game is paused.
        HOTween.To(transform, time, new TweenParms().Prop("localScale", Vector3.one).OnComplete(FreshData).UpdateType(UpdateType.TimeScaleIndependentUpdate));

        // Icons are shuffled only when there are more icons than buttons. Otherwise the buttons
        // keep their icons and each opens the address of its own index.
        if (gameIconCount > btnCount)
        {
            if (type == SwitchType.SwitchRandom)
            {
                List<int> curIndex = new List<int>();
                List<int> rangeIndex = new List<int>();
                for (int i = 0; i < gameIconCount; i++)
                {
                    curIndex.Add(i);
                }

                for (int i = 0; i < btnCount; i++)
                {
                    // Picks without replacement, so no icon shows twice in one round. Sprite names
                    // are "icon1_moreGames" through "iconN_moreGames".
                    int index = Random.Range(0, curIndex.Count);
                    btns[i].GetComponentInChildren<tk2dSprite>().SetSprite("icon" + (curIndex[index] + 1) + "_moreGames");
                    curAdresses[i] = adresses[curIndex[index]];
                    curIndex.RemoveAt(index);
                }
            }
            else if (type == SwitchType.SwitchSequence)
            {

            }
        }
        else
        {
            for (int i = 0; i < gameIconCount; i++)
            {
                curAdresses[i] = adresses[i];
            }
        }
    }
}
