/*
 * Forwards the game's PlatformBase calls for login, logout, role data, downloads and payments to a
 * native iOS SDK linked into the app. Store keys embed the package name the caller supplies, and
 * IsPaying and Pay take it from PlatformMgr.instance, so that value shapes every key. ChoosePayWay
 * turns the Setting.APPPAY_WAY text into a numeric code, and Pay sends that same setting as its
 * first argument. Init makes no call here, and isOpenDoubelPay always answers true.
 */
using System.Runtime.InteropServices;
using UnityEngine;
namespace Game_Platform
{
    public class JTIOSPlatform : PlatformBase
    {
        /// <summary>
        /// "__Internal" resolves each function from the app's own executable, where Unity iOS links
        /// native plugins statically. A missing C symbol throws EntryPointNotFoundException when
        /// first called.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void APPSInit(string appid, string appkey);

        [DllImport("__Internal")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);
        //提交玩家信息配置
        [DllImport("__Internal")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName,
                                                            string level, string vipLevel, string behavior);

        [DllImport("__Internal")]
        private static extern void APPSLogout();

        /// <summary>
        /// Receives the one-character code chosen by ChoosePayWay.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void APPSChoosePayWay(string payWay);
        //内购
        [DllImport("__Internal")]
        private static extern bool APPIsPaying(string productID);

        /// <summary>
        /// Pay passes, in order: pay way, store key, second pay-info field, notify address, price,
        /// order id and three more addresses.
        /// </summary>
        [DllImport("__Internal")]
        private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl, string sdkUrl);

        //下载-参数-apk下载地址
        [DllImport("__Internal")]
        private static extern void APPSDownloadGame(string downloadurl);
        [DllImport("__Internal")]
        private static extern string iOSgetIDFA();

        /// <summary>
        /// Nothing is sent to the native side during Init on this platform.
        /// </summary>
        public override void Init()
        {
        }

