/*
 * Routes the game's platform calls on Android to AndroidSDKHelper.FuncCall, naming each SDK
 * function by a string and passing the caller's values through. GetPackageName and GetBundleID
 * return fixed texts, and ShowUserCenter does nothing.
 */
namespace Game_Platform
{
	public class LYANAPlatform : PlatformBase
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
            // Logout is carried out by the SDK's account-switch call, not by a separate logout
            // function.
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

            // Fifteen values are sent: entries 0 to 6, then GetPackageName()'s text, then entries
            // 7 to 13, so every entry after 6 moves back one place.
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
			// Eight entries are needed, and they are forwarded in the order given; anything past
			// index 7 is dropped.
			if( paramList.Length < 8)
			{
				return ;
			}

            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", paramList[0], paramList[1], paramList[2], paramList[3], paramList[4], paramList[5], paramList[6], paramList[7]);
			//roleId,roleLevel,roleName,serverId,serverName,type,vipLevel,zoneId
		}

        public override string GetPackageName()
        {
            return "三国战纪之萌将传";
        }

        public override void DownloadGame(params System.Object[] paramList)
        {
            if( paramList.Length < 2)
            {
                return ;
            }

            // Unlike the iOS classes here, this sends both the first and the second entry.
            AndroidSDKHelper.FuncCall("DownLoadGame",paramList[0],paramList[1]);
        }
        
        public override string GetBundleID()
        {
            return "com.draralix.sgmjz.hx";
        }

	
        public override void WechatInit()
        {
             // The value GetWXAppID returns is the only argument.
             AndroidSDKHelper.FuncCall("WXInit", GetWXAppID());
        }

        public override void XGInit(string uid)
        {
            // The uid is passed straight through with no check for null.
            AndroidSDKHelper.FuncCall("XGInit", uid);
        }
	}//end class
}
