// Stand-in for the Java pay SDK paycom.payoctnew.PayCallOctOnline: no billing here. Every charge answers
// unpaid, "0,payid,payStr", to the listener on the next frame; only a test's own call sets answerPaid.
using com.unity3d.player;
using UnityEngine;

namespace paycom.payoctnew
{
    public static class PayCallOctOnline
    {
        public static bool answerPaid;
        private static string handleName;

        public static void onCreate(AndroidJavaObject activity)
        {
            handleName = null;
        }

        public static void setHandleName(string name)
        {
            handleName = name;
        }

        public static void doCharge(int payid)
        {
            doCharge(payid, "");
        }

        public static void doCharge(int payid, string payStr)
        {
            Debug.Log("[Pay SDK] charge " + payid + (answerPaid ? ": paid" : ": not paid"));
            UnityPlayer.UnitySendMessage(handleName, "handleResult", (answerPaid ? "1," : "0,") + payid + "," + payStr);
        }
    }
}
