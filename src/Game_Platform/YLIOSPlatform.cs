/*
 * Bridges the game's platform layer to native iOS functions linked into the app through
 * DllImport("__Internal"). Init hands a fixed app ID and key to native initialisation. Purchases
 * translate the game's product ID through GetPayInfo's '|'-separated records before calling native
 * pay or pay-state checks. Role data is stringified element by element, so callers must keep each
 * value at its expected index.
 */
using System.Runtime.InteropServices;

namespace Game_Platform
{
    public class YLIOSPlatform : PlatformBase
    {
        [DllImport("__Internal")]
        private static extern void APPSInit(string appid, string appkey);

        [DllImport("__Internal")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

        /// <summary>
        /// Supplies the {0} part of the store product IDs built by GetPayInfo for IsPaying and Pay;
        /// Login uses PlatformMgr.instance.packageName instead.
        /// </summary>
        string k_packageName = string.Empty;

        [DllImport("__Internal")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior, string registerTime);

        [DllImport("__Internal")]
        private static extern void APPSLogout();

        [DllImport("__Internal")]
        private static extern bool APPIsPaying(string productID);

        [DllImport("__Internal")]
        private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl);

        [DllImport("__Internal")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal")]
        private static extern string iOSgetIDFA();

        public YLIOSPlatform()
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
            // NOTIFY_URL1 reaches native code both here and as Pay's iosNotifyurl. AUTO_LOGIN is
            // sent as its ToString text.
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }

        //提交用户配置
        public override void SubmitUserConfig(params object[] paramList)
        {
            // Ten elements cover index 9, the highest one read; a null array throws here instead
            // of returning.
            if (paramList.Length < 10)
                return;

            // Every value goes through ToString, so element types are free, but a null element
            // throws. Order sent: 0 role ID, 1 name, 3 server ID, 4 server name, 2 level, 9 VIP
            // level, 7 behavior, 5 register time.
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(),
                paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString(), paramList[5].ToString());
        }

        //登出SDK
        public override void Logout()
        {
            APPSLogout();
        }

        //支付是否正常
        public override bool IsPaying(string productId)
        {
            // Example: "201" becomes "SGC_" + k_packageName + "_ttlb1|10|1元礼包", so arr[0] is the
            // store product ID. An unknown ID leaves arr[0] empty.
            string info = GetPayInfo(productId, k_packageName);
            var arr = info.Split('|');
            return APPIsPaying(arr[0]);
        }

        //支付
        public override void Pay(params object[] paramList)
        {
            // Fourteen elements are required, although only indices 1, 3 and 9 are read. A shorter
            // array returns with no native call.
            if (paramList.Length < 14)
                return;

            var product = (string)paramList[3];

            string info = GetPayInfo(product, k_packageName);
            var arr = info.Split('|');

            // arr[1] is the record's table index and exists only for an ID present in GetPayInfo.
            // Index 1 must be a boxed int price, and index 9 the order string.
            APPSPay(Setting.APPPAY_WAY, arr[0], arr[1],
                    Setting.NOTIFY_URL, (int)paramList[1],
                    (string)paramList[9], Setting.NOTIFY_URL1);
        }

        public string GetABPayNotifyrul(string packageName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Returns "storeID|index|label" for 21 known IDs. storeID is "SGC_" + packageName + "_" +
        /// a fixed suffix, and index follows case order from 1 to 21. Any other ID, including null,
        /// returns string.Empty.
        /// </summary>
        public string GetPayInfo(string productid, string packageName)
        {
            switch (productid)
            {
                case "101":
                    return string.Format("SGC_{0}_m1t4g250|1|超值月卡", packageName);
                case "102":
                    return string.Format("SGC_{0}_m1t10g680|2|至尊月卡", packageName);
                case "103":
                    return string.Format("SGC_{0}_m1t30g1980|3|永久月卡", packageName);
                case "155":
                    return string.Format("SGC_{0}_t60g6480|4|6480元宝", packageName);
                case "154":
                    return string.Format("SGC_{0}_t50g3280|5|3280元宝", packageName);
                case "153":
                    return string.Format("SGC_{0}_t30g1980|6|1980元宝", packageName);
                case "152":
                    return string.Format("SGC_{0}_t15g980|7|980元宝", packageName);
                case "151":
                    return string.Format("SGC_{0}_t5g300|8|300元宝", packageName);
                case "150":
                    return string.Format("SGC_{0}_t1g60|9|60元宝", packageName);
                case "201":
                    return string.Format("SGC_{0}_ttlb1|10|1元礼包", packageName);
                case "202":
                    return string.Format("SGC_{0}_ttlb3|11|3元礼包", packageName);
                case "203":
                    return string.Format("SGC_{0}_ttlb6|12|6元礼包", packageName);
                case "251":
                    return string.Format("SGC_{0}_dbqba1|13|神秘1元礼包", packageName);
                case "252":
                    return string.Format("SGC_{0}_dbqba3|14|神秘3元礼包", packageName);
                case "253":
                    return string.Format("SGC_{0}_dbqba6|15|神秘6元礼包", packageName);
                case "254":
                    return string.Format("SGC_{0}_dbqbb3|16|华丽3元礼包", packageName);
                case "255":
                    return string.Format("SGC_{0}_dbqbb6|17|华丽6元礼包", packageName);
                case "256":
                    return string.Format("SGC_{0}_dbqbb8|18|华丽8元礼包", packageName);
                case "257":
                    return string.Format("SGC_{0}_dbqbc6|19|至尊6元礼包", packageName);
                case "258":
                    return string.Format("SGC_{0}_dbqbc8|20|至尊8元礼包", packageName);
                case "259":
                    return string.Format("SGC_{0}_dbqbc12|21|至尊12元礼包", packageName);
                default:
                    return string.Empty;
            }
        }

        public override void DownloadGame(params object[] paramList)
        {
            // Only index 0 reaches native code, as text, though two elements are required.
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
            return "asfa";
        }

        public override string GetBundleID()
        {
            return string.Empty;
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {

        }

        public override void WechatInit()
        {

        }

        public override string GetXCProjmods()
        {
            // In the editor Application.dataPath is the Assets folder, so this names the XUPorter
            // mods file YLIOS.projmods under Assets/Editor/XUPorter/Mods.
            return UnityEngine.Application.dataPath + "/Editor/XUPorter/Mods/YLIOS.projmods";
        }
    }
}
