/*
 * Adapts the game's platform calls to an Android SDK layer by overriding PlatformBase members.
 * Each member passes a fixed function name and an argument array to AndroidSDKHelper.FuncCall. No
 * state is held. The methods that take params arrays check for a minimum length and return without
 * doing anything when too few values are given.
 */
namespace Game_Platform
{
	public class JTANEPlatform : PlatformBase
	{
		public JTANEPlatform()
		{
		}

		public override void Init()
		{
			AndroidSDKHelper.FuncCall("HXInit", new object[0]);
		}

		public override void Login()
		{
			AndroidSDKHelper.FuncCall("HXLogin", new object[0]);
		}

		public override void Logout()
		{
			// Logout goes to the native switch-account function, not to a separate logout call.
			AndroidSDKHelper.FuncCall("HXSwitchAccount", new object[0]);
		}

		public override void ShowUserCenter(int serverId, string roleId)
		{
		}

		/// <summary>
		/// Needs at least 16 values. The native call gets 16 arguments: entries 0 to 6, then the
		/// package name, then entries 7 to 13 and entry 15, so entry 14 is dropped. The name comes
		/// from base.GetPackageName(), which is PlatformBase's implementation, not this class's
		/// override.
		/// </summary>
		public override void Pay(params object[] paramList)
		{
			if (paramList.Length < 16)
			{
				return;
			}
			AndroidSDKHelper.FuncCall("HXPay", new object[]
			{
				paramList[0],
				paramList[1],
				paramList[2],
				paramList[3],
				paramList[4],
				paramList[5],
				paramList[6],
				base.GetPackageName(),
				paramList[7],
				paramList[8],
				paramList[9],
				paramList[10],
				paramList[11],
				paramList[12],
				paramList[13],
				paramList[15]
			});
		}

		/// <summary>
		/// Forwards entries 0 to 7 unchanged, and ignores any entries after index 7.
		/// </summary>
		public override void SubmitUserConfig(params object[] paramList)
		{
			if (paramList.Length < 8)
			{
				return;
			}
			AndroidSDKHelper.FuncCall("HXSubmitUserConfig", new object[]
			{
				paramList[0],
				paramList[1],
				paramList[2],
				paramList[3],
				paramList[4],
				paramList[5],
				paramList[6],
				paramList[7]
			});
		}

		public override string GetPackageName()
		{
			return "我的三国";
		}

		/// <summary>
		/// Forwards both entries in order. With fewer than two entries the call does nothing.
		/// </summary>
		public override void DownloadGame(params object[] paramList)
		{
			if (paramList.Length < 2)
			{
				return;
			}
			AndroidSDKHelper.FuncCall("DownLoadGame", new object[]
			{
				paramList[0],
				paramList[1]
			});
		}

		public override string GetBundleID()
		{
			return "com.draralix.wdsg.jtane";
		}

		public override void WechatInit()
		{
			// The app id comes from the inherited GetWXAppID.
			AndroidSDKHelper.FuncCall("WXInit", new object[]
			{
				base.GetWXAppID()
			});
		}

		public override void XGInit(string uid)
		{
			AndroidSDKHelper.FuncCall("XGInit", new object[]
			{
				uid
			});
		}

		public override void DataTrackInit()
		{
			AndroidSDKHelper.FuncCall("TrackInit", new object[]
			{
				"YOUR_TRACKING_APP_KEY",
				"DalreRioWDSGE"
			});
		}

		public override void DataTrackStop()
		{
			AndroidSDKHelper.FuncCall("TrackExit", new object[0]);
		}

		public override void DataTrackRegist(string roleId, string serverId)
		{
			AndroidSDKHelper.FuncCall("TrackRegist", new object[]
			{
				roleId,
				serverId
			});
		}

		public override void DataTrackLogin(string roleId, string serverId, int level)
		{
			AndroidSDKHelper.FuncCall("TrackLogin", new object[]
			{
				roleId,
				serverId,
				level
			});
		}

		public override void DataTrackPayStart(string transactionId, string paymentType, string currencyType, float currencyAmount)
		{
			AndroidSDKHelper.FuncCall("TrackPayStart", new object[]
			{
				transactionId,
				paymentType,
				currencyType,
				currencyAmount
			});
		}

		public override void DataTrackPaySuccess(string transactionId, string paymentType, string currencyType, float currencyAmount)
		{
			AndroidSDKHelper.FuncCall("TrackPaySuccess", new object[]
			{
				transactionId,
				paymentType,
				currencyType,
				currencyAmount
			});
		}

		public override void BindPhone()
		{
			AndroidSDKHelper.FuncCall("HXBindPhone", new object[0]);
		}
	}
}
