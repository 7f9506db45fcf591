/*
 * Wraps static calls into two Java classes, one for ads and sharing and one for payments, behind a
 * lazily built singleton. The first access to Instance runs Init, which loads both classes, reads
 * the current Unity activity, initialises the Java side and creates two named GameObjects whose
 * names are passed to Java so it can send results back to AdVedioCallBack and AdPayCallback. Most
 * public methods forward to those classes with the activity, and several also read or write
 * PlayerPrefs keys such as IS_ADS_FREE and ADS_COUNT. Video icon state is tracked here so touch
 * checks and promote logic know what is on screen.
 */
using System;
using UnityEngine;

public class Adunion4Unity
{
    //debug else，将无法调用真正的 java sdk。
    internal bool isDebug = false;
    /// <summary>
    /// Last pay string passed to Pay(int, string); AdPayCallback.SetCallback hands it straight to
    /// its handler when isDebug is set.
    /// </summary>
    internal string debugPayStr = "";

    // 定义全局静态单例变量
    private static Adunion4Unity mInstance;


    // 提供外访问单例访问的接口
    public static Adunion4Unity Instance
    {
        get
        {
            // Init runs only on the first access, and mInstance is never reset, so the two
            // callback GameObjects are created once.
            if (mInstance == null)
            {
                mInstance = new Adunion4Unity();
                mInstance.Init();
            }


            return mInstance;
        }
    }

    //在init中使用反射调用java

    private readonly string AndroidAdClassName = "com.sdkcalloct.UnityCallOctOnline";
    private readonly string UnityPlayerName = "com.unity3d.player.UnityPlayer";
    private readonly string AndroidPayClassName = "paycom.payoctnew.PayCallOctOnline";

    private AndroidJavaClass mAndroidAdClass;
    private AndroidJavaClass mAndroidPayClass;

    private AndroidJavaObject mActivity;
    private AndroidJavaObject mWindow;
    private void Init()
    {

        if (null == mAndroidAdClass)
        {
            mAndroidAdClass = new AndroidJavaClass(AndroidAdClassName);
        }
        if (null == mAndroidPayClass)
        {
            mAndroidPayClass = new AndroidJavaClass(AndroidPayClassName);
        }

        if (null == mActivity)
        {
            // The activity comes from UnityPlayer's static currentActivity field; the temporary
            // class handle is disposed as soon as it has been read.
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass(UnityPlayerName))
            {
                mActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            }
        }

        // The Java init and onCreate calls are made only when both the class handle and the
        // activity exist; otherwise they are skipped.
        if (null != mAndroidAdClass && null != mActivity)
        {
            mAndroidAdClass.CallStatic("init", mActivity);
        }
        if (null != mAndroidPayClass && null != mActivity)
        {
            mAndroidPayClass.CallStatic("onCreate", mActivity);          

        }
        if (null == mWindow && null != mActivity)
        {
            mWindow = mActivity.Call<AndroidJavaObject>("getWindow");//java window
        }

        //为了适应回调，java需要知道 Unity 监听器的gameobject
        GameObject adGameObject = new GameObject();
        adGameObject.name = "AdVedioCallBack";
        SetHandleName(adGameObject.name);
        adGameObject.AddComponent<AdVedioCallBack>();

    
    

