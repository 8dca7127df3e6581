/*
 * Connects the shared platform interface to an Android SDK by sending named calls with
 * object-array arguments through AndroidSDKHelper.FuncCall. Init passes Unity's device unique
 * identifier, and Logout triggers the SDK's account switch. Pay and SubmitUserConfig forward the
 * caller's positional arrays after a length check. Pay also converts the amount to a double and
 * inserts this adapter's package name. The tracking and push hooks are empty; IsGooglePlay reports
 * true and IsShowAccount false.
 */
using UnityEngine;


namespace Game_Platform
{
	public class SGCQSANAPlatform : PlatformBase
	{

		public SGCQSANAPlatform()
		{
		}


		public override void Init()
		{
			AndroidSDKHelper.FuncCall("HXInit", new object[] { SystemInfo.deviceUniqueIdentifier });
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

		public override void Pay(params object[] paramList)
		{
			//	paramList[0] -- playerID
			//	paramList[1] -- 储值数目元
			//	paramList[2] -- goodsname
			//	paramList[3] -- externalOrderId
			//	paramList[4] -- severid
			//	paramList[5] -- playername
			//	paramList[6] -- packagename
			//	paramList[7] -- _sum_price 分
			//	paramList[8] -- playerServerName
			//	paramList[9] -- extra --paycallbackInfo
			//	paramList[10] -- packageCode
			//	paramList[11] -- packageName
			//	paramList[12] -- packageGoodsID
			//	paramList[13] -- PayWay

			if (paramList.Length < 14)
			{
				return;
			}

			// Unboxing needs paramList[1] to be a boxed float; any other numeric type throws
			// InvalidCastException.
			float fMoney = (float)paramList[1];

			string sMoney = fMoney.ToString();

			double dMoney = 0;

			// Going through the text keeps the decimal value: 0.1f widened directly is about
			// 0.100000001490116, but "0.1" parses to 0.1. If parsing fails, dMoney stays 0.
			double.TryParse(sMoney, out dMoney);


			Debug.Log("fMoney:" + fMoney + "--sMoney:" + sMoney + "--dMoney:" + dMoney);

			// Sends 15 entries: the converted amount replaces [1], and GetPackageName() is
			// inserted at position 6, so caller entries 6 to 13 each move one place right.
			AndroidSDKHelper.FuncCall("HXPay", new object[] { paramList[0], dMoney, paramList[2], paramList[3], paramList[4],
				paramList[5], GetPackageName(),paramList[6], paramList[7], paramList[8], paramList[9],
				paramList[10], paramList[11], paramList[12], paramList[13]});
		}


		public override void SubmitUserConfig(params object[] paramList)
		{
            // Only the first eight entries are forwarded; extra ones are dropped, and shorter
            // arrays skip the call.
            if (paramList.Length < 8)
            {
                return;
            }
            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", new object[] { paramList[0], paramList[1], paramList[2], 
                paramList[3], paramList[4], paramList[5], paramList[6], paramList[7] });
		}

		public override string GetPackageName()
		{
			return "夢三國";
		}

		public override void DownloadGame(params object[] paramList)
		{
			if (paramList.Length < 2)
			{
				return;
			}
			// 地址 appname
			AndroidSDKHelper.FuncCall("DownLoadGame", new object[] { paramList[0], paramList[1], });
		}

		public override string GetBundleID()
		{
			return "com.ixvanor.msg.handgp";
        }

        public override void WechatInit()
        {

        }
        public override void XGInit(string uid)
		{

		}
        public override void DataTrackInit(){
        
        }
        public override void DataTrackStop(){
        }
        public override void DataTrackRegist(string roleId, string serverId){
        }
        public override void DataTrackLogin(string roleId, string serverId, int level){
        }
        public override void DataTrackPayStart(string transactionId, string paymentType, string currencyType, float currencyAmount){
        }
        public override void DataTrackPaySuccess(string transactionId, string paymentType, string currencyType, float currencyAmount){
        }
        public override bool IsGooglePlay(){
            return true;
        }
        public override bool IsShowAccount(){
            return false;
        }



		

	}
}
