/*
 * Binds platform calls on iOS to native functions in the app executable. Init and login take no
 * arguments, and user data passes eight entries through in order. Purchases map a game product id
 * through GetPayInfo to a two-field record, "store id|label", whose fields go to APPIsPaying and
 * APPSPay along with player, server and order values from the caller.
 */
using System.Runtime.InteropServices;
using UnityEngine;
using System;

namespace Game_Platform
{
	public class QSMSGPlatform : PlatformBase
	{
        [DllImport("__Internal", EntryPoint = "APPSInit")]
        private static extern void APPSInit();

        [DllImport("__Internal", EntryPoint = "APPSLogin")]
        private static extern void APPSLogin();

        // type 进入游戏"1" 玩家升级"2"  roleID, roleName, roleLevel, serverId, serverName, registerTime(timeStamp), currentTime, type
        [DllImport("__Internal", EntryPoint = "APPSSubmitUserGameData")]
        private static extern void APPSSubmitUserGameData(string roleID, string roleName, string roleLevel, string serverId, string serverName, string registerTime, string currentTime, string type);

        [DllImport("__Internal", EntryPoint = "APPSLogout")]
        private static extern void APPSLogout();

		[DllImport("__Internal", EntryPoint = "APPIsPaying")]
		private static extern bool APPIsPaying(string productID);

		/// <summary>
		/// The native pay function takes seven values, with the price as its only int. Pay fills
		/// them from the caller's entries and the looked-up record.
		/// </summary>
		[DllImport("__Internal", EntryPoint = "APPSPay")]
        private static extern void APPSPay(string platformUid, string serverId, string gameUid, string payContent, string appProductID, int price, string order);

        [DllImport("__Internal", EntryPoint = "APPSDownloadGame")]
        private static extern void APPSDownloadGame(string downloadurl);

        [DllImport("__Internal", EntryPoint = "iOSgetIDFA")]
        private static extern string iOSgetIDFA();
        public override void Init()
        {
            APPSInit();
        }

        public override void Login()
        {
            APPSLogin();
        }


        //   roleID, roleName, roleLevel, serverId, serverName, registerTime(timeStamp), currentTime, type
        public override void SubmitUserConfig(params object[] paramList)
        {
			// All eight entries are converted with ToString, so a null entry throws before the
			// native call.
			if (paramList.Length < 8)
			{
				return;
			}
            APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[2].ToString(), paramList[3].ToString(),
                                   paramList[4].ToString(), paramList[5].ToString(), paramList[6].ToString(), paramList[7].ToString());
        }

        public override void Logout()
        {
            APPSLogout();
        }

        public override bool IsPaying(string productId)
        {
            // GetPayInfo here ignores the package name, so the result depends only on productId.
            // APPIsPaying receives the store id, which is the part before '|'.
            string info = GetPayInfo(productId, PlatformMgr.instance.packageName);
            string[] infos = info.Split('|');
            return APPIsPaying(infos[0]);
        }

        public override void Pay(params System.Object[] paramList)
        {
			if (paramList.Length < 14)
			{
				return;
			}


            // Entry 3 must be a string product id that has a case in GetPayInfo, since infos[1] is
            // read below.
            string info = GetPayInfo((string)paramList[3], PlatformMgr.instance.packageName);

            string[] infos = info.Split('|');

            // Entry 0 is sent as the platform uid, entry 10 as the server id and entry 7 as the
            // game uid. The label goes as pay content and the store id as the app product id, then
            // entry 1, a boxed int, as the price and entry 9 as the order.
            APPSPay((string)paramList[0], (string)paramList[10], (string)paramList[7], infos[1],
             infos[0], (int)paramList[1], (string)paramList[9]);
        }


        public string GetABPayNotifyrul(string packageName)
        {

			return string.Empty;
        }

        /// <summary>
        /// Unlike the other iOS lookups, records here have two fields and ignore packageName. Ids
        /// without a case, such as "102", return string.Empty.
        /// </summary>
        public string GetPayInfo(string productid, string packageName)
        {
			switch (productid)
			{
				case "101":
				return "com.ixvanor.msg.handios10|超值禮包";
				case "103":
				return "com.ixvanor.msg.handios11|超值大禮包";

				case "155":
				return "com.ixvanor.msg.handios9|6480元寶";
				case "154":
				return "com.ixvanor.msg.handios8|3280元寶";
				case "153":
				return "com.ixvanor.msg.handios7|1980元寶";
				case "152":
				return "com.ixvanor.msg.handios6|980元寶";
				case "151":
				return "com.ixvanor.msg.handios5|300元寶";
				case "150":
				return "com.ixvanor.msg.handios4|60元寶";
				case "201":
				return "com.ixvanor.msg.handios1|白金禮包";
				case "202":
				return "com.ixvanor.msg.handios2|黃金禮包";
				case "203":
				return "com.ixvanor.msg.handios3|鑽石禮包";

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

            // Only the first entry, the download URL, is sent.
            APPSDownloadGame(paramList[0].ToString());

        }
        public override string GetPhoneIDFA()
        {
            return iOSgetIDFA();
        }

        public override string GetPackageName()
        {
            return "夢三國";
        }
        public override string GetBundleID()
        {
            return "com.ixvanor.msg";
        }
        public override void ShowUserCenter(int serverId, string roleId) 
		{

		}

        public override void WechatInit()
        {
           
        }


        public override string GetXCProjmods()
        {
            // The projmods file name used here is JTIOS, not this class's own prefix.
            return Application.dataPath + "/Editor/XUPorter/Mods/"+"JTIOS" + ".projmods";
        }

		public override bool IsShowAccount()
		{
			return false;
		}
	}
}
