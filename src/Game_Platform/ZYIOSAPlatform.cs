/*
 * Connects the game's platform calls to native iOS functions linked into the app through
 * DllImport("__Internal"), and reports a fixed display name and bundle ID. A purchase looks up the
 * game's product ID in GetPayInfo, whose records always embed a fixed package literal and a "TW_"
 * prefix. It then sends the record's first two fields, three URLs from Setting and
 * PlatformMgr.instance.sdkUrl to native pay. Role data is converted with ToString, so positions in
 * the caller's array carry the meaning.
 */
using System.Runtime.InteropServices;

namespace Game_Platform
{
    public class ZYIOSAPlatform : PlatformBase
    {
        [DllImport("__Internal")]
        private static extern void APPSInit(string appid, string appkey);

        [DllImport("__Internal")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

        [DllImport("__Internal")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior);

        [DllImport("__Internal")]
        private static extern void APPSLogout();

        [DllImport("__Internal")]
        private static extern bool APPIsPaying(string productID);

        [DllImport("__Internal")]
        private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl, string sdkUrl);

        [DllImport("__Internal")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal")]
        private static extern string iOSgetIDFA();

        public ZYIOSAPlatform()
        { }

        public override void Init()
        {
            string appid = "YOUR_APP_ID";
            string appkey = "YOUR_APP_KEY";
            APPSInit(appid, appkey);
        }

        //登陆SDK
        public override void Login()
        {
            // NOTIFY_URL1 doubles as Pay's iosNotifyurl, and ABORDER_URL as Pay's obOrderUrl, so
            // both calls share these endpoints.
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }

        //提交用户配置
        public override void SubmitUserConfig(params object[] paramList)
        {
            // Ten elements cover index 9, the highest index read; a null array throws instead of
            // returning.
            if (paramList.Length < 10)
                return;

            // Each element is stringified, so a null element throws NullReferenceException. Order
            // sent: 0 role ID, 1 name, 3 server ID, 4 server name, 2 level, 9 VIP level, 7
            // behavior.
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(),
                paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString());
        }

        //登出SDK
        public override void Logout()
        {
            APPSLogout();
        }

        //支付是否正常
        public override bool IsPaying(string productId)
        {
            // The package name passed here has no effect, because GetPayInfo overwrites it.
            // Example: "155" yields "TW_SGC_gacraze_t60g6480|4|6480元宝", and arr[0] is everything
            // before the first '|'.
            string info = GetPayInfo(productId, PlatformMgr.instance.packageName);
            var arr = info.Split('|');
            return APPIsPaying(arr[0]);
        }

        //支付
        public override void Pay(params object[] paramList)
        {
            // Fourteen elements are required, although only indices 1, 3 and 9 are read below.
            if (paramList.Length < 14)
                return;

            var product = (string)paramList[3];

            string info = GetPayInfo(product, PlatformMgr.instance.packageName);
            var arr = info.Split('|');

            // arr[1] exists only for an ID GetPayInfo recognises. Index 1 is unboxed as the int
            // price and index 9 cast as the order string. Two further parameters come from
            // Setting.ABORDER_URL and PlatformMgr.instance.sdkUrl.
            APPSPay(Setting.APPPAY_WAY, arr[0], arr[1],
                    Setting.NOTIFY_URL, (int)paramList[1],
                    (string)paramList[9], Setting.NOTIFY_URL1, Setting.ABORDER_URL, PlatformMgr.instance.sdkUrl);
        }

        public string GetABPayNotifyrul(string packageName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns "storeID|index|label", where storeID is "TW_SGC_" + a fixed package literal +
        /// "_" + a per-product suffix, and index runs 1 to 21 in case order. Unmatched IDs, null
        /// included, return string.Empty.
        /// </summary>
        public string GetPayInfo(string productid, string packageName)
        {
            // The argument is replaced before formatting, so every ID uses this literal whatever
            // callers pass.
            packageName = "gacraze";
            switch (productid)
            {
                case "101":
                    return string.Format("TW_SGC_{0}_m1t4g250|1|超值月卡", packageName);
                case "102":
                    return string.Format("TW_SGC_{0}_m1t10g680|2|至尊月卡", packageName);
                case "103":
                    return string.Format("TW_SGC_{0}_m1t30g1980|3|永久月卡", packageName);
                case "155":
                    return string.Format("TW_SGC_{0}_t60g6480|4|6480元宝", packageName);
                case "154":
                    return string.Format("TW_SGC_{0}_t50g3280|5|3280元宝", packageName);
                case "153":
                    return string.Format("TW_SGC_{0}_t30g1980|6|1980元宝", packageName);
                case "152":
                    return string.Format("TW_SGC_{0}_t15g980|7|980元宝", packageName);
                case "151":
                    return string.Format("TW_SGC_{0}_t5g300|8|300元宝", packageName);
                case "150":
                    return string.Format("TW_SGC_{0}_t1g60|9|60元宝", packageName);
                case "201":
                    return string.Format("TW_SGC_{0}_ttlb1|10|1元礼包", packageName);
                case "202":
                    return string.Format("TW_SGC_{0}_ttlb3|11|3元礼包", packageName);
                case "203":
                    return string.Format("TW_SGC_{0}_ttlb6|12|6元礼包", packageName);
                case "251":
                    return string.Format("TW_SGC_{0}_dbqba1|13|神秘1元礼包", packageName);
                case "252":
                    return string.Format("TW_SGC_{0}_dbqba3|14|神秘3元礼包", packageName);
                case "253":
                    return string.Format("TW_SGC_{0}_dbqba6|15|神秘6元礼包", packageName);
                case "254":
                    return string.Format("TW_SGC_{0}_dbqbb3|16|华丽3元礼包", packageName);
                case "255":
                    return string.Format("TW_SGC_{0}_dbqbb6|17|华丽6元礼包", packageName);
                case "256":
                    return string.Format("TW_SGC_{0}_dbqbb8|18|华丽8元礼包", packageName);
                case "257":
                    return string.Format("TW_SGC_{0}_dbqbc6|19|至尊6元礼包", packageName);
                case "258":
                    return string.Format("TW_SGC_{0}_dbqbc8|20|至尊8元礼包", packageName);
                case "259":
                    return string.Format("TW_SGC_{0}_dbqbc12|21|至尊12元礼包", packageName);
                default:
                    return string.Empty;
            }
        }

        public override void DownloadGame(params object[] paramList)
        {
            // Two elements are required, yet only index 0, as text, is handed to native code.
            if (paramList.Length < 2)
                return;

            APPSDownloadGame(paramList[0].ToString());
        }

        public override string GetPhoneIDFA()
        {
            return iOSgetIDFA();
        }

        public override string GetPackageName()
        {
            // Returns a fixed display name; the bundle ID below is likewise hard-coded.
            return "三國大亂逗";
        }

        public override string GetBundleID()
        {
            return "com.xflrk.mjj";
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {

        }

        public override void WechatInit()
        {

        }

        public override string GetXCProjmods()
        {
            // Resolves to the ZYIOS.projmods file under Assets/Editor/XUPorter/Mods when
            // Application.dataPath is the editor's Assets folder.
            return UnityEngine.Application.dataPath + "/Editor/XUPorter/Mods/ZYIOS.projmods";
        }

        public override bool IsShowAccount()
        {
            return false;
        }
    }
}
