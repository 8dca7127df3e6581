/*
 * Forwards the shared platform interface to a native iOS SDK that is linked into the app binary,
 * through P/Invoke. Login, logout, role reporting, payment, download and IDFA lookup each go
 * straight to one native function, after the positional object arrays are unpacked into strings.
 * Payment and pending-payment checks first turn the game's product id into a store record with
 * GetPayInfo. They then split that record on '|' into a store product code, a sequence number and
 * a label. Init does nothing, and no method here calls APPSInit.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Game_Platform
{
	public class QWIOSPlatform : PlatformBase
	{

		#region 接口

		/// <summary>
		/// "__Internal" makes Unity resolve these entry points in the app's own binary, where iOS
		/// native plugins are statically linked, so these calls only resolve in an iOS player
		/// build.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void APPSInit(string gameID, string gameName, string gameAppID, string promoteID, string promoteAccount, string trackKey);

		[DllImport("__Internal")]
		private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

		[DllImport("__Internal")]
		private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior, string registTime);

		[DllImport("__Internal")]
		private static extern void APPSLogout();

		[DllImport("__Internal")]
		private static extern bool APPIsPaying(string productID);

		[DllImport("__Internal")]
		private static extern void APPSPay(string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string payContent);

		[DllImport("__Internal")]
		private static extern void APPSDownloadGame(string downloadurl);

		[DllImport("__Internal")]
		private static extern string iOSgetIDFA();

		#endregion

		#region PlatformBase
		/// <summary>
		/// Used as the package-name part of store codes in IsPaying and Pay; it starts empty and no
		/// method here assigns it.
		/// </summary>
		private string gameString = string.Empty;

		public QWIOSPlatform()
		{
		}

		public override void Init()
		{
		}

		public override void Login()
		{
			// The native side takes only strings, so AUTO_LOGIN is sent as its ToString text
			// alongside the manager's package name and the Setting URLs.
			APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
		}

		public override void SubmitUserConfig(params object[] paramList)
		{
			// Index 9 is the highest one read below, so an array with fewer than ten entries is
			// dropped silently instead of throwing.
			if(paramList.Length < 10)
			{
				return;
			}			
			// The native order is roleID, roleName, serverID(3), serverName(4), level(2), vipLevel(9),
			// behavior(7), registTime(5).
			APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(), paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(),paramList[7].ToString(),paramList[5].ToString());
		}

		public override void Logout()
		{
			APPSLogout();
		}
        public override bool IsPaying(string productId)
        {
            // An unknown product id gives an empty record; Split then returns one empty element,
            // so the native check gets an empty code rather than throwing.
            string payInfo = GetPayInfo(productId, gameString);

            string[] payInfoArr = payInfo.Split('|');
        
            return APPIsPaying(payInfoArr[0]);
        }
		public override void Pay(params object[] paramList)
		{
			// Fewer than 14 entries makes the call return silently, although only indices 1, 2, 3
			// and 9 are read below.
			if (paramList.Length < 14)
			{
				return;
			}
			//	paramList[0] -- playerID
			//	paramList[1] -- 储值数目
			//	paramList[2] -- goodsname
			//	paramList[3] -- productId
			//	paramList[4] -- severid
			//	paramList[5] -- playername
			//	paramList[6] -- packagename
			//	paramList[7] -- _sum_price
			//	paramList[8] -- playerServerName
			//	paramList[9] -- extra --paycallbackInfo
			//	paramList[10] -- packageCode
			//	paramList[11] -- packageName
			//	paramList[12] -- packageGoodsID
            //  paramList[13] -- PayWay
            string payInfo = GetPayInfo((string)paramList[3], gameString);

            // For product "151" and package "abc" the record is "SGC_abc_t5g300|8|300元宝", which
            // splits into the store code, "8" and the label; an unknown id leaves one element, so
            // payInfoArr[1] throws IndexOutOfRangeException.
            string[] payInfoArr = payInfo.Split('|');
         
			// The casts unbox and convert, so paramList[1] must be a boxed int and [9] and [2]
			// strings, or InvalidCastException is thrown; goodsname, not the table label, goes as
			// the pay content.
			APPSPay(payInfoArr[0], payInfoArr[1], Setting.NOTIFY_URL, (int)paramList[1], (string)paramList[9], Setting.NOTIFY_URL1, (string)paramList[2]);
		}

		/// <summary>
		/// Returns string.Empty whatever package name is passed.
		/// </summary>
		public string GetABPayNotifyrul(string packageName)
        {
            string ABPayNotifyrul = string.Empty;
          
            return ABPayNotifyrul;
        }

		/// <summary>
		/// Maps a game product id to "store code|sequence number|label", with the package name
		/// spliced into the code after "SGC_"; ids outside the 21 cases, null included, fall
		/// through to string.Empty.
		/// </summary>
		public string GetPayInfo(string productid, string packageName)
		{           
            switch(productid)
            {
				//月卡
				case "101":
					return string.Format("SGC_{0}_m1t4g250|1|超值月卡", packageName);
				case "102":
					return string.Format("SGC_{0}_m1t10g680|2|至尊月卡", packageName);
				case "103":
					return string.Format("SGC_{0}_m1t30g1980|3|永久月卡", packageName);
				//元宝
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
				//礼包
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
			return string.Empty;
		}

		public override void DownloadGame(params object[] paramList)
		{
			if (paramList.Length < 2)
			{
				return;
			}
			// Two entries are required, but only the first, the download address, reaches the
			// native call.
			APPSDownloadGame(paramList[0].ToString());
		}

		public override string GetPhoneIDFA()
		{
			// Returns the native string as is, on every call, with nothing cached.
			return iOSgetIDFA();
		}
		public override string GetPackageName()
		{
			return string.Empty;
		}

        public override bool IsShowAccount()
        {
            return false;
        }

		public override string GetBundleID()
		{
			return string.Empty;
		}
		public override void ShowUserCenter (int serverId, string roleId)
		{
		}

		public override void WechatInit(){

		}

		public override string GetXCProjmods ()
		{
			// Path of the XUPorter mod file for this adapter, under the project's Assets folder as
			// given by Application.dataPath.
			return Application.dataPath + "/Editor/XUPorter/Mods/QWIOS.projmods";
		}


		#endregion
	}
}
