// Stand-in for the Chartboost ad service: it shows an interstitial only at a location that was
// cached, and says so on the console.
using System;
using System.Collections.Generic;

namespace ChartboostSDK;

public enum CBLocation { MainMenu, Pause }

public static class Chartboost
{
    static HashSet<CBLocation> cached = new();

    public static void cacheInterstitial(CBLocation location) => cached.Add(location);

    public static void showInterstitial(CBLocation location)
    {
        if (cached.Contains(location))
        {
            Console.WriteLine("Chartboost: interstitial shown at " + location);
        }
    }
}
