/*
 * Stands in for a real SDK so the game can run without native plugins. Init reports completion to
 * PlatformMgr at once, and the account, payment, reporting and download calls do nothing. It also
 * supplies a fixed package name, a bundle id and an XUPorter mod path.
 */
using UnityEngine;

namespace Game_Platform
{
	public class TestPlatform : PlatformBase
	{
		public TestPlatform()
		{
		}

		public override void Init()
		{
			// The completion callback runs synchronously inside Init, with no native call made
			// first.
			PlatformMgr.instance.InitSDKComplete(string.Empty);
		}

		public override void Login()
		{
          
		}

		public override void Logout()
		{

		}

		public override void ShowUserCenter(int serverId, string roleId)
		{

		}

		public override void Pay(params object[] paramList)
		{

		}
		public override void SubmitUserConfig(params object[] paramList)
		{

		}

		public override string GetPackageName(){
			return "小小三國志";
		}

		public override bool IsInternalVersion()
		{
			// Marks this build as internal; no other adapter overrides this.
			return true;
		}

		public override void DownloadGame(params object[] paramList)
		{

		}
		public override string GetBundleID()
		{
			return "com.draralix.hxtwana.hx";
		}

		public override string GetXCProjmods ()
		{
			 
			return UnityEngine.Application.dataPath + "/Editor/XUPorter/Mods/TEST.projmods";
		}


	}
}
