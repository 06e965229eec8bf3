// Stand-in for the AMoAd Unity plug-in (interstitial ads): an ad counts as loaded after LoadInterstitialAd; Show prints it.
using System;
using System.Collections.Generic;

public static class AMoAdUnityPlugin
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void RegisterInterstitialAd(string sid) { }
    public static void SetInterstitialPortraitPanel(string sid, string imageName) { }
    public static void SetInterstitialDialogShown(string sid, bool shown) { }
    public static void LoadInterstitialAd(string sid) { loaded.Add(sid); }
    public static bool IsLoadedInterstitialAd(string sid) { return loaded.Contains(sid); }
    public static void ShowInterstitialAd(string sid) { Console.WriteLine("[ad] amoad interstitial " + sid); }
}
