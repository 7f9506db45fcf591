// Stand-in for the Java ad SDK com.sdkcalloct.UnityCallOctOnline: no ads are served. It prints what a player
// would see, counts every video as watched and answers "1" to the listener through UnitySendMessage.
using System.Drawing;
using com.unity3d.player;
using UnityEngine;

namespace com.sdkcalloct
{
    public static class UnityCallOctOnline
    {
        private static string handleName;
        private static RectangleF? icon;

        public static void init(AndroidJavaObject activity)
        {
            handleName = null;
            icon = null;
        }

        public static void setHandleName(AndroidJavaObject activity, string name)
        {
            handleName = name;
        }

        public static void showVideo(AndroidJavaObject activity, string type)
        {
            Debug.Log("[Ad SDK] video ad, type " + type + ", watched");
            UnityPlayer.UnitySendMessage(handleName, "handleResult", "1");
        }

        public static void showVideoIcon(string img, string position, int x, int y, int w, int h, bool animation)
        {
            Debug.Log("[Ad SDK] icon " + img + " at " + x + "," + y + " size " + w + "x" + h);
            icon = new RectangleF(x, y, w, h);
        }

        public static void hiddenVideoIcon()
        {
            Debug.Log("[Ad SDK] icon hidden");
            icon = null;
        }

        public static bool checkVideoIconClick(float x, float y)
        {
            return icon.HasValue && icon.Value.Contains(x, y);
        }

        public static void showFullAd(AndroidJavaObject activity, string type)
        {
            Debug.Log("[Ad SDK] full-screen ad, type " + type);
        }

        public static void toast(string s)
        {
            Debug.Log("[Ad SDK] toast: " + s);
        }

        public static void showAlertDialog(string msg)
        {
            Debug.Log("[Ad SDK] dialog: " + msg);
        }

        public static void showExitDialog(AndroidJavaObject activity, string msg)
        {
            Debug.Log("[Ad SDK] exit dialog: " + msg);
        }

        public static void shareFb(AndroidJavaObject activity)
        {
            Debug.Log("[Ad SDK] Facebook share");
        }
    }
}
