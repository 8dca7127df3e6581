/*
 * Forwards platform calls to an Android SDK as named commands through AndroidSDKHelper.FuncCall,
 * while its data-tracking, user-center and remaining hooks are empty. Short argument lists make a
 * call return silently. Identity answers are fixed values, and payments carry the package name
 * plus Setting.APPPAY_WAY.
 */
namespace Game_Platform
{
    using UnityEngine;

    public class ZYTWANAMJJMCPlatform : PlatformBase
    {
        private AndroidJavaClass MyCardSDK;

        public override void DataTrackInit()
        {
        }

        public override void DataTrackLogin(string roleId, string serverId, int level)
        {
        }

        public override void DataTrackPaySuccess(string transactionId, string paymentType, string currencyType, float currencyAmount)
        {
        }

        public override void DataTrackPayStart(string transactionId, string paymentType, string currencyType, float currencyAmount)
        {
        }

        public override void DataTrackRegist(string roleId, string serverId)
        {
        }

        public override void DataTrackStop()
        {
        }

        public override void DownloadGame(params object[] paramList)
        {
            if (paramList.Length < 2)
            {
                return;
            }
            // Only paramList[0] and paramList[1] reach the SDK.
            AndroidSDKHelper.FuncCall("DownLoadGame", new object[] { paramList[0], paramList[1] });
        }

        public override string GetBundleID()
        {
            return "com.mjj.cn";
        }

        public override string GetPackageName()
        {
            return "萌將決";
        }

        public override void Init()
        {
            // Init sends the device's unique identifier as its single argument.
            AndroidSDKHelper.FuncCall("HXInit", new object[] { SystemInfo.deviceUniqueIdentifier });
        }

        public override bool IsGooglePlay()
        {
            return true;
        }

        public override bool IsShowAccount()
        {
            return false;
        }

        public override void Login()
        {
            AndroidSDKHelper.FuncCall("HXLogin", new object[0]);
        }

        public override void Logout()
        {
            // Logging out is sent as the SDK's account-switch command.
            AndroidSDKHelper.FuncCall("HXSwitchAccount", new object[0]);
        }

        public override void Pay(params object[] paramList)
        {
            if (paramList.Length < 14)
            {
                return;
            }
            // The cast needs a boxed float here; a boxed int or double throws
            // InvalidCastException.
            float fMoney = (float) paramList[1];
            // The round trip through text sends the short decimal: 6.99f becomes "6.99" and then
            // the double 6.99 instead of 6.98999977…. If parsing fails, the amount sent is 0.
            string sMoney = fMoney.ToString();
            double dMoney = 0.0;
            double.TryParse(sMoney, out dMoney);
            Debug.Log("fMoney:" + fMoney + "--sMoney:" + sMoney + "--dMoney:" + dMoney);
            // The payload has 16 values. The package name is inserted seventh, which shifts
            // paramList[6] to [13] along by one, and Setting.APPPAY_WAY is appended last. Indexes
            // past 13 are ignored.
            AndroidSDKHelper.FuncCall("HXPay", new object[] { paramList[0], dMoney, paramList[2], paramList[3], paramList[4], paramList[5], this.GetPackageName(), paramList[6], paramList[7], paramList[8], paramList[9], paramList[10], paramList[11], paramList[12], paramList[13], Setting.APPPAY_WAY });
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {
        }

        public override void SubmitUserConfig(params object[] paramList)
        {
            if (paramList.Length < 8)
            {
                return;
            }
            // Exactly the first eight values are forwarded, in their original order.
            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", new object[] { paramList[0], paramList[1], paramList[2], paramList[3], paramList[4], paramList[5], paramList[6], paramList[7] });
        }


        public override void WechatInit()
        {
        }

        public override void XGInit(string uid)
        {
        }
    }
}
