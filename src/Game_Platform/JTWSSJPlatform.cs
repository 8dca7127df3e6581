/*
 * Bridges the game's platform interface to a native iOS SDK compiled into the app, reached through
 * "__Internal" P/Invoke imports. Every override converts its inputs, usually a positional object
 * array, into the string or int arguments of one native function, and adds callback URLs from
 * Setting plus the package name and SDK URL held by PlatformMgr.instance. Product ids for Pay and
 * IsPaying are resolved by GetPayInfo into a '|'-separated record. The class has no fields, so
 * calls share nothing beyond those static settings.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace Game_Platform
{
	public class JTWSSJPlatform : PlatformBase
	{
        #region 定义外部接口
        
        /// <summary>
        /// 应用信息初始化
        /// </summary>
        ///  <param name="appid">应用ID</param>
        ///  <param name="appkey">应用SecretKey</param>
        [DllImport("__Internal")]
        private static extern void APPSInit(string appid,string appkey);

        /// <summary>
        /// 登陆
        /// </summary>
		///  <param name="packageName">UnityApp包名</param>
		///  <param name="appPayUrl">应用快充的回掉地址</param>
		///  <param name="aborder_url">AB云充的回掉地址</param>
		///  <param name="authLogin">CP自动登陆onLoginCheck函数替代URI Scheme</param>
        [DllImport("__Internal")]
        private static extern void APPSLogin(string packagename, string appPayUrl, string aborder_url, string auto_login);
        
		///  用户数据提交
		/// </summary>
		/// <param name="roleID">角色ID</param>
		/// <param name="roleName">角色名</param>
		/// <param name="serverID">区服id</param>
		/// <param name="serverName">区服名</param>
		/// <param name="level">玩家等级</param>
		/// <param name="vipLevel">玩家vip等级</param>
		/// <param name="behavior">玩家行为</param>
		[DllImport("__Internal")]
		private static extern void APPSSubmitUserGameData(string roleID,string roleName,string serverID,string serverName,string level,string vipLevel,string behavior);

		/// <summary>
		/// 退出
		/// </summary>
		[DllImport("__Internal")]
		private static extern void APPSLogout();

		/// <summary>
		/// 商品是否支持月卡
		/// </summary>
		/// <param name="productID">应用商品ID</param>
		[DllImport("__Internal")]
		private static extern bool APPIsPaying(string productID);

		/// <summary>
		/// 支付
		/// </summary>
		/// <param name="payway">支付方式apps|ab</param>
		/// <param name="appProductID">应用商品ID</param>
		/// <param name="abProductID">AB端商品ID</param>
		/// <param name="aborderUrl">AB端回调地址</param>
		/// <param name="price">价格</param>
		/// <param name="order">商品订单号</param>
		/// <param name="iosNotifyurl">IOS通知地址</param>
		/// <param name="obOrderUrl">备用回调</param>
		[DllImport("__Internal")]
		private static extern void APPSPay(string payway,string appProductID, string abProductID, string abNotifyurl, int price, string order, string iosNotifyurl, string obOrderUrl ,string sdkUrl);
		
		/// <summary>
		/// 打开链接
		/// </summary>
		/// <param name="downloadurl">需要打开的链接</param>
		[DllImport("__Internal")]
		private static extern void APPSDownloadGame(string downloadurl);

		/// <summary>
		/// IOS IDFA
		/// </summary>
		[DllImport("__Internal") ]
		private static extern string iOSgetIDFA();
        #endregion
		
        public override void Init()
        {
			// The app id and key literals are passed unchanged; no flag records that Init has run.
			string appid="YOUR_APP_ID";
			string appkey= "YOUR_APP_SECRET_KEY";
			APPSInit(appid,appkey);    
        }
        public override void Login()
        {

			// Login receives the package name and two callback URLs that Pay also sends;
			// AUTO_LOGIN is turned into a string with ToString.
			APPSLogin(PlatformMgr.instance.packageName,Setting.NOTIFY_URL1,Setting.ABORDER_URL,Setting.AUTO_LOGIN.ToString());
        }

        /* objList[0]  roleId
         * objList[1]  roleName
         * objList[2]  level
         * objList[3]  serverId
         * objList[4]  serverName
         * objList[5]  zoneId
         * objList[6]  zoneName
         * objList[7]  roleCreateTime
         * objList[8]  CommondType
         * objList[9]  VipLevel
         */
        public override void SubmitUserConfig(params object[] paramList)
        {
			// Shorter arrays than the ten slots listed above are ignored.
			if(paramList.Length<10){
				return;
			}

			// Slots go out as 0 role id, 1 role name, 3 server id, 4 server name, 2 level, 9 VIP
			// level, with slot 7 filling the behavior argument; 5, 6 and 8 are not used. Any null
			// sent slot throws NullReferenceException.
			APPSSubmitUserGameData(paramList[0].ToString(),paramList[1].ToString(),paramList[3].ToString(),paramList[4].ToString(),paramList[2].ToString(),paramList[9].ToString(),paramList[7].ToString());
        }

        public override void Logout()
        {
			APPSLogout();
        }

        public override bool IsPaying(string productId)
        {
			// Only the store id in field 0 matters here; an unlisted product gives an empty record
			// and an empty id goes to the native check.
			string productInfo = GetPayInfo(productId, PlatformMgr.instance.packageName);
			string[] properties = productInfo.Split('|');
			return APPIsPaying(properties[0]);
        }

		/* 游戏币充值，在调用仙游、wp、IOS等的支付接口时游戏币数量必传
		 * objList[0]  roleId 角色ID 
		 * objList[1]  price 商品价格
		 * objList[2]  productType 商品类型  (0,虚拟币  1,月基金  2,服务）
		 * objList[3]  productId 商品ID
		 * objList[4]  productNum 商品数量
		 * objList[5]  gameCoin 游戏币数量
		 * objList[6]  goldId 
		 * objList[7]  serverId 服务器ID
		 * objList[8]  serverName 服务器名
		 * objList[9]  orderId 订单ID
		 * objList[10] paycode 
		 * objList[11] TimeStamp
		 * objList[12] Sign
		 *  objList[13] VipLevel
		 */
        public override void Pay(params object[] paramList)
        {
			// Fourteen slots are required; price (1), product id (3) and order id (9) are the ones
			// read.
			if(paramList.Length<14){
				return;
			}
			// Slot 3 is cast, so it must be a string; an id not in GetPayInfo yields an empty
			// record and properties[1] then throws IndexOutOfRangeException.
			string payInfo = GetPayInfo((string)paramList[3],PlatformMgr.instance.packageName);
			string[] properties = payInfo.Split('|');
			// Example: "201" maps to "TW_SGC_sori_ttlb1|10|..." giving store id TW_SGC_sori_ttlb1
			// and AB id "10". Price is unboxed from slot 1, so a boxed long or string there throws
			// InvalidCastException.
			APPSPay(Setting.APPPAY_WAY,properties[0], properties[1], Setting.NOTIFY_URL, (int)paramList[1],(string)paramList[9],Setting.NOTIFY_URL1,Setting.ABORDER_URL,PlatformMgr.instance.sdkUrl );
        }

		public string GetABPayNotifyrul(string packageName)
		{
				// Always empty; the argument is not read.
				return string.Empty;
		}

		public string GetPayInfo(string productid, string packageName)
		{
			// The incoming package name is discarded and the fixed code sori used, so every store
			// id in this class starts with TW_SGC_sori_.
			packageName="sori";
			// Records hold store id, a sequence number 1 to 21 and a display name; Pay uses the
			// first two fields, IsPaying the first.
			switch (productid)
			{
			case "101":
				return string.Format("TW_SGC_{0}_m1t4g250|1|超值月卡", packageName);
			case "102":
				return string.Format("TW_SGC_{0}_m1t10g680|2|至尊月卡", packageName);
			case "103":
				return string.Format("TW_SGC_{0}_m1t30g1980|3|永久月卡", packageName);
			case "155":
				return string.Format("TW_SGC_{0}_t60g6480|4|6480元宝", packageName);
			case "154":
				return string.Format("TW_SGC_{0}_t50g3280|5|3280元宝", packageName);
			case "153":
				return string.Format("TW_SGC_{0}_t30g1980|6|1980元宝", packageName);
			case "152":
				return string.Format("TW_SGC_{0}_t15g980|7|980元宝", packageName);
			case "151":
				return string.Format("TW_SGC_{0}_t5g300|8|300元宝", packageName);
			case "150":
				return string.Format("TW_SGC_{0}_t1g60|9|60元宝", packageName);
			case "201":
				return string.Format("TW_SGC_{0}_ttlb1|10|1元礼包", packageName);
			case "202":
				return string.Format("TW_SGC_{0}_ttlb3|11|3元礼包", packageName);
			case "203":
				return string.Format("TW_SGC_{0}_ttlb6|12|6元礼包", packageName);
			case "251":
				return string.Format("TW_SGC_{0}_dbqba1|13|神秘1元礼包", packageName);
			case "252":
				return string.Format("TW_SGC_{0}_dbqba3|14|神秘3元礼包", packageName);
			case "253":
				return string.Format("TW_SGC_{0}_dbqba6|15|神秘6元礼包", packageName);
			case "254":
				return string.Format("TW_SGC_{0}_dbqbb3|16|华丽3元礼包", packageName);
			case "255":
				return string.Format("TW_SGC_{0}_dbqbb6|17|华丽6元礼包", packageName);
			case "256":
				return string.Format("TW_SGC_{0}_dbqbb8|18|华丽8元礼包", packageName);
			case "257":
				return string.Format("TW_SGC_{0}_dbqbc6|19|至尊6元礼包", packageName);
			case "258":
				return string.Format("TW_SGC_{0}_dbqbc8|20|至尊8元礼包", packageName);
			case "259":
				return string.Format("TW_SGC_{0}_dbqbc12|21|至尊12元礼包", packageName);
			default:
				// Empty rather than null for unknown ids, so callers can still split the result.
				return string.Empty;
			}
		}

		/*
		 * 打开浏览器链接
		 * objList[0] downloadurl  需要打开的链接
		 */
		public override void DownloadGame(params object[] paramList)
		{
			// Needs at least two elements; only element 0 is forwarded, through ToString.
			if(paramList.Length<2){
				return;
			}
			APPSDownloadGame(paramList[0].ToString());
		}

		/*
		 * IOS IDFA，统计分析设备唯一ID
		 */
		public override string GetPhoneIDFA()
		{
			// Hands back the native string as returned, with no caching.
			return iOSgetIDFA();
		}


		/*
		 * 获取游戏包名
		 */
		public override string GetPackageName()
		{
			// Fixed display name, independent of PlatformMgr.instance.packageName.
			return "無雙神將";
		}

		public override string GetBundleID(){
			return "com.example.sori";
		}
        
        /**********************************************************
         * 下面接口不用实现
         *                                                      */
        public override void ShowUserCenter(int serverId, string roleId) 
        {

        }

        public override void WechatInit()
        {
            return;
        }
        public override  string GetXCProjmods(){
			// Path under the Assets folder; all four classes shown return this same
			// JTIOS.projmods.
			return Application.dataPath+"/Editor/XUPorter/Mods/JTIOS.projmods";
		}

    }
}
