using System;
using UnityEngine;

namespace Game_Platform
{
    /// <summary>
    /// Sits on the "PlatformListener" GameObject, where the SDKs send their messages. At Start it
    /// creates the adapter named by platformName and initialises its SDK.
    /// </summary>
    public class PlatformMgr : MonoBehaviour
    {
        public static PlatformMgr instance;

        public string platformName = "Test";
        public string packageName = string.Empty;
        public string sdkUrl = string.Empty;
        public PlatformBase platform;
        public bool isSDKInitComplete;

        private void Awake()
        {
            instance = this;
        }

        private void Start()
        {
            platform = (PlatformBase)Activator.CreateInstance(Type.GetType("Game_Platform." + platformName + "Platform"));
            platform.Init();
        }

        public void InitSDKComplete(string msg)
        {
            isSDKInitComplete = true;
        }
    }
}
