/*
 * Android platform binding that forwards init, login, account switch, payment, user data and
 * download calls by name to AndroidSDKHelper.FuncCall. The WeChat, XG and DataTrack overrides are
 * empty, so those calls have no effect for this platform. IsGooglePlay reports true.
 */
namespace Game_Platform
{
	public class MJANAPlatform : PlatformBase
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
            // The logout request is served by the SDK's account-switch function.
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

            // Fifteen values go out: entries 0 to 6, the text from GetPackageName, then entries 7
            // to 13, which puts the package name eighth, after entry 6.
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
			// A shorter array returns without calling the SDK, and entries past index 7 are
			// ignored.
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

            // Both the first and the second entry are forwarded, in that order.
            AndroidSDKHelper.FuncCall("DownLoadGame",paramList[0],paramList[1]);
        }
        
        public override string GetBundleID()
        {
            return "com.draralix.mjana.hx";
        }

		
        /// <summary>
        /// The body is empty, so WeChat is not initialised through this class, and XGInit below is
        /// empty as well.
        /// </summary>
        public override void WechatInit()
        {

        }

        public override void XGInit(string uid)
        {

        }

        #region DataTrack
        /// <summary>
        /// Each DataTrack override in this region has an empty body, so tracking calls made through
        /// this class do nothing.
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

        //是否是google支付
        public override bool IsGooglePlay()
        {
            return true;
        }
        #endregion

	
	}//end class
}
