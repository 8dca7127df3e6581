/*
 * Connects the game's platform calls on iOS to native functions linked into the app; each override
 * either calls one extern entry point or returns a fixed value. Purchases go through GetPayInfo,
 * which turns a game product id into a '|'-separated record. IsPaying and Pay split that record
 * and send its first field as the store product id, and Pay also sends the second. Login and
 * payment read further values from Setting and PlatformMgr.instance.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;

namespace Game_Platform
{
	public class JXIOSPlatform : PlatformBase
	{
        /// <summary>
        /// The "__Internal" library name makes each extern here resolve to a symbol linked into the
        /// iOS executable, so every declared entry point must exist in the native build.
        /// </summary>
        [DllImport("__Internal", EntryPoint = "APPSInit")]
        private static extern void APPSInit(string appid, string appkey, string appscheme);

        [DllImport("__Internal", EntryPoint = "APPSLogin")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

        [DllImport("__Internal", EntryPoint = "APPSSubmitUserGameData")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior, string registerTime);

        [DllImport("__Internal", EntryPoint = "APPSLogout")]
        private static extern void APPSLogout();

		[DllImport("__Internal", EntryPoint = "APPIsPaying")]
		private static extern bool APPIsPaying(string productID);

		[DllImport("__Internal", EntryPoint = "APPSPay")]
		private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string payContent);

        [DllImport("__Internal", EntryPoint = "APPSDownloadGame")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal", EntryPoint = "iOSgetIDFA")]
        private static extern string iOSgetIDFA();


        /// <summary>
        /// Nothing in this class assigns it, and it is the package argument that IsPaying and Pay
        /// pass to GetPayInfo.
        /// </summary>
        string k_packageName = string.Empty;
        public override void Init()
        {
            string appid     = string.Empty;
            string appkey    = string.Empty;
            string appscheme = string.Empty;
            APPSInit(appid, appkey , appscheme);
        }

        public override void Login()
        {
            // The auto-login flag is converted to text because every parameter of the native call
            // is a string.
            APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
        }

        /// <summary>
        /// Returns without reporting when fewer than 10 entries arrive. The native order differs
        /// from paramList order: entries 3 and 4 fill the server id and name, and entry 2 fills the
        /// level.
        /// </summary>
        public override void SubmitUserConfig(params object[] paramList)
        {
            if (paramList.Length < 10)
            {
                return;
            }

            // Entry 9 becomes the VIP level, entry 7 the behavior and entry 5 the register time,
            // while entries 6 and 8 are not sent. Each entry goes through ToString, so a null
            // entry throws before the native call.
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(), paramList[4].ToString(),
                paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString(), paramList[5].ToString());
        }

        public override void Logout()
        {
            APPSLogout();
        }

		public override bool IsShowAccount()
		{
			return false;
		}

        public override bool IsPaying(string productId)
        {
            // Only the first record field is passed on. For id "150" and package "p", the record
            // splits into "SGC_p_t1g60", "9" and a label, and "SGC_p_t1g60" reaches APPIsPaying.
            string info = GetPayInfo(productId, k_packageName);
            string[] infos = info.Split('|');
			return APPIsPaying(infos[0]);
        }

        public override void Pay(params System.Object[] paramList)
        {
            // Fourteen entries are required, but only entries 1, 2, 3 and 9 are read. Entry 1 must
            // hold a boxed int and entries 2, 3 and 9 strings, or the casts throw.
            if (paramList.Length < 14)
            {
                return;
            }
            string info = GetPayInfo((string)paramList[3], k_packageName);
            string[] infos = info.Split('|');                      
			// Reading infos[1] requires the product id to have a case in GetPayInfo. Entry 9 is
			// sent as the order and entry 2 as the pay content.
			APPSPay(Setting.APPPAY_WAY, infos[0], infos[1], Setting.NOTIFY_URL, (int)paramList[1], (string)paramList[9], Setting.NOTIFY_URL1, (string)paramList[2]);
        }


        public string GetABPayNotifyrul(string packageName)
        {              
			return string.Empty;
		}

        /// <summary>
        /// Maps a game product id to "id|index|label", with packageName placed inside the id. For
        /// example, ("101", "p") gives a string starting "SGC_p_m1t4g250|1|", and an id with no
        /// case returns string.Empty.
        /// </summary>
        public string GetPayInfo(string productid, string packageName)
        {
			
			switch (productid)
			{
                case "101":
				return string.Format("SGC_{0}_m1t4g250|1|超值月卡",packageName);
				case "102":
				return string.Format("SGC_{0}_m1t10g680|2|至尊月卡",packageName);
				case "103":
				return string.Format("SGC_{0}_m1t30g1980|3|永久月卡",packageName);
				case "155":
				return string.Format("SGC_{0}_t60g6480|4|6480元宝",packageName);
				case "154":
				return string.Format("SGC_{0}_t50g3280|5|3280元宝",packageName);
				case "153":
				return string.Format("SGC_{0}_t30g1980|6|1980元宝",packageName);
				case "152":
				return string.Format("SGC_{0}_t15g980|7|980元宝",packageName);
				case "151":
				return string.Format("SGC_{0}_t5g300|8|300元宝",packageName);
				case "150":
				return string.Format("SGC_{0}_t1g60|9|60元宝",packageName);
				case "201":
				return string.Format("SGC_{0}_ttlb1|10|1元礼包",packageName);
				case "202":
				return string.Format("SGC_{0}_ttlb3|11|3元礼包",packageName);
				case "203":
				return string.Format("SGC_{0}_ttlb6|12|6元礼包",packageName);
				case "251":
				return string.Format("SGC_{0}_dbqba1|13|神秘1元礼包",packageName);
				case "252":
				return string.Format("SGC_{0}_dbqba3|14|神秘3元礼包",packageName);
				case "253":
				return string.Format("SGC_{0}_dbqba6|15|神秘6元礼包",packageName);
				case "254":
				return string.Format("SGC_{0}_dbqbb3|16|华丽3元礼包",packageName);
				case "255":
				return string.Format("SGC_{0}_dbqbb6|17|华丽6元礼包",packageName);
				case "256":
				return string.Format("SGC_{0}_dbqbb8|18|华丽8元礼包",packageName);
				case "257":
				return string.Format("SGC_{0}_dbqbc6|19|至尊6元礼包",packageName);
				case "258":
				return string.Format("SGC_{0}_dbqbc8|20|至尊8元礼包",packageName);
				case "259":
				return string.Format("SGC_{0}_dbqbc12|21|至尊12元礼包",packageName);
				default:
				break;
			}

			return string.Empty;
		}

        public override void DownloadGame(params object[] paramList)
        {
            // Two entries are required, but only the first, taken as the download URL, is sent.
            if (paramList.Length < 2)
            {
                return;
            }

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
            // In the editor Application.dataPath is the Assets folder, so this yields
            // ".../Assets/Editor/XUPorter/Mods/JXIOS.projmods".
            return Application.dataPath + "/Editor/XUPorter/Mods/"+"JXIOS" + ".projmods";
        }
	}
}
