// Stand-in for the ads service's UM_AdManager: no ad network. A load succeeds at once and raises
// OnInterstitialLoaded; a shown interstitial is printed and counted.
using System;

public static class UM_AdManager
{
    public static event Action OnInterstitialLoaded;

    // Host side: what the game asked of the service.
    public static bool IsInited { get; internal set; }
    public static int InterstitialsShown;

    public static void Init() { IsInited = true; }

    public static void LoadInterstitialAd()
    {
        if (OnInterstitialLoaded != null) OnInterstitialLoaded();
    }

    public static void ShowInterstitialAd()
    {
        InterstitialsShown++;
        Console.WriteLine("[ads] interstitial shown");
    }
}