        // Same pattern for payments: the name goes to the pay class, and AdPayCallback's Awake
        // makes this component AdPayCallback.Instance.
        GameObject payGameObject = new GameObject();
        payGameObject.name = "PayCallback";
        if (null != mAndroidPayClass)
        {
            mAndroidPayClass.CallStatic("setHandleName", payGameObject.name);
        }
        payGameObject.AddComponent<AdPayCallback>();

    }

    /// <summary>
    /// 一定要jar传递Unity的回调接受者名字给jar，java需要知道frame 回调的单元，不然match不了
    /// </summary>
    private void SetHandleName(string name)
    {

        // Unlike the pay class's setHandleName, the ad class's version also takes the activity.
        mAndroidAdClass.CallStatic("setHandleName", mActivity, name);
    }


    /// <summary>
    /// 显示广告条
    /// </summary>
    public void ShowBanner(string position)
    {
    }

    /// <summary>
    /// 隐藏广告条
    /// </summary>
    public void CloseBanner()
    {
        Debug.Log("+++ Close banner For init");
    }




    public void FbShare()
    {
        Debug.Log("+++ Share To Fb");
        mAndroidAdClass.CallStatic("shareFb", mActivity);
    }

    /// <summary>
    /// ads is free now !!!!!!!
    /// </summary>
    public void SetAdFree()
    {
        Debug.Log("+++ Ads is free now");
        PlayerPrefs.SetInt("IS_ADS_FREE", 1);
    }

    /// <summary>
    /// 全屏
    /// </summary>
    public void AndroidFullAd(string type)
    {
        // Ad-free state is IS_ADS_FREE equal to 1, set by SetAdFree or by any success result in
        // AdPayCallback.handleResult; when set, no full-screen ad is requested.
        if (PlayerPrefs.GetInt("IS_ADS_FREE", 0) == 1)
        {
            Debug.Log("+++ FullAd: " + type + " is Free");
        }
        else
        {
            Debug.Log("+++ ShowFullScreenAd: " + type);
            mAndroidAdClass.CallStatic("showFullAd", mActivity, type);
        }
    }


    public void ShowFullScreenAd(string type)
    {
        // Routes through AdVedioCallBack.showDelayFull instead of AndroidFullAd; this method does
        // not check the ad-free flag itself.
        AdVedioCallBack.Instance.showDelayFull(type);
    }

    public void ShowVideoAd(string type)
    {
        // In debug mode the Java video call is skipped and only a log line is written.
        if (isDebug)
        {
            Debug.Log("+++ [Debug]ShowVideoAd");
        }
        else
        {
            Debug.Log("+++ ShowVideoAd: " + type);
            mAndroidAdClass.CallStatic("showVideo", mActivity, type);
        }
    }




    public void ExitGame()
    {
        if (null != mAndroidAdClass)
        {
            Debug.Log("+++ ExitGame: ");
            mAndroidAdClass.CallStatic("showExitDialog", mActivity, "Are you sure exit game?");
        }

    }


    public void Pay(int payid)
    {
        // Does nothing when the pay class is missing; the outcome of a charge arrives later
        // through AdPayCallback.handleResult.
        if (null != mAndroidPayClass)
        {
            Debug.Log("+++ pay id: " + payid);
            mAndroidPayClass.CallStatic("doCharge", payid);
        }
    }

    public void Pay(int payid, string payStr)
    {
        plusLog("Pay Raw Id== " + payid);
        if (null != mAndroidPayClass)
        {
            Debug.Log("+++ pay id: " + payid);
            // Stored before the Java call so the debug path in AdPayCallback.SetCallback can echo
            // it back.
            debugPayStr = payStr;
            mAndroidPayClass.CallStatic("doCharge", payid, payStr);
        }
    }


    /// <summary>
    /// 显示弹框
    /// </summary>
    public void ShowToast(string s)
    {
        Debug.Log("+++Show Tosat：" + s);
        // Uses the Java toast method, whereas Toast below calls showAlertDialog.
        mAndroidAdClass.CallStatic("toast", s);
    }
    /// <summary>
    /// 以秒为单位返回本地当前时间（自1970年1月1日起）
    /// </summary>
    public long getFakeServerTime()
    {
        //参考时间，通过它可以得到自该时间到正常游戏运行时间的秒数差异
        DateTime baseTime = new DateTime(1970, 1, 1);

        // Uses local DateTime.Now, so the count follows local wall-clock time rather than UTC;
        // integer division drops fractions, e.g. 25,000,000 ticks divided by 10,000,000 gives 2
        // seconds.
        return (DateTime.Now - baseTime).Ticks / TimeSpan.TicksPerSecond;
    }

    /// <summary>
    /// 显示吐司 ,统一提供，不需要单独特化
    /// </summary>
    public void Toast(string msg)
    {
        Debug.Log("+++ Show Toast:" + msg);
        mAndroidAdClass.CallStatic("showAlertDialog", msg);
    }

    public void ShowVideoRewardDlg(int gold)
    {
        // For gold 50 the text reads "Congratulations! Get a double rewards, Gold: 50", shown
        // through Toast.
        string info =
            string.Format("Congratulations! Get a double rewards, Gold: {0}", gold);

        Toast(info);
    }


    /// <summary>
    /// 显示视频图标
    /// </summary>
    /// <param name="imgName">你要放在jar/assets里面的图片文件名</param>
    /// <param name="animation">是否带动画</param>
    public void ShowVideoIcon(string imgName, string position,
        int x, int y, int w, int h, bool animation)
    {
        // Recorded before the Java call so CheckInVideoIconArea and showMainPromoteIcon can tell
        // an icon is up; some callers then overwrite curIconName with a group name.
        isShowVideoIcon = true;
        curIconName = imgName;
        mAndroidAdClass.CallStatic("showVideoIcon", imgName, position, x, y, w, h, animation);
    }

    public void HiddenVideoIcon()
    {
        isShowVideoIcon = false;
        curIconName = "";
        mAndroidAdClass.CallStatic("hiddenVideoIcon");
    }

    public void ShowVideoIcon()
    {
        ShowVideoIcon("doublereward_icon", "14", 70, 30, 226, 165, true);
    }

    public bool CheckInVideoIconArea()
    {
        // Only the first touch in its Began phase is tested, so a held finger is checked once; its
        // screen coordinates go to Java, which decides whether they hit the icon.
        if (!isShowVideoIcon)
            return false;
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)
        {
            var fx = Input.GetTouch(0).position.x;
            var fy = Input.GetTouch(0).position.y;
            bool clicked = mAndroidAdClass.CallStatic<bool>("checkVideoIconClick", fx, fy);
            Debug.Log("+++ CheckInVideoIconArea : x: " + fx + " y: " + fy + "flag: " + clicked);
            return clicked;
        }
        return false;
    }


    public string dealText(string stringIn)
    {
        // Returns the input unchanged, only logging it.
        string stringOut = stringIn;
        Debug.Log("+++ StringIn== " + stringIn + " ---StringOut== " + stringOut);
        return stringOut;
    }



    public void LogGOsChildsName(GameObject go)
    {
        // GetComponentsInChildren includes go's own Transform and, by default, only active
        // children, so the root's name is listed too.
        Transform[] ts = go.GetComponentsInChildren<Transform>();

        string str = "+++ GameObject " + go.name + " has childs as follow: ";
        foreach (Transform t in ts)
        {

            str = str + "\n" + t.name;
        }
        Debug.Log(str);
    }



    public void HideChildeByName(GameObject go,string[] names)
    {
        Transform[] ts = go.GetComponentsInChildren<Transform>();

        string str = "+++ GameObject " + go.name + " has childs as follow: ";
        foreach (Transform t in ts)
        {
            for(int i=0;i<names.Length;i++)
            {
                // Any name match deactivates that transform, the root included; the array was
                // fetched beforehand, so deactivating mid-loop does not change which transforms
                // are visited.
                if(names[i]==t.name)
                {
                    t.gameObject.SetActive(false);
                    Debug.Log("+++ child [" + t.name + "] has been deactivated");
                }
            }
            str = str + "\n" + t.name;
        }
        Debug.Log(str);
    }



    public void LogComponetsName(GameObject go)
    {
        Component[] ts = go.GetComponents<Component>();

        string str = "+++ GameObject " + go.name + " has components as follow: ";
        foreach (Component t in ts)
        {

            // Logs each component's type name rather than the GameObject name.
            str = str + "\n" + t.GetType();
        }
        Debug.Log(str);
    }

    public void plusLog(object obj)
    {
        Debug.Log("+++ " + obj);
    }
    private bool isShowVideoIcon = false;
    public string curIconName = "";

    public void show5XVideoIcon()
    {
        ShowVideoIcon("X5VideoIcon", "14", 50, 30, 709, 522, false);
    }

    public void showFreeTankIcon()
    {
        int x = 2;
        int y = 95;
        int width = 289;
        int height = 187;
        bool animation = true;

        // ADS_COUNT picks a stage icon; unlocked tank stats raise it to at least 3, 8 or 18 and
        // write it back, e.g. count 1 with T90 unlocked becomes 3 and shows M1VideoIcon5.
        int adsCount = PlayerPrefs.GetInt("ADS_COUNT", 0);
        if (SecurePlayerPrefs.GetString("T90_Stats", "").Contains("<Unlocked>true</Unlocked>")&&adsCount<3)
        {
            adsCount = 3;
            PlayerPrefs.SetInt("ADS_COUNT", adsCount);
        }

        if (SecurePlayerPrefs.GetString("M1_Abram_Stats", "").Contains("<Unlocked>true</Unlocked>")&&adsCount<8)
        {
            adsCount = 8;
            PlayerPrefs.SetInt("ADS_COUNT", adsCount);
        }

        if (SecurePlayerPrefs.GetString("Leopard_Stats", "").Contains("<Unlocked>true</Unlocked>") && adsCount < 18)
        {
            adsCount = 18;
            PlayerPrefs.SetInt("ADS_COUNT", adsCount);
        }

     // Counts 0 to 18 each map to one icon, with icon numbers counting down within each tank; a
     // count above 18 makes no ShowVideoIcon call, yet curIconName is still set below.
     if (adsCount == 0)
        {
            ShowVideoIcon("T90VideoIcon3", "14", x, y, width, height, animation);
        }
        else if (adsCount == 1)
        {
            ShowVideoIcon("T90VideoIcon2", "14", x, y, width, height, animation);
        }
        else if (adsCount == 2)
        {
            ShowVideoIcon("T90VideoIcon1", "14", x, y, width, height, animation);
        }
        else if (adsCount == 3)
        {
            ShowVideoIcon("M1VideoIcon5", "14", x, y, width, height, animation);
        }
        else if (adsCount == 4)
        {
            ShowVideoIcon("M1VideoIcon4", "14", x, y, width, height, animation);
        }
        else if (adsCount == 5)
        {
            ShowVideoIcon("M1VideoIcon3", "14", x, y, width, height, animation);
        }
        else if (adsCount == 6)
        {
            ShowVideoIcon("M1VideoIcon2", "14", x, y, width, height, animation);
        }
        else if (adsCount == 7)
        {
            ShowVideoIcon("M1VideoIcon1", "14", x, y, width, height, animation);
        }
        else if (adsCount == 8)
        {
            ShowVideoIcon("LeopardVideoIcon10", "14", x, y, width, height, animation);
        }
        else if (adsCount == 9)
        {
            ShowVideoIcon("LeopardVideoIcon9", "14", x, y, width, height, animation);
        }
        else if (adsCount == 10)
        {
            ShowVideoIcon("LeopardVideoIcon8", "14", x, y, width, height, animation);
        }
        else if (adsCount == 11)
        {
            ShowVideoIcon("LeopardVideoIcon7", "14", x, y, width, height, animation);
        }
        else if (adsCount == 12)
        {
            ShowVideoIcon("LeopardVideoIcon6", "14", x, y, width, height, animation);
        }
        else if (adsCount == 13)
        {
            ShowVideoIcon("LeopardVideoIcon5", "14", x, y, width, height, animation);
        }
        else if (adsCount == 14)
        {
            ShowVideoIcon("LeopardVideoIcon4", "14", x, y, width, height, animation);
        }
        else if (adsCount == 15)
        {
            ShowVideoIcon("LeopardVideoIcon3", "14", x, y, width, height, animation);
        }
        else if (adsCount == 16)
        {
            ShowVideoIcon("LeopardVideoIcon2", "14", x, y, width, height, animation);
        }
        else if (adsCount == 17)
        {
            ShowVideoIcon("LeopardVideoIcon1", "14", x, y, width, height, animation);
        }
        else if (adsCount == 18)
        {
            ShowVideoIcon("AddMoneyVideoIcon", "14", x, y, width, height, animation);
        }

        // Replaces the specific icon name with a group name that showMainPromoteIcon checks for.
        curIconName = "freeTankIcon";

    }

    public void showFreeSkinIcon()
    {
        int x = 95;
        int y = 82;
        int width = 184;
        int height = 69;
        bool animation = true;

        int adsCount = PlayerPrefs.GetInt("ADS_COUNT_SKIN", 0);

        // Owning the Digital skin hides the icon whatever the count; counts 0 to 2 show a stage
        // icon, 3 hides it, and any other count leaves the current icon as it is.
        if (SecurePlayerPrefs.GetString("UnlockedSkins", "").Contains("Digital"))
        {
            HiddenVideoIcon();
        }else if (adsCount == 0)
        {
            ShowVideoIcon("freeSkinIcon3", "14", x, y, width, height, animation);
            curIconName = "freeSkinIcon";
        }
        else if (adsCount == 1)
        {
            ShowVideoIcon("freeSkinIcon2", "14", x, y, width, height, animation);
            curIconName = "freeSkinIcon";
        }
        else if (adsCount == 2)
        {
            ShowVideoIcon("freeSkinIcon1", "14", x, y, width, height, animation);
            curIconName = "freeSkinIcon";
        }
        else if (adsCount == 3)
        {
            HiddenVideoIcon();
        }
    }

    public void showFreeFlagIcon()
    {
        ShowVideoIcon("freeflagIcon", "14", 95, 82, 184, 69, true);
    }

    public float displayTime = 0;
    /* promote icon
     * money 1000
     * item 3
     */
    public void showMainPromoteIcon()
    {
        // Records whether the tank icon was up so it can be shown again once the promote icon is
        // hidden.
        if (curIconName == "freeTankIcon")
        {
            shouldshowTankAfterHidden = true;
        }
        else
        {
            shouldshowTankAfterHidden = false;
        }
        //靠前需要的时间判读，当前时间与广告展示时间之差
        plusLog("showMainPromoteIcon,Time Interval" + (Time.realtimeSinceStartup - lastTimeShowMainPromote));
        // lastTimeShowMainPromote starts at -60, so the first call always clears the 60 second
        // cooldown; the timestamp only moves when updatePromoteTime is called, not here.
        if ((Time.realtimeSinceStartup-lastTimeShowMainPromote) >= cooldownMainPromote)
        {
            displayTime = Time.realtimeSinceStartup;
                // Range(0, 2) on ints excludes 2, so each of the two promote icons has an even
                // chance.
                int rnd = UnityEngine.Random.Range(0, 2);
                if (rnd == 0)
                {
                    ShowVideoIcon("Add1000CoinsIcon", "14", 48, 50, 595, 522, false);
                }
                else
                {
                    ShowVideoIcon("Add3ItemsIcon", "14", 48, 50, 595, 522, false);
                }
        }

    }

    public bool shouldshowTankAfterHidden = false;

    float cooldownMainPromote = 60;
    /// <summary>
    /// Both values are seconds on the Time.realtimeSinceStartup clock.
    /// </summary>
    float lastTimeShowMainPromote = -60;

    public void updatePromoteTime()
    {
        lastTimeShowMainPromote = Time.realtimeSinceStartup;
    }



}
