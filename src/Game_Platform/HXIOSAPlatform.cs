/*
 * Connects the game's platform layer for one iOS build to a native SDK plugin that is statically
 * linked into the app and reached through the "__Internal" imports. Most overrides pass their
 * arguments straight to a matching extern function, reordering or converting them where the plugin
 * expects something different. Purchase calls and pay-state checks first look up the game's
 * product id in GetPayInfo, which returns a pipe-separated string that is then split. Settings are
 * read from Setting and PlatformMgr.instance, and the class keeps no state of its own. Init is
 * what hands the SDK its app id and key, though nothing in this class enforces that it runs first.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace Game_Platform
{
	//S3.0 台灣版
	public class HXIOSAPlatform : PlatformBase
	{
		#region Plugin_DLL_METHODS
		//初始化SDK
		[DllImport("__Internal")]
		private static extern void APPSInit(string appid, string appkey);

		//登录并且验签
		[DllImport("__Internal")]
		private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);

		//上报角色信息
		[DllImport("__Internal")]
		private static extern void APPSSubmitUserGameData(string roleID, string roleName, string serverID, string serverName, string level, string vipLevel, string behavior);

		//登出
		[DllImport("__Internal")]
		private static extern void APPSLogout();

		//选择支付方式
		[DllImport("__Internal")]
		private static extern void APPSChoosePayWay(string payWay);

		//检查是否正在支付
		[DllImport("__Internal")]
		private static extern bool APPIsPaying(string productID);
		
		//支付
		[DllImport("__Internal")]
		private static extern void APPSPay(string payway, string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl,string sdkUrl);

		//下载页打开下载网址函数
		[DllImport("__Internal")]
		private static extern void APPSDownloadGame(string downloadurl);

		//获取IDFA
		[DllImport("__Internal")]
		private static extern string  iOSgetIDFA();
		#endregion

		#region Init_Functions
		/// <summary>
		/// Passes the app id and key to the SDK. Both are local string constants, so changing them
		/// means editing this method.
		/// </summary>
		public override void Init()
		{
			string APPId = "YOUR_APP_ID";
			string KEYAPP = "YOUR_APP_KEY";
			APPSInit (APPId, KEYAPP);
		}
		#endregion

		#region Pay_Functions
		public override void Login()
		{
			// Every value reaches the plugin as text, including Setting.AUTO_LOGIN, which is
			// converted with ToString.
			APPSLogin (PlatformMgr.instance.packageName, Setting.NOTIFY_URL1, Setting.ABORDER_URL, Setting.AUTO_LOGIN.ToString());
		}

		//上报数据-用户进游戏-升级调用
		public override void SubmitUserConfig(params object[] paramList) {
			    // A list with fewer than ten entries drops the report without any signal. With ten
			    // or more entries, indices 5, 6 and 8 are never read.
			    if (paramList.Length < 10)
			        return;

			// The plugin's parameter order differs from the list's order: roleID=[0],
			// roleName=[1], serverID=[3], serverName=[4], level=[2], vipLevel=[9], behavior=[7]. A
			// null entry at any of these indices makes ToString throw.
			APPSSubmitUserGameData (paramList [0].ToString (),paramList [1].ToString (),paramList [3].ToString (),
				 paramList [4].ToString (),paramList [2].ToString (),paramList [9].ToString (),paramList [7].ToString ());
		}

		//登出函数
		public override void Logout() {
			APPSLogout ();
		}

		//选择支付方式
		public override void ChoosePayWay()
		{
			// Maps Setting.APPPAY_WAY to a plugin code. Null or empty gives "0", exactly "ALL"
			// (case-sensitive) gives "2", and any other value gives "1". Pay, by contrast,
			// forwards the raw setting.
			if (string.IsNullOrEmpty (Setting.APPPAY_WAY))
				APPSChoosePayWay ("0");
			else if (Setting.APPPAY_WAY == "ALL")
				APPSChoosePayWay ("2");
			else
				APPSChoosePayWay ("1");
		}

		//检查是否正在支付
		public override bool IsPaying(string productId)
		{
			// Only the first field of GetPayInfo's result, the store product id, reaches the
			// plugin. An unlisted id yields an empty string, Split turns that into one empty
			// element, and so the plugin is asked about "".
			string AppProductIDAndAbProductId = GetPayInfo(productId, PlatformMgr.instance.packageName);
			string[] arr =AppProductIDAndAbProductId.Split('|');
			return APPIsPaying (arr [0]);
		}

		/*
		 * @brief 苹果支付
		 */
		public override void Pay(params object[] paramList) {
			// At least 14 entries are required, but only [1], [3] and [9] are read. [1] must be a
			// boxed int and [3] and [9] must be strings, or the casts throw InvalidCastException.
			if (paramList.Length < 14)
				return;

			string AppProductIDAndAbProductId = GetPayInfo ((string)paramList [3], PlatformMgr.instance.packageName);
			string[] arr =  AppProductIDAndAbProductId.Split ('|');
			                     
			// arr[0] is sent as the store product id and arr[1], the running index, as
			// abProductID; for example "101" gives "1". The third field, arr[2], is never sent.
			APPSPay (Setting.APPPAY_WAY, arr [0], arr [1], Setting.NOTIFY_URL,
				(int)paramList [1],(string)paramList [9], Setting.NOTIFY_URL1, Setting.ABORDER_URL,PlatformMgr.instance.sdkUrl);
		}

		/// <summary>
		/// Returns string.Empty for any packageName.
		/// </summary>
		public string GetABPayNotifyrul(string packageName){
			string url = string.Empty;

			return url;
		}

		public  string GetPayInfo(string productid, string packageName)
		{
			// The caller's packageName is overwritten here, so every product string embeds this
			// fixed value instead of PlatformMgr's package name.
			packageName = "HXTWIOSA";

			// Each listed id yields "TW_SGC_<package>_<suffix>|<index>|<label>". For example,
			// "101" gives "TW_SGC_HXTWIOSA_m1t4g250|1|超值月卡". The indices run from 1 to 21 in the
			// order of the cases, not in product-id order.
			switch (productid)
			{
			case "101":
				return string.Format("TW_SGC_{0}_m1t4g250|{1}|{2}", packageName, 1,"超值月卡");
			case "102":
				return string.Format("TW_SGC_{0}_m1t10g680|{1}|{2}", packageName, 2,"至尊月卡");
			case "103":
				return string.Format("TW_SGC_{0}_m1t30g1980|{1}|{2}", packageName, 3,"永久月卡");
			case "155":
				return string.Format("TW_SGC_{0}_t60g6480|{1}|{2}", packageName, 4, "6480元宝");
			case "154":
				return string.Format("TW_SGC_{0}_t50g3280|{1}|{2}", packageName, 5, "3280元宝");
			case "153":
				return string.Format("TW_SGC_{0}_t30g1980|{1}|{2}", packageName, 6, "1980元宝");
			case "152":
				return string.Format("TW_SGC_{0}_t15g980|{1}|{2}", packageName, 7, "980元宝");
			case "151":
				return string.Format("TW_SGC_{0}_t5g300|{1}|{2}", packageName, 8, "300元宝");
			case "150":
				return string.Format("TW_SGC_{0}_t1g60|{1}|{2}", packageName, 9,"60元宝");
			case "201":
				return string.Format("TW_SGC_{0}_ttlb1|{1}|{2}", packageName, 10,"1元礼包");
			case "202":
				return string.Format("TW_SGC_{0}_ttlb3|{1}|{2}", packageName, 11, "3元礼包");
			case "203":
				return string.Format("TW_SGC_{0}_ttlb6|{1}|{2}", packageName, 12, "6元礼包");
			case "251":
				return string.Format("TW_SGC_{0}_dbqba1|{1}|{2}", packageName, 13,"神秘1元礼包");
			case "252":
				return string.Format("TW_SGC_{0}_dbqba3|{1}|{2}", packageName, 14, "神秘3元礼包");
			case "253":
				return string.Format("TW_SGC_{0}_dbqba6|{1}|{2}", packageName, 15, "神秘6元礼包");
			case "254":
				return string.Format("TW_SGC_{0}_dbqbb3|{1}|{2}", packageName, 16, "华丽3元礼包");
			case "255":
				return string.Format("TW_SGC_{0}_dbqbb6|{1}|{2}", packageName, 17,"华丽6元礼包");
			case "256":
				return string.Format("TW_SGC_{0}_dbqbb8|{1}|{2}", packageName, 18, "华丽8元礼包");
			case "257":
				return string.Format("TW_SGC_{0}_dbqbc6|{1}|{2}", packageName, 19,"至尊6元礼包");
			case "258":
				return string.Format("TW_SGC_{0}_dbqbc8|{1}|{2}", packageName, 20, "至尊8元礼包");
			case "259":
				return string.Format("TW_SGC_{0}_dbqbc12|{1}|{2}", packageName, 21, "至尊12元礼包");
			}
			// Any unlisted id ends here, and callers then split this empty string on '|'.
			return string.Empty;
		}
		#endregion

		#region Exit_Functions

		//下载游戏
		public override void DownloadGame(params object[] paramList)
		{
			// Two entries are required even though only the first one, the download URL, is passed
			// on.
			if (paramList.Length < 2)
				return;
			
			APPSDownloadGame (paramList [0].ToString());
		}
		#endregion

		//强更界面获取IDFA信息
		public override string GetPhoneIDFA()
		{
			return iOSgetIDFA ();
		}

		//苹果软件包名
		public override string GetPackageName(){
			return "小小三國志";
		}
		//苹果软件bundleid
		public override string GetBundleID(){
			return "com.calsara.hx";
		}

		//显示用户中心
		public override void ShowUserCenter(int serverId, string roleId){
		}

		//初始化微信客户端
		public override void WechatInit(){
		}

		//返回包含IsPay.cs要修改的文件夹路径
		public override string GetXCProjmods(){
			// The path is rooted at Application.dataPath, which in the editor is the project's
			// Assets folder.
			return Application.dataPath + "/Editor/XUPorter/Mods/HXTWIOS.projmods";
		}

		//台湾加入重复支付限制
		public override bool isOpenDoubelPay()
		{

			// Always returns true, whatever the settings say.
			return true;
		}
	}
}
