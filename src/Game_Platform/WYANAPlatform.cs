/*
 * Routes the shared platform interface to an Android SDK through named AndroidSDKHelper.FuncCall
 * calls, passing the caller's positional arrays on after a minimum-length check. Beyond login,
 * logout as an account switch, pay, role reporting and download, it also starts WeChat with the id
 * from GetWXAppID. It also calls XGInit with a user id and triggers phone binding.
 */
using UnityEngine;

namespace Game_Platform
{
	public class WYANAPlatform : PlatformBase
	{

		public WYANAPlatform()
		{
		}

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

		public override void Pay(params object[] paramList)
		{
			//	paramList[0] -- playerID
			//	paramList[1] -- 储值数目
			//	paramList[2] -- goodsname
			//	paramList[3] -- productId

			//	paramList[5] -- playername
			//	paramList[6] -- packagename
			//	paramList[7] -- _sum_price
			//	paramList[8] -- playerServerName
			//	paramList[9] -- extra --paycallbackInfo
			//	paramList[10] -- packageCode
			//	paramList[11] -- packageName
			//	paramList[12] -- packageGoodsID
			//  paramList[13] -- PayWay
			if (paramList.Length < 14)
			{
				return;
			}
			// Forwards 15 entries: caller entries 0 to 6 in place, GetPackageName() at position 7,
			// then caller entries 7 to 13 each moved one place right; the amount goes without any
			// conversion.
			AndroidSDKHelper.FuncCall("HXPay", new object[] { paramList[0], paramList[1], paramList[2], paramList[3], paramList[4],
				paramList[5],paramList[6], GetPackageName(), paramList[7], paramList[8], paramList[9],
				paramList[10], paramList[11], paramList[12],paramList[13] });
		}

		public override void SubmitUserConfig(params object[] paramList)
		{
            if (paramList.Length < 8)
            {
                return;
            }
            // Only the first eight entries are forwarded; extra ones are dropped, and shorter
            // arrays skip the call.
            AndroidSDKHelper.FuncCall("HXSubmitUserConfig", new object[] { paramList[0], paramList[1], paramList[2],
                paramList[3], paramList[4], paramList[5], paramList[6], paramList[7]
            });

		}

		public override string GetPackageName()
		{
			return "迷你三国志";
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
			return "com.draralix.mnsgz.hx";
		}

		public override void WechatInit()
		{
			// The id from the inherited GetWXAppID is the only argument sent to the WeChat init
			// call.
			AndroidSDKHelper.FuncCall("WXInit", new object[]{GetWXAppID()});
		}

		public override void XGInit(string uid)
		{
			AndroidSDKHelper.FuncCall("XGInit", new object[]{uid});
		}

		public override void BindPhone()
		{
			AndroidSDKHelper.FuncCall("HXBindPhone");
		}


	}
}
