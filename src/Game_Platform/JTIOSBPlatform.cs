/*
 * Binds the game's platform interface to native iOS functions linked into the app, by overriding
 * PlatformBase members. Login and payment read URLs, the pay-way setting and the package name from
 * Setting and PlatformMgr.instance. GetPayInfo turns a game product id into a
 * "storeId|index|label" string. IsPaying and Pay both split that string on '|' to pick the parts
 * they send to native code. The product table is a static dictionary, built on first use and
 * shared by every instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Game_Platform
{
	public class JTIOSBPlatform : PlatformBase
	{
		/// <summary>
		/// Maps each game product id to a case index from 0 to 20 for the switch in GetPayInfo. It
		/// stays null until the first GetPayInfo call with a non-null id.
		/// </summary>
		private static Dictionary<string, int> productIndexMap;

		public JTIOSBPlatform()
		{
		}

		/// <summary>
		/// "__Internal" resolves these functions from code statically linked into the app binary,
		/// which is the form Unity uses on iOS.
		/// </summary>
		[DllImport("__Internal")]
		private static extern void APPSInit(string appid, string appkey);

		[DllImport("__Internal")]
		private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

		[DllImport("__Internal")]
		private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior);

		[DllImport("__Internal")]
		private static extern void APPSLogout();

		[DllImport("__Internal")]
		private static extern void APPSChoosePayWay(string payWay);

		[DllImport("__Internal")]
		private static extern bool APPIsPaying(string productID);

		[DllImport("__Internal")]
		private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl, string sdkUrl);

		[DllImport("__Internal")]
		private static extern void APPSDownloadGame(string downloadurl);

		[DllImport("__Internal")]
		private static extern string iOSgetIDFA();

		public override void Init()
		{
			string appid = "YOUR_APP_ID";
			string appKey = "YOUR_APP_KEY";
			JTIOSBPlatform.APPSInit(appid, appKey);
		}

		public override void Login()
		{
			// AUTO_LOGIN is passed as its ToString() text because the native signature declares a
			// string.
			JTIOSBPlatform.APPSLogin(PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
		}

		/// <summary>
		/// Needs at least 10 values. The arguments are reordered for native code: role id from
		/// entry 0, role name from 1, server id from 3, server name from 4, level from 2, VIP level
		/// from 9 and behavior from 7. Entries 5, 6 and 8 are not read.
		/// </summary>
		public override void SubmitUserConfig(params object[] paramList)
		{
			if (paramList.Length < 10)
			{
				return;
			}
			JTIOSBPlatform.APPSSubmitUserGameData(paramList[0].ToString(), paramList[1].ToString(), paramList[3].ToString(), paramList[4].ToString(), paramList[2].ToString(), paramList[9].ToString(), paramList[7].ToString());
		}

		public override void Logout()
		{
			JTIOSBPlatform.APPSLogout();
		}

		/// <summary>
		/// Maps Setting.APPPAY_WAY to a code: null or empty gives "0", exactly "ALL"
		/// (case-sensitive) gives "2", and any other value gives "1".
		/// </summary>
		public override void ChoosePayWay()
		{
			if (string.IsNullOrEmpty(Setting.APPPAY_WAY))
			{
				JTIOSBPlatform.APPSChoosePayWay("0");
				return;
			}
			if (Setting.APPPAY_WAY == "ALL")
			{
				JTIOSBPlatform.APPSChoosePayWay("2");
				return;
			}
			JTIOSBPlatform.APPSChoosePayWay("1");
		}

		/// <summary>
		/// An unknown product id makes GetPayInfo return "", so the native check receives an empty
		/// store id.
		/// </summary>
		public override bool IsPaying(string productId)
		{
			string payInfo = this.GetPayInfo(productId, PlatformMgr.instance.packageName);
			string[] payInfoArr = payInfo.Split('|');
			return JTIOSBPlatform.APPIsPaying(payInfoArr[0]);
		}

		/// <summary>
		/// Needs at least 14 values, but reads only entry 1 (a boxed int price), entry 3 (the
		/// product id string) and entry 9 (the order string). The casts throw if those entries hold
		/// other types.
		/// </summary>
		public override void Pay(params object[] paramList)
		{
			if (paramList.Length < 14)
			{
				return;
			}
			string payInfo = this.GetPayInfo((string)paramList[3], PlatformMgr.instance.packageName);
			// The result is "storeId|index|label". Entry 0 is the store id and entry 1 is the
			// index. An unmapped or null id gives "", which splits into one element, so
			// payInfoArr[1] throws.
			string[] payInfoArr = payInfo.Split('|');
			// Sends the store id and index from payInfo, the pay way and notify URLs from Setting,
			// and the SDK URL from PlatformMgr.
			JTIOSBPlatform.APPSPay(Setting.APPPAY_WAY, payInfoArr[0], payInfoArr[1], Setting.NOTIFY_URL, (int)paramList[1], (string)paramList[9], Setting.NOTIFY_URL1, Setting.ABORDER_URL, PlatformMgr.instance.sdkUrl);
		}

		/// <summary>
		/// Returns an empty string whatever the package name.
		/// </summary>
		public string GetABPayNotifyrul(string packageName)
		{
			return string.Empty;
		}

		public string GetPayInfo(string productid, string packageName)
		{
			// Overwrites the incoming packageName with this fixed code, so the caller's value
			// never reaches the formatted ids.
			packageName = "SBFM";
			if (productid != null)
			{
				if (JTIOSBPlatform.productIndexMap == null)
				{
					JTIOSBPlatform.productIndexMap = new Dictionary<string, int>(21)
					{
						{
							"101",
							0
						},
						{
							"102",
							1
						},
						{
							"103",
							2
						},
						{
							"155",
							3
						},
						{
							"154",
							4
						},
						{
							"153",
							5
						},
						{
							"152",
							6
						},
						{
							"151",
							7
						},
						{
							"150",
							8
						},
						{
							"201",
							9
						},
						{
							"202",
							10
						},
						{
							"203",
							11
						},
						{
							"251",
							12
						},
						{
							"252",
							13
						},
						{
							"253",
							14
						},
						{
							"254",
							15
						},
						{
							"255",
							16
						},
						{
							"256",
							17
						},
						{
							"257",
							18
						},
						{
							"258",
							19
						},
						{
							"259",
							20
						}
					};
				}
				int caseIndex;
				// Example: "201" maps to 9, which gives "TW_SGC_SBFM_ttlb1|10|1元礼包". The middle
				// field is always the case index plus one.
				if (JTIOSBPlatform.productIndexMap.TryGetValue(productid, out caseIndex))
				{
					// Every value stored in the map has a case here, so a found id always returns
					// a formatted string.
					switch (caseIndex)
					{
					case 0:
						return string.Format("TW_SGC_{0}_m1t4g250|1|超值月卡", packageName);
					case 1:
						return string.Format("TW_SGC_{0}_m1t10g680|2|至尊月卡", packageName);
					case 2:
						return string.Format("TW_SGC_{0}_m1t30g1980|3|永久月卡", packageName);
					case 3:
						return string.Format("TW_SGC_{0}_t60g6480|4|6480元宝", packageName);
					case 4:
						return string.Format("TW_SGC_{0}_t50g3280|5|3280元宝", packageName);
					case 5:
						return string.Format("TW_SGC_{0}_t30g1980|6|1980元宝", packageName);
					case 6:
						return string.Format("TW_SGC_{0}_t15g980|7|980元宝", packageName);
					case 7:
						return string.Format("TW_SGC_{0}_t5g300|8|300元宝", packageName);
					case 8:
						return string.Format("TW_SGC_{0}_t1g60|9|60元宝", packageName);
					case 9:
						return string.Format("TW_SGC_{0}_ttlb1|10|1元礼包", packageName);
					case 10:
						return string.Format("TW_SGC_{0}_ttlb3|11|3元礼包", packageName);
					case 11:
						return string.Format("TW_SGC_{0}_ttlb6|12|6元礼包", packageName);
					case 12:
						return string.Format("TW_SGC_{0}_dbqba1|13|神秘1元礼包", packageName);
					case 13:
						return string.Format("TW_SGC_{0}_dbqba3|14|神秘3元礼包", packageName);
					case 14:
						return string.Format("TW_SGC_{0}_dbqba6|15|神秘6元礼包", packageName);
					case 15:
						return string.Format("TW_SGC_{0}_dbqbb3|16|华丽3元礼包", packageName);
					case 16:
						return string.Format("TW_SGC_{0}_dbqbb6|17|华丽6元礼包", packageName);
					case 17:
						return string.Format("TW_SGC_{0}_dbqbb8|18|华丽8元礼包", packageName);
					case 18:
						return string.Format("TW_SGC_{0}_dbqbc6|19|至尊6元礼包", packageName);
					case 19:
						return string.Format("TW_SGC_{0}_dbqbc8|20|至尊8元礼包", packageName);
					case 20:
						return string.Format("TW_SGC_{0}_dbqbc12|21|至尊12元礼包", packageName);
					}
				}
			}
			// Reached for a null id or for an id not in the map.
			return string.Empty;
		}

		/// <summary>
		/// Requires two entries but passes only the first, converted with ToString(), to native
		/// code.
		/// </summary>
		public override void DownloadGame(params object[] paramList)
		{
			if (paramList.Length < 2)
			{
				return;
			}
			JTIOSBPlatform.APPSDownloadGame(paramList[0].ToString());
		}

		public override string GetPhoneIDFA()
		{
			return JTIOSBPlatform.iOSgetIDFA();
		}

		public override string GetPackageName()
		{
			return "上兵伐謀";
		}

		public override string GetBundleID()
		{
			return "com.sbfamo.bingqi";
		}

		public override void ShowUserCenter(int serverId, string roleId)
		{
		}

		public override void WechatInit()
		{
		}

		/// <summary>
		/// Builds the path from Application.dataPath, which in the editor is the project's Assets
		/// folder.
		/// </summary>
		public override string GetXCProjmods()
		{
			return Application.dataPath + "/Editor/XUPorter/Mods/JTIOS.projmods";
		}

		public override bool isOpenDoubelPay()
		{
			return true;
		}
	}
}
