// Stand-in for the Unity Ads service: ready once initialized; it says on the console what it shows.
using System;

namespace UnityEngine.Advertisements;

public static class Advertisement
{
    static bool initialized;

    public static void Initialize(string gameId, bool testMode) => initialized = true;

    public static bool IsReady() => initialized;

    public static void Show() => Console.WriteLine("Unity Ads: ad shown");
}
