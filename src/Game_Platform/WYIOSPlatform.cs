/*
 * Forwards the game's platform calls to native iOS functions that Unity resolves from code linked
 * into the app, as DllImport("__Internal") specifies. Purchases go through GetPayInfo, which turns
 * the game's product ID into a '|'-separated record; IsPaying and Pay split that record and send
 * its fields to native code. Role and payment data arrive as positional object arrays, so each
 * override depends on callers putting values of the right type at fixed indices.
 */
using System.Runtime.InteropServices;

namespace Game_Platform
{
    public class WYIOSPlatform : PlatformBase
    {
        [DllImport("__Internal")]
        private static extern void APPSInit();

        /// <summary>
        /// Fills the {0} slot of the store product IDs that IsPaying and Pay request from
        /// GetPayInfo; Login sends PlatformMgr.instance.packageName instead.
        /// </summary>
        string k_packName = string.Empty;

        [DllImport("__Internal")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

        [DllImport("__Internal")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, int serverID, string serverName, string level, int vipLevel, string behavior, int registerTime, int currentTime, int balance, string partyName);

        [DllImport("__Internal")]
        private static extern void APPSLogout();

        [DllImport("__Internal")]
        private static extern bool APPIsPaying(string productID);

        [DllImport("__Internal")]
        private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string payContent);

        [DllImport("__Internal")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal")]
        private static extern string iOSgetIDFA();

        public WYIOSPlatform()
        { }

        public override void Init()
        {
            APPSInit();
        }

        public override bool IsShowAccount()
        {
            return false;
        }

        public override void Login()
        {
            // Setting.NOTIFY_URL1 reaches native code twice: here as appPayUrl, and in Pay as
            // iosNotifyurl. AUTO_LOGIN is sent as its ToString text because every native parameter
            // here is a string.
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }

        public override void SubmitUserConfig(params object[] paramList)
        {
            // Index 10 is the highest index read, hence the minimum of 11. A null or shorter array
            // is dropped without a native call.
            if (paramList == null || paramList.Length < 11)
                return;

            // Order sent: 0 role ID, 1 role name, 3 server ID, 4 server name, 2 level, 9 VIP
            // level, 7 behavior, 5 register time, 6 current time, 8 balance, 10 party name.
            // Indices 3, 5, 6, 8 and 9 are unboxed to int, so anything but a boxed int there
            // throws.
            APPSSubmitUserGameData((string)paramList[0], (string)paramList[1], (int)paramList[3],
                (string)paramList[4], (string)paramList[2], (int)paramList[9], (string)paramList[7],
                (int)paramList[5], (int)paramList[6], (int)paramList[8], (string)paramList[10]);
        }

        public override void Logout()
        {
            APPSLogout();
        }

        public override bool IsPaying(string productId)
        {
            // Example: productId "101" yields "SGC_" + k_packName + "_m1t4g250|1|超值月卡", and arr[0]
            // is the part before the first '|'. An ID outside the table yields an empty string, so
            // arr[0] is empty.
            string info = GetPayInfo(productId, k_packName);
            var arr = info.Split('|');
            return APPIsPaying(arr[0]);
        }

        public override void Pay(params object[] paramList)
        {
            // Fourteen elements are required, although only indices 1, 2, 3 and 9 are read. A
            // shorter array returns without paying.
            if (paramList.Length < 14)
                return;

            var product = (string)paramList[3];

            string info = GetPayInfo(product, k_packName);
            var arr = info.Split('|');

            // arr[1], the table index, exists only when index 3 holds an ID that GetPayInfo knows.
            // Index 1 must be a boxed int price, index 9 the order string and index 2 the
            // payContent text.
            APPSPay(Setting.APPPAY_WAY, arr[0], arr[1],
                    Setting.NOTIFY_URL, (int)paramList[1],
                    (string)paramList[9], Setting.NOTIFY_URL1,
                    (string)paramList[2]);
        }

        public string GetABPayNotifyrul(string packageName)
        {
            return string.Empty;
        }

        /// <summary>
        /// Builds "storeID|index|label" for each known game product ID. storeID is "SGC_" +
        /// packageName + "_" + a per-product suffix, and index counts 1 to 21 in table order. Any
        /// other ID, null included, returns string.Empty.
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
            // Two elements are required, yet only the first, as its ToString text, reaches native
            // code.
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
            // In the Unity editor Application.dataPath is the Assets folder, so this names the
            // XUPorter mods file WYIOS.projmods under Assets/Editor/XUPorter/Mods.
            return UnityEngine.Application.dataPath + "/Editor/XUPorter/Mods/WYIOS.projmods";
        }
    }
}
