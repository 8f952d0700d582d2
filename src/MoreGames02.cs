/*
 * Eight handlers each open one fixed store page through Application.OpenURL and then send the same
 * analytics event, with category "flashAds" and the current scene name as action. They are private
 * and no member here calls them, so they can only be reached by name from outside, as Unity's
 * message calls allow.
 */
using UnityEngine;
using GoogleAnalytics;

public class MoreGames02 : MonoBehaviour
{
    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn01()
    {
        Application.OpenURL("market://details?id=com.trimcogames.MadZombies");

        // The event does not say which button was pressed. Label "money" and value 0 are the same
        // in all eight handlers, so only the scene name changes between hits.
        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn02()
    {
        Application.OpenURL("market://details?id=com.tg.HelicopterFlightSimulatorExtended");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn03()
    {
        Application.OpenURL("market://details?id=com.tg.PoliceDriverGame3D");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn04()
    {
        Application.OpenURL("market://details?id=com.tg.SchoolBusPickUpDriving3D");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn05()
    {
        Application.OpenURL("market://details?id=com.trimenstudio.DollCatcher3D");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn06()
    {
        Application.OpenURL("market://details?id=com.tg.CityAmbulanceDriving3D");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn07()
    {
        Application.OpenURL("market://details?id=com.tg.AmbulanceParking");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }

    /// <summary>
    /// 去搜索页面
    /// </summary>
    void PressBtn08()
    {
        Application.OpenURL("market://details?id=com.tg.droneflightsimulator");

        Client.SendEventHit("flashAds",Application.loadedLevelName , "money", 0);
    }
}
