/*
 * Adapts the game's platform calls to YiJieSDKHelper, and downloads to AndroidSDKHelper, unpacking
 * positional object arrays into typed arguments.
 */
namespace Game_Platform
{
    public class YIJIEPlatform : PlatformBase
    {
        public YIJIEPlatform()
        { }

        public override void Init()
        {
            YiJieSDKHelper.Init();
        }

        public override void Login()
        {
            YiJieSDKHelper.Login();
        }

        public override void Logout()
        {
            YiJieSDKHelper.Logout();
        }

        public override void ShowUserCenter(int serverId, string roleId)
        {

        }

        public override void Pay(params object[] paramList)
        {
            if (paramList.Length < 14)
                return;

            // Index 1 is unboxed to int, so it must be a boxed int. Indices 2, 3, 6, 7, 8 and 9
            // are cast to string, so any other object type there throws InvalidCastException.
            YiJieSDKHelper.Pay((string)paramList[3], (int)paramList[1],
                (string)paramList[7], (string)paramList[6],
                (string)paramList[8], (string)paramList[9], (string)paramList[2]);
        }

        public override void SubmitUserConfig(params object[] paramList)
        {
            if (paramList.Length < 11)
                return;

            // Indices 3, 5, 6, 8 and 9 must be boxed ints; the rest are cast to string. Index 7 is
            // sent last, after index 10.
            YiJieSDKHelper.SetUserData((string)paramList[0], (string)paramList[1], (string)paramList[2], (int)paramList[3],
                                      (string)paramList[4], (int)paramList[5], (int)paramList[6], (int)paramList[8], (int)paramList[9],
                                      (string)paramList[10], (string)paramList[7]);
        }

        public override string GetPackageName()
        {
            return "水煮群雄";
        }

        public override void DownloadGame(params object[] paramList)
        {
            if (paramList.Length < 2)
                return;

            // Both required elements are forwarded unchanged under the call name "DownLoadGame".
            AndroidSDKHelper.FuncCall("DownLoadGame", new object[] { paramList[0], paramList[1] });
        }

        public override string GetBundleID()
        {
            return "com.draralix.szqx";
        }

        public override bool IsShowAccount()
        {
            return false;
        }
    }
}
