// Stand-in for the AdmobAd ad plug-in (an ad service, not rebuilt here): it shows no ad and
// records what was asked in the engine's log.
using UnityEngine;

public class AdmobAd
{
    private static AdmobAd instance = new AdmobAd();

    public static AdmobAd Instance()
    {
        return instance;
    }

    public void LoadInterstitialAd(bool isTest)
    {
        Engine.events.Add("ad: interstitial loaded");
    }

    public void ShowInterstitialAd()
    {
        Engine.events.Add("ad: interstitial shown");
    }
}
