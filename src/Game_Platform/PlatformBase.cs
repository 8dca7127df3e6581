/*
 * Defines what every channel adapter offers the game: seven abstract members each adapter must
 * supply, and virtual members whose bodies here do nothing or return a fixed answer. Those answers
 * are an empty IDFA and empty project mods, not paying, account shown, not Google Play, no double
 * pay and not internal. PlatformMgr creates the adapter by name and calls Init, and the game then
 * calls the rest through this type.
 */
namespace Game_Platform
{
    /// <summary>
    /// What the game asks of a channel. Each adapter reaches its channel's SDK; the calls that not
    /// every channel has keep a body here, so an adapter that does not override them still works.
    /// </summary>
    public abstract class PlatformBase
    {
        public abstract void Init();

        public abstract void Login();

        public abstract void Logout();

        public abstract void ShowUserCenter(int serverId, string roleId);

        /// <summary>
        /// The arguments are positional; the host passes 18, with the price boxed as int or float,
        /// and each adapter decides what each index means.
        /// </summary>
        public abstract void Pay(params object[] paramList);

        public abstract void SubmitUserConfig(params object[] paramList);

        public abstract void DownloadGame(params object[] paramList);

        public abstract string GetBundleID();

        public virtual string GetPackageName()
        {
            // This reads the PlatformMgr instance set in its Awake, so a call before any
            // PlatformMgr has woken throws NullReferenceException.
            return PlatformMgr.instance.packageName;
        }

        /// <summary>
        /// This method is not virtual, so every adapter returns this same value.
        /// </summary>
        public string GetWXAppID()
        {
            return "YOUR_APP_ID";
        }

        public virtual void WechatInit()
        {
        }

        public virtual void XGInit(string uid)
        {
        }

        public virtual void BindPhone()
        {
        }

        public virtual void ChoosePayWay()
        {
        }

        public virtual void DataTrackInit()
        {
        }

        public virtual void DataTrackStop()
        {
        }

        public virtual void DataTrackRegist(string roleId, string serverId)
        {
        }

        public virtual void DataTrackLogin(string roleId, string serverId, int level)
        {
        }

        public virtual void DataTrackPayStart(string transactionId, string paymentType, string currencyType, float currencyAmount)
        {
        }

        public virtual void DataTrackPaySuccess(string transactionId, string paymentType, string currencyType, float currencyAmount)
        {
        }

        public virtual string GetPhoneIDFA()
        {
            return string.Empty;
        }

        public virtual string GetXCProjmods()
        {
            return string.Empty;
        }

        public virtual bool IsPaying(string productId)
        {
            return false;
        }

        public virtual bool IsShowAccount()
        {
            return true;
        }

        public virtual bool IsGooglePlay()
        {
            return false;
        }

        public virtual bool isOpenDoubelPay()
        {
            return false;
        }

        public virtual bool IsInternalVersion()
        {
            return false;
        }
    }
}
