/*
 * Android binding that passes platform calls by name to AndroidSDKHelper.FuncCall, using its own
 * payment layout. It reports true from IsGooglePlay and false from IsShowAccount.
 */
namespace Game_Platform
{
	public class MLTWANAPlatform : PlatformBase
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
            AndroidSDKHelper.FuncCall("HXSwitchAccount");
		}

		public override void ShowUserCenter(int serverId, string roleId)
		{
			
		}

        public override void Pay(params System.Object[] paramList)
        {
			if( paramList.Length < 18)
			{
				return ;
			}
            // Eighteen values go out: entries 0 to 5, the package name, entries 6 to 13, then
            // entries 15, 16 and 17, so entry 14 is not sent. Entries 1, 15 and 17 are unboxed to
            // int, so each must hold a boxed int or the call throws.
            AndroidSDKHelper.FuncCall("HXPay", paramList[0], (int)paramList[1], paramList[2], paramList[3],
			paramList[4], paramList[5], GetPackageName(),paramList[6],paramList[7],paramList[8],paramList[9],paramList[10],paramList[11],paramList[12],paramList[13],(int)paramList[15],
                paramList[16],(int)paramList[17]);
        }


		public override void SubmitUserConfig(params System.Object[] paramList)
		{
			// Nine entries are required, one more than in the other Android classes here, and all
			// nine are forwarded.
			if( paramList.Length < 9)
			{
				return ;
			}

            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", paramList[0], paramList[1], paramList[2], paramList[3], paramList[4], paramList[5], paramList[6], 
                paramList[7], paramList[8]);
		}

        public override string GetPackageName()
        {
            return "萌將決";


        }

        public override void DownloadGame(params System.Object[] paramList)
        {
            if( paramList.Length < 2)
            {
                return ;
            }

            // Both the first and the second entry reach the SDK.
            AndroidSDKHelper.FuncCall("DownLoadGame",paramList[0],paramList[1]);
        }
        
        public override string GetBundleID()
        {
            return "com.quanetro.mjj";
        }

	
		//是否是google支付
		public override bool IsGooglePlay()
		{
			return true;
		}

		public override bool IsShowAccount()
		{
			return false;
		}

	}//end class
}
