// Stand-in for Unity's Java bridge. Its one object is the channel build's Java activity
// (com.unity3d.player.UnityPlayer.currentActivity), which stands for the activity and the
// channel's SDK behind it: each call made on it is recorded in ChannelSDK.Calls.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        private static AndroidJavaObject activity;
        private static int handles;
        private IntPtr handle;
        private string className;

        protected AndroidJavaObject(string className)
        {
            this.className = className;
            handle = new IntPtr(++handles);
        }

        public FieldType GetStatic<FieldType>(string fieldName)
        {
            if (className != "com.unity3d.player.UnityPlayer" || fieldName != "currentActivity")
            {
                throw new Exception("No static field " + fieldName + " in " + className);
            }
            if (activity == null)
            {
                activity = new AndroidJavaObject("android.app.Activity");
            }
            return (FieldType)(object)activity;
        }

        public void Call(string methodName, params object[] args)
        {
            ChannelSDK.Record(methodName, args);
        }

        public IntPtr GetRawObject()
        {
            return handle;
        }

        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }
    }
}
