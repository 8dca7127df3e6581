/*
 * Android binding that forwards init, login, account switch, payment, user data, download, WeChat
 * init and XG init to AndroidSDKHelper.FuncCall by function name. The DataTrack overrides are
 * empty, and the package and bundle names are fixed texts.
 */
namespace Game_Platform
{
	public class QMANAPlatform : PlatformBase
	{
		public override void Init()
		{
			AndroidSDKHelper.FuncCall("HXInit");
		}

		public override void Login()
		{
			AndroidSDKHelper.FuncCall("HXLogin");
		}

		public override void Logout()
		{
            // Logout is handled by the SDK's account-switch function.
            AndroidSDKHelper.FuncCall("HXSwitchAccount");
		}

		public override void ShowUserCenter(int serverId, string roleId)
		{
			
		}

        public override void Pay(params System.Object[] paramList)
        {
			if( paramList.Length < 14)
			{
				return ;
			}

            // The package name is inserted as the eighth value, after entry 6, so the SDK receives
            // fifteen values from fourteen entries.
            AndroidSDKHelper.FuncCall("HXPay", paramList[0], paramList[1], paramList[2], paramList[3],
			paramList[4], paramList[5], paramList[6],GetPackageName(),paramList[7],paramList[8],paramList[9],paramList[10],paramList[11],paramList[12],paramList[13]);
			//AppPayID
			//payment
			//price
			//productname
			//productId
			//ProductDetail
			//BuyPersonName
			//PackageName
			//AppOrderid
			//serverLv
			//accountId
			//serverName
			//serverId
			//userName
        }


		public override void SubmitUserConfig(params System.Object[] paramList)
		{
			// Fewer than eight entries return silently, and entries beyond index 7 are not sent.
			if( paramList.Length < 8)
			{
				return ;
			}

            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", paramList[0], paramList[1], paramList[2], paramList[3], paramList[4], paramList[5], paramList[6], paramList[7]);
			//roleId,roleLevel,roleName,serverId,serverName,type,vipLevel,zoneId
		}

        public override string GetPackageName()
        {
            return "我的三国";

        }

        public override void DownloadGame(params System.Object[] paramList)
        {
            if( paramList.Length < 2)
            {
                return ;
            }

            // Both entries are passed, in the order given.
            AndroidSDKHelper.FuncCall("DownLoadGame",paramList[0],paramList[1]);
        }
        
        public override string GetBundleID()
        {
            return "com.draralix.qmana.hx";
        }

		
        public override void WechatInit()
        {
             // The value from GetWXAppID is the only argument.
             AndroidSDKHelper.FuncCall("WXInit", GetWXAppID());
        }

        public override void XGInit(string uid)
        {
            // The uid is passed straight through, with no check for null.
            AndroidSDKHelper.FuncCall("XGInit", uid);
        }


        #region DataTrack
        /// <summary>
        /// Every DataTrack override from here to the end of the region is empty, so those calls do
        /// nothing on this platform.
        /// </summary>
        public override void DataTrackInit()
        {
        }

        public override void DataTrackStop()
        {
        }

        public override void DataTrackRegist(string roleId, string serverId)
        {
        }

        public override void DataTrackLogin(string roleId, string serverId, int level)
        {
        }

        public override void DataTrackPayStart(string transactionId, string paymentType, string currencyType, float currencyAmount)
        { 
        }

        public override void DataTrackPaySuccess(string transactionId, string paymentType, string currencyType, float currencyAmount)
        {
        }
        #endregion
	
	}//end class
}
