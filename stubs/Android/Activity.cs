// Stand-in for Android's activity, as UnityPlayer.currentActivity hands it to the SDKs.
using UnityEngine;

namespace android.app
{
    public class Activity : AndroidJavaObject
    {
        public AndroidJavaObject getWindow()
        {
            // Gives a new empty object rather than the activity's window.
            return new AndroidJavaObject();
        }
    }
}
