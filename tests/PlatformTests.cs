/*
 * Drives the channel adapters the way the game's host does and checks the calls that reach the
 * channel SDK, which ChannelSDK records as text in ChannelSDK.Calls. Host.Platform starts a fresh
 * scene with PlatformMgr, lets its first frame create the adapter and then clears the record, so
 * what a test asserts afterwards holds only its own calls; the start-up tests use Host.Start,
 * which keeps them. Role and purchase values come from the fixed lists in Host.Role and
 * Host.Purchase, so each expected string is those values laid out per channel. Lists cut too short
 * must send nothing, and the YiJie tests also parse the JSON that adapter builds.
 */
using System;
using System.Collections.Generic;
using Game_Platform;
using UnityEngine;
using Xunit;

public class PlatformTests
{
    /// <summary>
    /// Gives the text of the stub's current activity; the YiJie calls print that object as their
    /// first argument, so their expected strings are built from it rather than written out.
    /// </summary>
    private static string Activity()
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            return jc.GetStatic<AndroidJavaObject>("currentActivity").GetRawObject().ToString();
        }
    }

    [Theory]
    [InlineData("Test", null)]
    [InlineData("JTANE", "HXInit()")]
    [InlineData("HXIOSA", "APPSInit(YOUR_APP_ID, YOUR_APP_KEY)")]
    [InlineData("MLIOSA", "APPSInit(YOUR_APP_ID, YOUR_APP_KEY, YOUR_APP_SECRET, YOUR_RSA_PUBLIC_KEY, YOUR_CHANNEL_ID)")]
    public void StartUpCreatesTheNamedAdapterAndInitialisesItsSdk(string name, string init)
    {
        PlatformMgr mgr = Host.Start(name);

        Assert.Equal(name + "Platform", mgr.platform.GetType().Name);
        // Each channel adapter here sends exactly one initialisation call during the first frame,
        // and the Test adapter sends none.
        Assert.Equal(init == null ? new string[0] : new[] { init }, ChannelSDK.Calls);
        // Only the Test adapter reports its SDK initialised after that frame; for the others
        // isSDKInitComplete stays false even though their init call went out.
        Assert.Equal(name == "Test", mgr.isSDKInitComplete);
    }

    [Fact]
    public void LoginAndLogoutReachTheSdk()
    {
        PlatformBase android = Host.Platform("LYANA");
        android.Login();
        android.Logout();
        // On LYANA, Logout goes out as an account switch rather than as a logout call.
        Assert.Equal(new[] { "HXLogin()", "HXSwitchAccount()" }, ChannelSDK.Calls);

        PlatformBase ios = Host.Platform("JTIOSA", "SGC");
        ios.Login();
        ios.Logout();
        // The JTIOSA login carries the package name given to Host.Platform, here SGC, as its first
        // argument.
        Assert.Equal(new[] { "APPSLogin(SGC, , , False)", "APPSLogout()" }, ChannelSDK.Calls);
    }

    [Theory]
    [InlineData("JTANE", "HXSubmitUserConfig(10001, Hero, 12, 3, Server 3, 1700000000, 1700003600, 1)")]
    [InlineData("HXIOSA", "APPSSubmitUserGameData(10001, Hero, 3, Server 3, 12, 2, 1)")]
    [InlineData("QSMSG", "APPSSubmitUserGameData(10001, Hero, 12, 3, Server 3, 1700000000, 1700003600, 1)")]
    [InlineData("QWIOS", "APPSSubmitUserGameData(10001, Hero, 3, Server 3, 12, 2, 1, 1700000000)")]
    [InlineData("WYIOS", "APPSSubmitUserGameData(10001, Hero, 3, Server 3, 12, 2, 1, 1700000000, 1700003600, 500, Party)")]
    public void RoleDataGoesInTheChannelsLayout(string name, string expected)
    {
        // Role indices are 0 id, 1 name, 2 level, 3 server id, 4 server name, 5 and 6 times, 7
        // behaviour, 8 balance, 9 VIP, 10 party; HXIOSA, for one, sends 0, 1, 3, 4, 2, 9, 7, so
        // level 12 follows the server name and both times are dropped.
        Host.Platform(name).SubmitUserConfig(Host.Role());

        Assert.Equal(new[] { expected }, ChannelSDK.Calls);
    }

    [Theory]
    [InlineData("HXIOSA", "APPSPay(, TW_SGC_HXTWIOSA_t5g300, 8, , 6, order-0001, , , )")]
    [InlineData("QSMSG", "APPSPay(10001, P001, 600, 300元寶, com.ixvanor.msg.handios5, 6, order-0001)")]
    [InlineData("QWIOS", "APPSPay(SGC__t5g300, 8, , 6, order-0001, , 300 gold)")]
    [InlineData("WYIOS", "APPSPay(, SGC__t5g300, 8, , 6, order-0001, , 300 gold)")]
    [InlineData("WAIOS", "APPSPay(, SGC__t5g300, 8, , 6, order-0001, , 300元宝)")]
    [InlineData("SFRZIOS", "APPSPay(, SGC_SGC_t5g300, 8, , 6, order-0001, , 300 gold)")]
    [InlineData("JTANE", "HXPay(10001, 6, 300 gold, 151, 3, Hero, com.example.game, SGC, 600, Server 3, order-0001, P001, game, g151, 1, 1)")]
    [InlineData("MLTWANA", "HXPay(10001, 6, 300 gold, 151, 3, Hero, 萌將決, com.example.game, 600, Server 3, order-0001, P001, game, g151, 1, 1, TWD, 600)")]
    [InlineData("WYANA", "HXPay(10001, 6, 300 gold, 151, 3, Hero, com.example.game, 迷你三国志, 600, Server 3, order-0001, P001, game, g151, 1)")]
    public void APurchaseGoesToTheStoreProductInTheChannelsLayout(string name, string expected)
    {
        // JTANE, MLTWANA and WYANA send the caller's product id 151 fourth, after the price 6,
        // while the iOS adapters send a store product id looked up for 151 instead; MLTWANA and
        // WYANA also put a fixed title of their own among the values.
        Host.Platform(name, "SGC").Pay(Host.Purchase("151", 6));

        Assert.Equal(new[] { expected }, ChannelSDK.Calls);
    }

    [Fact]
    public void AFloatPriceGoesThroughItsTextAsADouble()
    {
        Host.Platform("ZYTWANAMJJMC").Pay(Host.Purchase("151", 0.99f));

        // Widened straight to double, 0.99f would print as 0.9900000095367432; the expected 0.99
        // shows the price goes through its text first.
        Assert.Equal(new[] { "HXPay(10001, 0.99, 300 gold, 151, 3, Hero, 萌將決, com.example.game, 600, Server 3, order-0001, P001, game, g151, 1, )" }, ChannelSDK.Calls);
        // SGCQSANA's Pay throws InvalidCastException on the boxed int 6 that the other adapters
        // take, and the test pins that.
        Assert.Throws<InvalidCastException>(() => Host.Platform("SGCQSANA").Pay(Host.Purchase("151", 6)));
    }

    [Fact]
    public void IsPayingAsksTheStoreAndBillingAnswersUnpaid()
    {
        PlatformBase ios = Host.Platform("HXIOSA");
        Assert.False(ios.IsPaying("151"));
        // The iOS adapter asks the SDK with the store product id, not 151, and returns the SDK's
        // answer, which here follows ChannelSDK.Paying.
        Assert.Equal(new[] { "APPIsPaying(TW_SGC_HXTWIOSA_t5g300)" }, ChannelSDK.Calls);

        ChannelSDK.Paying = true;
        Assert.True(ios.IsPaying("151"));
        // JTANE answers false even with ChannelSDK.Paying set.
        Assert.False(Host.Platform("JTANE").IsPaying("151"));
    }

    [Fact]
    public void ChoosePayWaySendsOneOfThreeCodes()
    {
        PlatformBase ios = Host.Platform("JTIOS");
        foreach (string way in new[] { "", "ALL", "all" })
        {
            Setting.APPPAY_WAY = way;
            ios.ChoosePayWay();
        }

        // An empty way gives 0, "ALL" gives 2 and "all" gives 1, so the way is matched with its
        // case.
        Assert.Equal(new[] { "APPSChoosePayWay(0)", "APPSChoosePayWay(2)", "APPSChoosePayWay(1)" }, ChannelSDK.Calls);
    }

    [Fact]
    public void DownloadGameSendsTheAddressAndOnAndroidTheAppName()
    {
        Host.Platform("HXIOSC").DownloadGame("https://example.com/game.apk", "Game");
        Assert.Equal(new[] { "APPSDownloadGame(https://example.com/game.apk)" }, ChannelSDK.Calls);

        // YiJie sends the app name after the address, which the HXIOSC call leaves out.
        Host.Platform("YIJIE").DownloadGame("https://example.com/game.apk", "Game");
        Assert.Equal(new[] { "DownLoadGame(https://example.com/game.apk, Game)" }, ChannelSDK.Calls);
    }

    [Fact]
    public void TheAdvertisingIdIsTheAllZeroIdOfALimitedDevice()
    {
        Assert.Equal("00000000-0000-0000-0000-000000000000", Host.Platform("XGIOS").GetPhoneIDFA());
        Assert.Equal("", Host.Platform("QMANA").GetPhoneIDFA());
    }

    [Fact]
    public void WechatPushAndPhoneBindingReachTheSdk()
    {
        PlatformBase android = Host.Platform("WYANA");
        // WYANA's WeChat init sends a fixed app id of its own, while XGInit passes on the id it is
        // given.
        android.WechatInit();
        android.XGInit("10001");
        android.BindPhone();

        Assert.Equal(new[] { "WXInit(YOUR_APP_ID)", "XGInit(10001)", "HXBindPhone()" }, ChannelSDK.Calls);
    }

    [Fact]
    public void DataTrackingEventsReachTheSdk()
    {
        PlatformBase android = Host.Platform("JTANE");
        android.DataTrackInit();
        android.DataTrackRegist("10001", "3");
        android.DataTrackLogin("10001", "3", 12);
        android.DataTrackPayStart("order-0001", "store", "TWD", 6.5f);
        android.DataTrackPaySuccess("order-0001", "store", "TWD", 6.5f);
        android.DataTrackStop();

        // The float 6.5f prints as 6.5, and DataTrackStop goes out as TrackExit.
        Assert.Equal(new[] { "TrackInit(YOUR_TRACKING_APP_KEY, DalreRioWDSGE)", "TrackRegist(10001, 3)", "TrackLogin(10001, 3, 12)",
            "TrackPayStart(order-0001, store, TWD, 6.5)", "TrackPaySuccess(order-0001, store, TWD, 6.5)", "TrackExit()" }, ChannelSDK.Calls);
        // MJANA's DataTrackInit sends no call at all.
        Host.Platform("MJANA").DataTrackInit();
        Assert.Empty(ChannelSDK.Calls);
    }

    [Fact]
    public void ChannelFactsComeFromTheAdapterOrTheBase()
    {
        PlatformBase android = Host.Platform("MLTWANA");
        // MLTWANA's package name is the title its HXPay call also carries, kept apart from the
        // bundle id.
        Assert.Equal("萌將決", android.GetPackageName());
        Assert.Equal("com.quanetro.mjj", android.GetBundleID());
        // MLTWANA gives no projmods path, while HXIOSA's points under Application.dataPath.
        Assert.Equal("", android.GetXCProjmods());
        Assert.True(android.IsGooglePlay());
        Assert.False(android.IsShowAccount());
        Assert.False(android.isOpenDoubelPay());

        PlatformBase ios = Host.Platform("HXIOSA");
        Assert.Equal(Application.dataPath + "/Editor/XUPorter/Mods/HXTWIOS.projmods", ios.GetXCProjmods());
        Assert.True(ios.IsShowAccount());
        Assert.True(ios.isOpenDoubelPay());
        Assert.False(ios.IsInternalVersion());
        // ShowUserCenter on HXIOSA reaches no SDK call.
        ios.ShowUserCenter(3, "10001");
        Assert.Empty(ChannelSDK.Calls);

        Assert.True(Host.Platform("Test").IsInternalVersion());
    }

    [Fact]
    public void YiJieInitsWithItsListenerAndRunsLoginPayLogoutAndExit()
    {
        PlatformMgr mgr = Host.Start("YIJIE");
        string h = Activity();
        // Start-up has already recorded setLoginListener ahead of HXInit, naming the
        // PlatformListener object that Host.Start created.
        mgr.platform.Login();
        mgr.platform.Pay(Host.Purchase("151", 6));
        mgr.platform.Logout();
        // Exit is called on YiJieSDKHelper itself, not through the adapter.
        YiJieSDKHelper.Exit();

        Assert.Equal(new[] { "setLoginListener(" + h + ", PlatformListener, LoginResult)", "HXInit()", "login(" + h + ", Login)",
            "pay(" + h + ", PlatformListener, 6, 300 gold, 1, order-0001, , PayResult)", "logout(" + h + ", LoginOut)",
            "exit(" + h + ", PlatformListener, ExitResult)" }, ChannelSDK.Calls);
    }

    [Fact]
    public void YiJieSendsTheRoleDataAsJSONUnderTheTypeAndAsTheLoginRole()
    {
        Host.Platform("YIJIE").SubmitUserConfig(Host.Role());
        string h = Activity();

        // One setRoleData call is expected, then two setData calls carrying the same JSON.
        Assert.Equal(3, ChannelSDK.Calls.Count);
        Assert.Equal("setRoleData(" + h + ", 10001, Hero, 12, 3, Server 3)", ChannelSDK.Calls[0]);
        // The JSON is cut from the second call by removing its prefix and the closing parenthesis,
        // and must then appear unchanged in the third call under loginGameRole.
        string json = ChannelSDK.Calls[1].Substring(("setData(" + h + ", 1, ").Length).TrimEnd(')');
        Assert.Equal("setData(" + h + ", loginGameRole, " + json + ")", ChannelSDK.Calls[2]);
        SFJSONObject role = new SFJSONObject(json);
        // Numbers arrive as text in the JSON: server id 3 becomes zoneId "3" and balance 500
        // becomes "500"; roleLevelMTime is -1, a value no role entry supplies.
        Assert.Equal("3", role.get("zoneId"));
        Assert.Equal("500", role.get("balance"));
        Assert.Equal("2", role.get("vip"));
        Assert.Equal("Party", role.get("partyName"));
        Assert.Equal("1700000000", role.get("roleCTime"));
        Assert.Equal("-1", role.get("roleLevelMTime"));
    }

    [Fact]
    public void YiJiePackageYJYYBSendsZoneOneAndAnEmptyPartyAsNoParty()
    {
        object[] role = Host.Role();
        // Index 10 is the party name.
        role[10] = "";
        Host.Platform("YIJIE", "YJYYB").SubmitUserConfig(role);

        // YJYYB sends zone 1 in place of server id 3 here and in the JSON, and an empty party name
        // goes into the JSON as 无帮派.
        Assert.EndsWith(", 10001, Hero, 12, 1, Server 3)", ChannelSDK.Calls[0]);
        Assert.Contains("\"zoneId\":\"1\"", ChannelSDK.Calls[1]);
        Assert.Contains("\"partyName\":\"无帮派\"", ChannelSDK.Calls[1]);
    }

    [Fact]
    public void PayInfoTablesUseTheirFixedPackageCodeOrTheCallers()
    {
        // Each entry is the store product id, a number and a name joined by |; QSMSG's entry has
        // no number.
        Assert.Equal("TW_SGC_SJDZZ_m1t4g250|1|超值月卡", new JTIOSAPlatform().GetPayInfo("101", "SGC"));
        Assert.Equal("TW_SGC_DZG_dbqbc12|21|至尊12元礼包", new JTIOSDPlatform().GetPayInfo("259", "SGC"));
        Assert.Equal("SGC_SGC_t1g60|9|60元宝", new JTIOSPlatform().GetPayInfo("150", "SGC"));
        Assert.Equal("com.ixvanor.msg.handios10|超值禮包", new QSMSGPlatform().GetPayInfo("101", "SGC"));
        // An id missing from the table, and a null id, give an empty string rather than an
        // exception.
        Assert.Equal("", new HXIOSAPlatform().GetPayInfo("999", "SGC"));
        Assert.Equal("", new JTIOSAPlatform().GetPayInfo(null, "SGC"));
    }

    [Fact]
    public void AnUnknownProductAsksAboutNothingAndStartsNoPurchase()
    {
        PlatformBase ios = Host.Platform("JTJPZG");
        // For an unknown product IsPaying asks the SDK with an empty id and answers false.
        Assert.False(ios.IsPaying("999"));
        // Pay throws IndexOutOfRangeException before reaching the SDK, so the IsPaying query stays
        // the only recorded call.
        Assert.Throws<IndexOutOfRangeException>(() => ios.Pay(Host.Purchase("999", 6)));

        Assert.Equal(new[] { "APPIsPaying()" }, ChannelSDK.Calls);
    }

    [Fact]
    public void ShortListsSendNothing()
    {
        object[] purchase = Host.Purchase("151", 6);
        // Each list is cut below the length its adapter reads, here 15 of 18 pay values and 13 for
        // HXIOSB, and the adapter must then skip the call instead of throwing.
        Host.Platform("JTANE").Pay(new List<object>(purchase).GetRange(0, 15).ToArray());
        Host.Platform("HXIOSB").Pay(new List<object>(purchase).GetRange(0, 13).ToArray());
        Host.Platform("XGIOS").SubmitUserConfig(new List<object>(Host.Role()).GetRange(0, 9).ToArray());
        Host.Platform("YIJIE").SubmitUserConfig(new List<object>(Host.Role()).GetRange(0, 10).ToArray());
        // Called without an app name, QMANB's DownloadGame sends nothing.
        Host.Platform("QMANB").DownloadGame("https://example.com/game.apk");

        Assert.Empty(ChannelSDK.Calls);
    }

    [Fact]
    public void ListsShorterThanTheHighestEntryReadSendNothing()
    {
        foreach (string name in new[] { "JTIOS", "JTIOSD", "JTIOSE", "JTIOSF", "JXIOS", "MLIOSA", "QWIOS", "SFRZIOS", "WAIOS" })
        {
            // Nine role values end at index 8, the balance, so the VIP level and party are
            // missing; each adapter here must send nothing rather than fail.
            Host.Platform(name).SubmitUserConfig(new List<object>(Host.Role()).GetRange(0, 9).ToArray());
            Assert.Empty(ChannelSDK.Calls);
        }
        PlatformBase android = Host.Platform("MLTWANA");
        android.SubmitUserConfig(new List<object>(Host.Role()).GetRange(0, 8).ToArray());
        // MLTWANA's pay call ends with TWD and 600, the values at indices 16 and 17, so 17 values
        // lack the last one it reads.
        android.Pay(new List<object>(Host.Purchase("151", 6)).GetRange(0, 17).ToArray());
        Assert.Empty(ChannelSDK.Calls);
    }
}
