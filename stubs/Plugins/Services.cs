// Stand-ins for outside services: the scene-manager plug-in (SMGameEnvironment), the ads and
// billing SDK (ZallalinSDK, ZallalinComponent) and analytics (GoogleAnalytics.Client). Nothing
// leaves this machine: each prints one line saying what it would do.
using UnityEngine;

public class SMSceneManager
{
    public void LoadScreen(string screenId) { Application.LoadLevel(screenId); }
}

public class SMGameEnvironment
{
    public static readonly SMGameEnvironment Instance = new SMGameEnvironment();
    public readonly SMSceneManager SceneManager = new SMSceneManager();
}

public class ZallalinComponent : MonoBehaviour
{
    public virtual void BuySucceeded() { }
}

/// <summary>Billing answers unpaid; only a test's own call to AnswerPaid makes it answer paid.</summary>
public class ZallalinSDK
{
    static readonly ZallalinSDK instance = new ZallalinSDK();
    bool paid;

    public static ZallalinSDK Instance() { return instance; }
    public void AnswerPaid(bool value) { paid = value; }

    public void BillItem(ZallalinComponent buyer, string item)
    {
        Engine.Print("billing: " + item + (paid ? " paid" : " unpaid"));
        if (paid) buyer.BuySucceeded();
    }

    public void ShowInterstisialAdmob(string place) { Engine.Print("ad: interstitial"); }
    public void CloseAdMobeBannerAllTheTime() { Engine.Print("ad: banner closed"); }
    public void CloseAdMobeInterstitialAllTheTime() { Engine.Print("ad: interstitial closed"); }
    public void CloseHouseAdAllTheTime() { Engine.Print("ad: house ad closed"); }
}

namespace GoogleAnalytics
{
    public static class Client
    {
        public static void SendEventHit(string category, string action, string label, long value)
        {
            Engine.Print("analytics: " + category + " " + action + " " + label + " " + value);
        }
    }
}
