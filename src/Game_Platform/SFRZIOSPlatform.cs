/*
 * Connects the shared platform interface to a native iOS SDK that is statically linked into the
 * app, unpacking positional object arrays into the string arguments each entry point takes. Init
 * calls APPSInit with three values. Payment sends Setting.APPPAY_WAY as an extra leading argument.
 * IsPaying and Pay both build store codes from PlatformMgr.instance.packageName through
 * GetPayInfo, then split the record on '|' into the store code, the sequence number and the label.
 */
using System.Runtime.InteropServices;

namespace Game_Platform
{
	public class SFRZIOSPlatform : PlatformBase
	{
		/// <summary>
		/// "__Internal" binds to functions compiled into the iOS app binary, so these calls resolve
		/// only in an iOS player build.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void APPSInit(string appid, string appkey, string appscheme);

		[DllImport("__Internal")]
		private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

		[DllImport("__Internal")]
		private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior, string registerTime);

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

		public SFRZIOSPlatform()
		{
		}

		public override void Init()
		{
            // APPSInit receives exactly these three locals; nothing else in the class supplies
            // init values.
            string appid = string.Empty;
            string appkey = string.Empty;
            string appscheme = string.Empty;
            APPSInit(appid, appkey, appscheme);
		}

		public override void Login()
		{
			// The native side takes only strings, so AUTO_LOGIN goes as its ToString text with the
			// manager's package name and the Setting URLs.
			APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
		}

		public override void SubmitUserConfig(params object[] paramList)
		{
            // Index 9 is the highest one read, so arrays shorter than ten are ignored instead of
            // throwing.
            if (paramList.Length < 10)
            {
                return;
            }
			// Same index order as the other iOS adapters: serverID is [3], level is [2], vipLevel
			// is [9].
			APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(), paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString(), paramList[5].ToString());
		}

		public override void Logout()
		{
			APPSLogout();
		}
		public override bool IsPaying(string productId)
		{
			// The store code uses PlatformMgr's package name, as Pay does.
			string payInfo = GetPayInfo(productId, PlatformMgr.instance.packageName);

			// An unknown id gives an empty record, which splits into one empty element, so
			// APPIsPaying receives an empty code.
			string[] payInfoArr = payInfo.Split('|');

			return APPIsPaying(payInfoArr[0]);
		}

		public override void Pay(params object[] paramList)
		{

			// Only indices 1, 2, 3 and 9 are used, but fewer than 14 entries drops the call
			// silently.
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
			//	paramList[13] -- PayWay
			string payInfo = GetPayInfo((string)paramList[3], PlatformMgr.instance.packageName);

			// For product "101" and package "abc" this gives "SGC_abc_m1t4g250", "1" and the
			// label; an unknown id leaves a single element, so payInfoArr[1] below throws
			// IndexOutOfRangeException.
			string[] payInfoArr = payInfo.Split('|');


			// paramList[1] must be a boxed int and [9] and [2] strings, or the casts throw
			// InvalidCastException; the pay content is the caller's goodsname, not the table
			// label.
			APPSPay(Setting.APPPAY_WAY, payInfoArr[0], payInfoArr[1], Setting.NOTIFY_URL, (int)paramList[1], (string)paramList[9], Setting.NOTIFY_URL1, (string)paramList[2]);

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
        /// Maps a product id to "store code|sequence number|label", inserting the package name
        /// after "SGC_"; any id not listed, null included, returns string.Empty.
        /// </summary>
        public string GetPayInfo(string productid, string packageName)
		{
            switch (productid)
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
			// Two entries are required, but only the download address in [0] is sent.
			APPSDownloadGame(paramList[0].ToString());
		}

		public override string GetPhoneIDFA()
		{
			return iOSgetIDFA();
		}
		public override string GetPackageName()
		{
			// This fixed string is separate from PlatformMgr.instance.packageName, which login and
			// payment use.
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
			// Path of the XUPorter mod file for this adapter, under Application.dataPath.
			return UnityEngine.Application.dataPath + "/Editor/XUPorter/Mods/SFIOS.projmods";
		}

	}
}
