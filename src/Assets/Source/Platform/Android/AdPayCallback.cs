/*
 * Relays payment results that the Java side posts to this GameObject into a one-shot C# callback.
 * Adunion4Unity creates the object carrying this component, Awake publishes it as Instance,
 * SetCallback stores a handler, and handleResult consumes it once on a success result.
 */
using UnityEngine;
using System;

public class AdPayCallback : MonoBehaviour
{
    private Action<string> callback;

    private static AdPayCallback mInstance;

    public static AdPayCallback Instance
    {
        get
        {
            
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdPayCallback Awake: ");
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    // 回调
    public void handleResult(string result)
    {
        Debug.Log("+++AdPayCallback handleResult: " + result);
        if(!String.IsNullOrEmpty(result))
        {
            // Expects comma-separated status, pay id and pay string, so a success needs at least
            // three fields; for example "1,5,abc" passes "abc" to the callback.
            string[] strs = result.Split(',');
            if (strs[0].Equals("1"))//1：成功回调，0：失败回调"
            {
                Debug.Log("+++AdPayCallback payid : " + strs[1]);
                Debug.Log("+++AdPayCallback payStr : " + strs[2]);
                if (!(PlayerPrefs.GetInt("IS_ADS_FREE", 0)==1))//永久ADfree支付功能有别于一般支付，需要永久记录
                {
                    PlayerPrefs.SetInt("IS_ADS_FREE", 1);
                }
                if (null != callback)
                {
                    callback.Invoke(strs[2]);
                    callback = null;
                }
            }
        }
    }
    public void SetCallback(Action<string> action)
    {
        callback = action;
        // In debug mode the handler fires at once with the last pay string given to
        // Adunion4Unity.Pay, and it stays stored for a later real result.
        if (Adunion4Unity.Instance.isDebug)
        {
            callback.Invoke(Adunion4Unity.Instance.debugPayStr);
        }
    }

}
