using System;
using Game_Platform;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts a scene with PlatformMgr on "PlatformListener" as the game's host does, with the SDK of
/// the named platform linked, and plays the first frame so that Start creates the adapter.
/// </summary>
public static class Host
{
    public static PlatformMgr Start(string platformName, string packageName = "")
    {
        PlayerLoop.NewScene();
        ChannelSDK.Calls.Clear();
        ChannelSDK.Paying = false;
        Setting.APPPAY_WAY = string.Empty;
        Type platformType = typeof(PlatformMgr).Assembly.GetType("Game_Platform." + platformName + "Platform");
        ChannelSDK.Link(platformName == "YIJIE" ? typeof(YiJieSDKHelper) : platformType);
        PlatformMgr mgr = new GameObject("PlatformListener").AddComponent<PlatformMgr>();
        mgr.platformName = platformName;
        mgr.packageName = packageName;
        PlayerLoop.PlayFrame(0.02f);
        return mgr;
    }

    public static PlatformBase Platform(string platformName, string packageName = "")
    {
        PlatformBase platform = Start(platformName, packageName).platform;
        ChannelSDK.Calls.Clear();
        return platform;
    }

    /// <summary>
    /// Eleven role values as the game sends them: role id, role name, level, server id, server
    /// name, register time, current time, behaviour, balance, VIP level, party name.
    /// </summary>
    public static object[] Role()
    {
        return new object[] { "10001", "Hero", "12", 3, "Server 3", 1700000000, 1700003600, "1", 500, 2, "Party" };
    }

    /// <summary>
    /// Eighteen pay values as the game sends them, with the price boxed as the caller gives it.
    /// </summary>
    public static object[] Purchase(string productId, object price)
    {
        return new object[] { "10001", price, "300 gold", productId, "3", "Hero", "com.example.game", "600", "Server 3", "order-0001",
            "P001", "game", "g151", "1", "0", 1, "TWD", 600 };
    }
}
