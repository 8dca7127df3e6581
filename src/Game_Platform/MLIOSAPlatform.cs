/*
 * Binds platform calls on iOS to native functions in the app executable, and every product id it
 * produces starts with "TW_SGC_cyvalix_". Store purchases look up a '|'-separated record in
 * GetPayInfo and send its first field as the product id. In Pay, the second field is sent as the
 * other id, together with URLs from Setting and PlatformMgr.instance.sdkUrl. Init sends five fixed
 * strings, login and logout call their native counterparts, and several queries return constant
 * values.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;

namespace Game_Platform
{
	public class MLIOSAPlatform : PlatformBase
	{
        /// <summary>
        /// This native init takes five strings, in the order app id, key, secret, public key, then
        /// channel id.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "APPSInit")]
        private static extern void APPSInit(string appid, string appkey, string AppSecret, string PublicKey, string channelid);

        [DllImport("__Internal", EntryPoint = "APPSLogin")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

        [DllImport("__Internal", EntryPoint = "APPSSubmitUserGameData")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior);

        [DllImport("__Internal", EntryPoint = "APPSLogout")]
        private static extern void APPSLogout();

		[DllImport("__Internal", EntryPoint = "APPIsPaying")]
		private static extern bool APPIsPaying(string productID);

		[DllImport("__Internal", EntryPoint = "APPSPay")]
		private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl,string sdkUrl);

        [DllImport("__Internal", EntryPoint = "APPSDownloadGame")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal", EntryPoint = "iOSgetIDFA")]
        private static extern string iOSgetIDFA();


        public override void Init()
        {
            string appid = "YOUR_APP_ID";
            string appkey = "YOUR_APP_KEY";
            string appscheme = "YOUR_APP_SECRET";
			string channelid = "YOUR_CHANNEL_ID";
            string rsa_public =  "YOUR_RSA_PUBLIC_KEY";
            // The local named appscheme fills the AppSecret slot, and the public key goes before
            // the channel id to match the declared order.
            APPSInit(appid, appkey, appscheme, rsa_public, channelid);
        }

        public override void Login()
        {
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }

        /// <summary>
        /// Returns when fewer than 10 entries arrive. Seven values are sent: entries 3 and 4 become
        /// server id and name, entry 2 the level, and entry 5 is not forwarded.
        /// </summary>
        public override void SubmitUserConfig(params object[] paramList)
        {
			if (paramList.Length < 10)
			{
				return;
			}
            // Entry 9 is sent as the VIP level and entry 7 as the behavior. Each ToString call
            // throws on a null entry.
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(), paramList[4].ToString(),
                paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString());
        }

        public override void Logout()
        {
            APPSLogout();
        }



        public override bool IsPaying(string productId)
        {
            // GetPayInfo overwrites the package name, so only productId decides the looked-up id.
            // For "150", APPIsPaying receives "TW_SGC_cyvalix_t1g60".
            string info = GetPayInfo(productId, PlatformMgr.instance.packageName);
            string[] infos = info.Split('|');
            return APPIsPaying(infos[0]);
        }

        public override void Pay(params System.Object[] paramList)
        {
            // Fourteen entries are required, and entry 3 must be a string product id and entry 1 a
            // boxed int price, or the casts throw.
            if (paramList.Length < 14)
            {
                return;
            }


            string info = GetPayInfo((string)paramList[3], PlatformMgr.instance.packageName);

            string[] infos = info.Split('|');

            // Nine values go out: the pay way, record fields 0 and 1, the notify URL, the price,
            // entry 9 as the order, a second notify URL, the order URL and the SDK URL. Unlike
            // JXIOSPlatform, no pay content is sent.
            APPSPay(Setting.APPPAY_WAY, infos[0], infos[1], Setting.NOTIFY_URL, (int)paramList[1], (string)paramList[9],
                Setting.NOTIFY_URL1, Setting.ABORDER_URL ,PlatformMgr.instance.sdkUrl);
        }


        /// <summary>
        /// Returns string.Empty for any package name, and nothing in this class calls it.
        /// </summary>
        public string GetABPayNotifyrul(string packageName)
        {

			return string.Empty;
        }

        public string GetPayInfo(string productid, string packageName)
        {
			// The parameter is replaced first, so the caller's value never affects the result. For
			// example, ("150", anything) gives "TW_SGC_cyvalix_t1g60|9|60元宝".
			packageName = "cyvalix";
            switch (productid)
			{
                case "101":
				return string.Format("TW_SGC_{0}_m1t4g250|1|超值月卡",packageName);
				case "102":
				return string.Format("TW_SGC_{0}_m1t10g680|2|至尊月卡",packageName);
				case "103":
				return string.Format("TW_SGC_{0}_m1t30g1980|3|永久月卡",packageName);
				case "155":
				return string.Format("TW_SGC_{0}_t60g6480|4|6480元宝",packageName);
				
				case "154":
				return string.Format("TW_SGC_{0}_t50g3280|5|3280元宝",packageName);
				case "153":
				return string.Format("TW_SGC_{0}_t30g1980|6|1980元宝",packageName);
				case "152":
				return string.Format("TW_SGC_{0}_t15g980|7|980元宝",packageName);
				case "151":
				return string.Format("TW_SGC_{0}_t5g300|8|300元宝",packageName);
				case "150":
				return string.Format("TW_SGC_{0}_t1g60|9|60元宝",packageName);
			
				case "201":
				return string.Format("TW_SGC_{0}_ttlb1|10|1元礼包",packageName);
				case "202":
				return string.Format("TW_SGC_{0}_ttlb3|11|3元礼包",packageName);
				case "203":
				return string.Format("TW_SGC_{0}_ttlb6|12|6元礼包",packageName);
				case "251":
				return string.Format("TW_SGC_{0}_dbqba1|13|神秘1元礼包",packageName);
				case "252":
				return string.Format("TW_SGC_{0}_dbqba3|14|神秘3元礼包",packageName);
				case "253":
				return string.Format("TW_SGC_{0}_dbqba6|15|神秘6元礼包",packageName);
				case "254":
				return string.Format("TW_SGC_{0}_dbqbb3|16|华丽3元礼包",packageName);
				case "255":
				return string.Format("TW_SGC_{0}_dbqbb6|17|华丽6元礼包",packageName);
				case "256":
				return string.Format("TW_SGC_{0}_dbqbb8|18|华丽8元礼包",packageName);
				case "257":
				return string.Format("TW_SGC_{0}_dbqbc6|19|至尊6元礼包",packageName);
				case "258":
				return string.Format("TW_SGC_{0}_dbqbc8|20|至尊8元礼包",packageName);
				case "259":
				return string.Format("TW_SGC_{0}_dbqbc12|21|至尊12元礼包",packageName);
				default:
				break;
			}

			return string.Empty;
		}

        public override void DownloadGame(params System.Object[] paramList)
        {
            if (paramList.Length < 2)
            {
                return;
            }

            // Only the first entry is sent, although two are required.
            APPSDownloadGame(paramList[0].ToString());

        }
        public override string GetPhoneIDFA()
        {
            return iOSgetIDFA();
        }

        public override string GetPackageName()
        {
            return "萌將決";
        }
        public override string GetBundleID()
        {
            return "com.quanetro.mjj";
        }
        public override void ShowUserCenter(int serverId, string roleId) 
		{

		}

        public override void WechatInit()
        {
           
        }


        public override string GetXCProjmods()
        {
            // Produces the Assets folder path followed by "/Editor/XUPorter/Mods/MLIOS.projmods".
            return Application.dataPath + "/Editor/XUPorter/Mods/"+"MLIOS" + ".projmods";
        }

        public override bool isOpenDoubelPay()
        {
            return false;
        }

        public override bool IsShowAccount()
        {
            return false;
        }

	}
}
