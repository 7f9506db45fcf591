// Stand-in for Unity's Java UnityPlayer: the current activity, and UnitySendMessage, which the engine delivers on the next frame.
using android.app;
using UnityEngine;

namespace com.unity3d.player
{
    public static class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new Activity();

        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            Engine.SendMessage(objectName, methodName, message);
        }
    }
}