        /// <summary>
        /// 登陆接口调用
        /// </summary>
        public override void Login()
        {
            // The values are read at call time. AUTO_LOGIN is sent as its ToString text.
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }
        /// <summary>
        /// 提交用户配置
        /// </summary>
        /// <param name="paramList"></param>paramList.Length应该为10
        /// <param name="data.RoleId"></param>角色ID
        /// <param name="data.RoleName"></param>角色名称
        /// <param name="data.ServerId"></param>服务器ID
        /// <param name="data.ServerName"></param>服务器名称
        /// <param name="data.RoleLevel"></param>角色等级
        /// <param name="data.VipLevel"></param>vip等级
        /// <param name="data.Behavior.ToString()"></param>玩家行为
        public override void SubmitUserConfig(params object[] paramList)
        {
            // With fewer than ten values this returns silently, and no role data reaches the
            // SDK.
            if (paramList.Length < 10)
            {
                return;
            }

            // Positions map out of order: 0 and 1 to role id and name, 3 and 4 to the server id
            // and name slots, 2 to level, 9 to VIP level and 7 to behaviour. Positions 5, 6 and 8
            // are unread, and a null in a read position throws NullReferenceException.
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(),
            paramList[3].ToString(), paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString());
        }

        public override void Logout()
        {
            APPSLogout();
        }
        public override void ChoosePayWay()
        {
            // Null or "" sends "0" and "ALL" sends "2". Any other value, "all" or "abc" for
            // example, sends "1", because == compares strings ordinally and with case.
            if (string.IsNullOrEmpty(Setting.APPPAY_WAY))
            {
                APPSChoosePayWay("0");
            }
            else if (Setting.APPPAY_WAY == "ALL")
            {
                APPSChoosePayWay("2");
            }
            else
            {
                APPSChoosePayWay("1");
            }
        }

        /// <summary>
        /// 判断是否购买
        /// </summary>
        /// <param name="productId">产品ID</param>
        /// <returns>是否购买该产品</returns>
        public override bool IsPaying(string productId)
        {
            // With package name "ABC", id "101" gives "SGC_ABC_m1t4g250|1|超值月卡".
            string payInfo = GetPayInfo(productId, PlatformMgr.instance.packageName);
            string[] infos = payInfo.Split('|');
            // Only the key is queried. An unlisted id gives an empty pay info that splits into one
            // empty element, so the SDK gets an empty key.
            return APPIsPaying(infos[0]);
        }

       

        /// <summary>
        /// 支付
        /// </summary>
        /// <param name="paramList"></param>paramList.Length应该为14
        /// <param name="obdata.price"></param>支付价格
        /// <param name="data.ProductId"></param>产品ID
        /// <param name="data.OrderId"></param>订单编号
        public override void Pay(params object[] paramList)
        {
            // Fourteen elements are required, yet only indices 1, 3 and 9 are read; shorter arrays
            // start no payment.
            if (paramList.Length < 14)
            {
                return;
            }
            string str = GetPayInfo((string)paramList[3], PlatformMgr.instance.packageName);
            string[] strs = str.Split('|');

            // With package name "ABC", id "152" gives strs {"SGC_ABC_t15g980", "7", "980元宝"}, and
            // the key and "7" are sent. Index 1 must be a boxed int and 3 and 9 strings, or
            // InvalidCastException is thrown. An unlisted id leaves one element, so strs[1] throws
            // IndexOutOfRangeException.
            APPSPay(Setting.APPPAY_WAY, strs[0], strs[1], Setting.NOTIFY_URL, (int)paramList[1],
                (string)paramList[9], Setting.NOTIFY_URL1, Setting.ABORDER_URL, PlatformMgr.instance.sdkUrl);
        }
        /// <summary>
        /// 获取AB支付notifyurl
        /// </summary>
        /// <param name="packageName"></param>
        /// <returns></returns>
        public string GetABPayNotifyrul(string packageName)
        {
            // Yields an empty string for "SGC", for any other name and for null.
            switch (packageName)
            {
                case "SGC":
                    {
                        return "";
                    }
                default:
                    return "";
            }
        }

        /// <summary>
        /// 获取支付相关信息
        /// </summary>
        /// <param name="productid">产品ID</param>
        /// <param name="packageName">包名</param>
        /// <returns>相应商品的支付信息</returns>
        public string GetPayInfo(string productid, string packageName)
        {
            // The caller's packageName goes in unchanged, and the keys have no "TW_" prefix. A
            // null name formats as nothing, so "150" would give "SGC__t1g60|9|60元宝".
            if (productid != null)
            {
                switch (productid)
                {
                    // Entries are key|number|label, with the number running 1 to 21. IsPaying and
                    // Pay read field 0, and Pay also reads field 1.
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
                }
            }
            // Null ids, and ids not matching a case exactly (ordinal and case-sensitive), return
            // an empty string.
            return string.Empty;
        }

        /// <summary>
        /// 下载游戏
        /// </summary>
        /// <param name="paramList">0：下载路径地址</param>
        public override void DownloadGame(params object[] paramList)
        {
            // Two elements are demanded, but only the first, the download address, is forwarded.
            if (paramList.Length < 2)
            {
                return;
            }
            APPSDownloadGame(paramList[0].ToString());
        }

        /// <summary>
        /// 取手机唯一标识/广告主号
        /// </summary>
        /// <returns>手机唯一标识/广告主号</returns>
        public override string GetPhoneIDFA()
        {
            // Each call reaches native code afresh; nothing is cached.
            return iOSgetIDFA();
        }
        /// <summary>
        /// 获取包名
        /// </summary>
        /// <returns>包名</returns>
        public override string GetPackageName()
        {
            // Fixed literal, independent of PlatformMgr.instance.packageName, which Login and the
            // pay lookups use.
            return "asfa";
        }

        /// <summary>
        /// 获取Bundle标识
        /// </summary>
        /// <returns>包名标识</returns>
        public override string GetBundleID()
        {
            // The bundle identifier is always empty in this build.
            return string.Empty;
        }
        /// <summary>
        /// 游戏中登陆完成时，切换设备或角色时调用此方法
        /// </summary>
        /// <param name="serverId"></param>服务器ID
        /// <param name="roleId"></param>角色ID
        public override void ShowUserCenter(int serverId, string roleId)
        {

        }
        public override void WechatInit()
        {

        }
        public override string GetXCProjmods()
        {
            // Path under Application.dataPath, the Assets folder in the editor, to a XUPorter
            // .projmods file; its existence is not checked.
            return Application.dataPath + "/Editor/XUPorter/Mods/JTIOS.projmods";
        }
        public override bool isOpenDoubelPay()
        {
            // Unconditionally true; nothing in this class varies it.
            return true;
        }
    }
}
