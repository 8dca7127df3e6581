/*
 * Runs the game's scene scripts and one channel adapter in a console. It reads the channel name,
 * product id and price from the arguments (defaults Test, 151 and 6), links that channel's SDK,
 * builds GameObjects carrying the scene's scripts, and plays 250 frames of 0.02 s, printing their
 * state every 50th frame. It then logs an error, plays 50 more frames and prints the error report
 * file. Last, it calls the adapter that PlatformMgr created through the PlatformBase members and
 * prints the answers and how many calls reached the SDK. The adapter exists only after the first
 * frame, since PlatformMgr creates it in Start.
 */
using System;
using System.Globalization;
using System.IO;
using Game_Platform;
using UnityEngine;

/// <summary>
/// The host's part, as Unity's player and the game do it: builds a scene, plays frames, then
/// calls the channel adapter as the game would.
/// Usage: dotnet run --project example -- [platform name] [product id] [price]
/// A price with a decimal point is boxed as float (SGCQSANA, ZYTWANA, ZYTWANAMC, ZYTWANAMJJMC),
/// else as int.
/// </summary>
public class Program
{
    public static void Main(string[] args)
    {
        string platformName = args.Length > 0 ? args[0] : "Test";
        string productId = args.Length > 1 ? args[1] : "151";
        string priceText = args.Length > 2 ? args[2] : "6";
        // The float is parsed with the invariant culture, so "5.99" gives 5.99f in any locale;
        // without a decimal point, as with the default "6", the price is boxed as int 6.
        object price = priceText.Contains(".") ? (object)float.Parse(priceText, CultureInfo.InvariantCulture) : int.Parse(priceText);

        // A build links its channel's SDK; YiJie's helper library stands for that channel's.
        ChannelSDK.Link(platformName == "YIJIE" ? typeof(YiJieSDKHelper) : typeof(PlatformMgr).Assembly.GetType("Game_Platform." + platformName + "Platform"));
        // Logger appends to the report rather than overwriting it, so an earlier run's file is
        // removed to keep the printout below to this run's errors.
        if (File.Exists(Logger.ReportPath))
        {
            File.Delete(Logger.ReportPath);
        }

        GameObject cam = new GameObject("Main Camera");
        cam.AddComponent<Camera>();
        cam.transform.position = new Vector3(0f, 0f, -3f);

        GameObject quadX = new GameObject("QuadX");
        quadX.AddComponent<Renderer>();
        quadX.AddComponent<AnimationScrollTextureX>();
        GameObject quadY = new GameObject("QuadY");
        quadY.SetActive(false);
        quadY.AddComponent<Renderer>();
        quadY.AddComponent<AnimationScrollTextureY>().tmpTime = 2f;
        quadY.SetActive(true);

        GameObject face = new GameObject("Face");
        face.transform.position = new Vector3(-2f, 0f, 0f);
        face.AddComponent<FaceToCamara>();

        GameObject nameTag = new GameObject("NameTag");
        nameTag.transform.position = new Vector3(2f, 1f, 0f);
        nameTag.AddComponent<BackToCamara>();
        GameObject label = new GameObject("PlayerName");
        label.transform.parent = nameTag.transform;
        label.transform.localPosition = new Vector3(0.4f, 0.3f, 0f);
        label.AddComponent<UILabel>();

        GameObject turning = new GameObject("Turning");
        GameObject fixedChild = new GameObject("Fixed");
        fixedChild.transform.parent = turning.transform;
        fixedChild.AddComponent<FixRotateX>();

        new GameObject("ErrorCollection").AddComponent<ErrorCollection>();

        PlatformMgr mgr = new GameObject("PlatformListener").AddComponent<PlatformMgr>();
        // This is set before the first frame because PlatformMgr.Start builds the adapter's type
        // name from it, so "Test" gives Game_Platform.TestPlatform.
        mgr.platformName = platformName;

        // Five seconds at 50 frames a second; the camera backs away at one unit a second.
        for (int frame = 1; frame <= 250; frame++)
        {
            cam.transform.position = cam.transform.position - new Vector3(0f, 0f, 0.02f);
            // Time.time still holds the previous frame's time here, since PlayFrame advances it
            // afterwards, so the 90 degrees a second of yaw lags one frame: 0 on the first frame
            // and 448.2 degrees on the last.
            turning.transform.rotation = Quaternion.Euler(new Vector3(0f, Time.time * 90f, 0f));
            PlayerLoop.PlayFrame(0.02f);
            // This prints at frames 50, 100, ..., 250, that is t=1 to t=5; F0 hides the float
            // drift in the summed 0.02 steps.
            if (frame % 50 == 0)
            {
                Console.WriteLine("t=" + Time.time.ToString("F0", CultureInfo.InvariantCulture) + "s"
                    + " scrollX " + quadX.GetComponent<Renderer>().material.mainTextureOffset
                    + " scrollY " + quadY.GetComponent<Renderer>().material.mainTextureOffset
                    + " face forward " + face.transform.forward
                    + " tag forward " + nameTag.transform.forward + " scale " + nameTag.transform.localScale
                    + " label " + label.transform.localPosition
                    + " parent " + turning.transform.rotation + " fixed " + fixedChild.transform.rotation);
            }
        }

        Debug.LogError("An error the game logged");
        // A second of frames is played before the report is read, so per-frame scripts have a
        // chance to write the logged error out; if no file exists, "(none)" is printed.
        for (int frame = 0; frame < 50; frame++)
        {
            PlayerLoop.PlayFrame(0.02f);
        }
        Console.WriteLine("Error report (" + Logger.ReportPath + "):");
        Console.WriteLine(File.Exists(Logger.ReportPath) ? File.ReadAllText(Logger.ReportPath) : "(none)");
        Console.WriteLine("SDK ready: " + mgr.isSDKInitComplete);

        PlatformBase platform = mgr.platform;
        platform.Login();
        platform.SubmitUserConfig("10001", "Hero", "12", 3, "Server 3", 1700000000, 1700003600, "1", 500, 2, "Party");
        // Pay's arguments are positional; the second is the price boxed above as int or float, and
        // the adapter decides what each position means.
        platform.Pay("10001", price, "300 gold", productId, "3", "Hero", "com.example.game", "600", "Server 3", "order-0001",
            "P001", "game", "g" + productId, "1", "0", 1, "TWD", 600);
        Console.WriteLine("IsPaying(" + productId + "): " + platform.IsPaying(productId));
        platform.ChoosePayWay();
        platform.DownloadGame("https://example.com/game.apk", "Game");
        Console.WriteLine("IDFA: " + platform.GetPhoneIDFA());
        platform.WechatInit();
        platform.XGInit("10001");
        platform.BindPhone();
        platform.DataTrackInit();
        platform.DataTrackRegist("10001", "3");
        platform.DataTrackLogin("10001", "3", 12);
        platform.DataTrackPayStart("order-0001", "store", "TWD", 6f);
        platform.DataTrackPaySuccess("order-0001", "store", "TWD", 6f);
        platform.DataTrackStop();
        platform.ShowUserCenter(3, "10001");
        platform.Logout();
        if (platformName == "YIJIE")
        {
            YiJieSDKHelper.Exit();
        }

        Console.WriteLine("Package name: " + platform.GetPackageName());
        Console.WriteLine("Bundle id: " + platform.GetBundleID());
        Console.WriteLine("XUPorter mods: " + platform.GetXCProjmods());
        Console.WriteLine("IsShowAccount " + platform.IsShowAccount() + ", IsGooglePlay " + platform.IsGooglePlay()
            + ", isOpenDoubelPay " + platform.isOpenDoubelPay() + ", IsInternalVersion " + platform.IsInternalVersion());
        // This counts calls made on the Android activity and calls recorded from native entry
        // points alike, since both go through ChannelSDK.Record.
        Console.WriteLine(ChannelSDK.Calls.Count + " calls reached the SDK.");
    }
}
