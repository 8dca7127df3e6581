/// <summary>
/// The pay and login settings that the adapters hand to their SDKs.
/// </summary>
public class Setting
{
    public static string NOTIFY_URL = string.Empty;
    public static string NOTIFY_URL1 = string.Empty;
    public static string ABORDER_URL = string.Empty;
    public static string APPPAY_WAY = string.Empty;
    public static bool AUTO_LOGIN;
}
