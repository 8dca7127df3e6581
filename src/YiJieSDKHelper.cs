/*
 * Bridges game code to the native library gangaOnlineUnityHelper for login, logout, exit, payment
 * and role reporting on Android. Each public method looks up the current Unity activity and passes
 * its raw JNI handle as the context argument. Where an async result is expected, the native side
 * gets the game object name "PlatformListener" and a method name such as "LoginResult",
 * "ExitResult" or "PayResult". Init sets the login listener before the activity's HXInit method
 * runs.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using Game_Platform;

public class YiJieSDKHelper
{
    [DllImport("gangaOnlineUnityHelper")]
    private static extern void exit(System.IntPtr context, string gameObject, string listener);
    [DllImport("gangaOnlineUnityHelper")]
	private static extern void onCreate_listener(System.IntPtr context, string gameObject,string listener);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void login(System.IntPtr context, string customParams);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void logout(System.IntPtr context, string customParams);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void charge(System.IntPtr context, string gameObject,string itemName,int unitPrice, int count,
	                                  string callBackInfo,string callBackUrl,string payResultListener);
    [DllImport("gangaOnlineUnityHelper")]
    private static extern void pay(System.IntPtr context, string gameObject, int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

	[DllImport("gangaOnlineUnityHelper")]
    private static extern void payExtend(System.IntPtr context, string gameObject, int unitPrice, string unitName, string itemCode, string remain, int count, string callBackInfo, string callBackUrl, string payResultListener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setRoleData(System.IntPtr context, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setData(System.IntPtr context, string key, string value);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern void setLoginListener(System.IntPtr context, string gameObject,string listener);
	
	[DllImport("gangaOnlineUnityHelper")]
	private static extern void extend(System.IntPtr context, string data,string gameObject,string listener);

	[DllImport("gangaOnlineUnityHelper")]
	private static extern bool isMusicEnabled(System.IntPtr context);

	/// <summary>
	/// Sets the login listener first, then calls the Java HXInit method on the activity through
	/// JNI.
	/// </summary>
	static public void Init() 
	{

		// The using blocks release the Java references when the call ends, so each method fetches
		// the activity again.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
                // GetRawObject returns the JNI pointer that jo owns, so it is used only inside
                // jo's using block.
                setLoginListener(jo.GetRawObject(), "PlatformListener", "LoginResult");
				jo.Call("HXInit");
			}
		}

	}

	static public void Login()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				// The fixed text "Login" is passed as the customParams argument.
				login(jo.GetRawObject(), "Login");
			}
		}
	}

	static public void Logout()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
                // The fixed text "LoginOut" is passed as the customParams argument.
                logout(jo.GetRawObject(), "LoginOut");
			}
		}
	}

	static public void Exit()
	{
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // The exit result is given to PlatformListener.ExitResult.
                exit(jo.GetRawObject(), "PlatformListener", "ExitResult");
            }
        }
	}

    /// <summary>
    /// Only payMoney, payContent and payOrder reach the native pay call.
    /// </summary>
    static public void Pay(string productID, int payMoney, string gameUid, string gameUserName, string gameUserLevel, string payOrder, string payContent)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                // payMoney becomes the unit price with a count of 1, so 600 gives a single
                // 600-unit item. payContent is the unit name, payOrder is the callback info, and
                // the callback URL is empty.
                pay(jo.GetRawObject(), "PlatformListener", payMoney, payContent, 1, payOrder, string.Empty, "PayResult");
            }
        }
        }
        /// <summary>
        /// 上报用户数据
        /// </summary>
        public static void SetUserData(string roleID, string roleName, string level, int serverID, string serverName, int registerTime, int currentTime, int balance, int vipLevel, string partyName, string type)
        {
            // Reports the role twice: once through setRoleData, then as a JSON string through
            // setData.
            using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    // For package "YJYYB" the zone id is always "1". Otherwise it is serverID in
                    // decimal, so 12 becomes "12". Appending "" turns a null roleID into an empty
                    // string.
                    setRoleData(jo.GetRawObject(), roleID + "", roleName, level, PlatformMgr.instance.packageName == "YJYYB" ? "1" : "" + serverID, serverName);
                    // put uses Hashtable.Add, so putting the same key twice throws. ToString
                    // writes every value as a quoted string, in an order the hash table chooses.
                    SFJSONObject gameInfo = new SFJSONObject();
                    gameInfo.put("roleId", roleID);
                    gameInfo.put("roleName", roleName);
                    gameInfo.put("roleLevel", level);
                    gameInfo.put("zoneId", PlatformMgr.instance.packageName == "YJYYB" ? "1" : "" + serverID);
                    gameInfo.put("zoneName", serverName);
                    gameInfo.put("balance", balance.ToString());
                    gameInfo.put("vip", vipLevel.ToString());
                    // A null or empty party name is replaced by a fixed placeholder name.
                    gameInfo.put("partyName", !string.IsNullOrEmpty(partyName) ? partyName : "无帮派");
                    gameInfo.put("roleCTime", registerTime.ToString());
                    gameInfo.put("roleLevelMTime", "-1");
                    UnityEngine.Debug.Log("gameInfo : " + gameInfo.ToString());

                    // The same JSON is sent first under the caller's type key and then under
                    // "loginGameRole".
                    setData(jo.GetRawObject(), type, gameInfo.ToString());
                    setData(jo.GetRawObject(), "loginGameRole", gameInfo.ToString());
                }
            }
        }
    }
