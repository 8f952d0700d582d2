/*
 * Counts whole seconds of play with InvokeRepeating, shows them as minutes and seconds, and copies
 * the count to MyGameManager.CurLevelConsumeTime.
 */
using UnityEngine;

/// <summary>
/// 计时脚本
/// </summary>
public class GameTime : MonoBehaviour {

    public tk2dTextMesh gameTime;//计时显示
    private int pastTime;//已经游戏的时间(秒)  

    void Start()
    {
        if (PlayerPrefs.HasKey("removeAd"))
        {
            gameObject.transform.position = new Vector3(0, 2.1f,0);
        }

        //初始化时间
        gameTime.text = "TIME:00:00";
        
        //每隔1秒(重复) 调用UpdateTime()
        InvokeRepeating("UpdateTime", 1, 1);
        
    }
    //更新时间
    void UpdateTime()
    {
        pastTime++; //秒计时
        MyGameManager.GetInstance().CurLevelConsumeTime = pastTime;//保存耗时
        // For example, 125 seconds gives 2 minutes and 5 seconds, shown as "TIME:02:05", and the
        // minutes are not capped at 59.
        int minuteTime = pastTime / 60; //分计时
        int secondTime = pastTime % 60; //秒计时
        gameTime.text = "TIME:" + minuteTime.ToString("D2") + ":" + secondTime.ToString("D2");
    }
	
}
