using UnityEngine;

/// <summary>
/// Calls a method by name on the current Unity activity, where the channel's Java SDK is reached.
/// </summary>
public class AndroidSDKHelper
{
    static public void FuncCall(string funcName, params object[] args)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                jo.Call(funcName, args);
            }
        }
    }
}
