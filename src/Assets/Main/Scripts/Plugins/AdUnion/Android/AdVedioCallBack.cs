/*
 * Receives video-ad results and ties them to in-game rewards and full-screen ad timing. A caller
 * stores a reward with SetCallback, and handleResult runs it once when a result of 1 arrives. Each
 * frame, Update reads Adunion4Unity's current icon name, shows a video ad and registers the
 * matching reward method. Tank and skin rewards advance per-watch counters kept in PlayerPrefs and
 * unlock garage items at set counts. Update also runs a pause timer, and two coroutines show
 * full-screen ads after short delays; Adunion4Unity.Instance must exist before any of these run.
 */
using UnityEngine;
using System;
using System.Collections;
using WelbeVel.AI;
using WelbeVel.Garage;
using WelbeVel;
using WelbeVel.Serialize;

public class AdVedioCallBack : MonoBehaviour
{
    /// <summary>
    /// Pending reward. SetCallback sets it and handleResult clears it after invoking, so a second
    /// result of 1 finds it null and pays nothing.
    /// </summary>
    private System.Action callback;
    private float normalDelay = 0.2f;//普通插屏广告的延迟时间，单位是秒
    private float overDelay = 0.2f;//完成关卡插屏广告的延迟时间，单位是秒
    /// <summary>
    /// True only between stratPauseTimer and either stopPauseTimer or the timed ad firing in
    /// Update.
    /// </summary>
    private bool isPause = false;
    private float timeAtPauseStart = 0.0f;

    /// <summary>
    /// Holds whichever instance ran Awake last; it stays null until then, so Instance returns null
    /// before any Awake.
    /// </summary>
    private static AdVedioCallBack mInstance = null;

    public static AdVedioCallBack Instance
    {
        get
        {
            return mInstance;
        }
    }

    void Awake()
    {
        Debug.Log("+++AdVedioCallBack Awake: ");
        // DontDestroyOnLoad keeps this object, and so the pending callback, alive across scene
        // loads.
        mInstance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void handleResult(string result)
    {
        Debug.Log("+++AdVedioCallBack handleResult: " + result);

        // Int32.Parse throws FormatException on any non-integer text, so only empty or null input
        // is skipped quietly.
        if (!String.IsNullOrEmpty(result))
        {
            int resultNum = Int32.Parse(result);
            // Only the value 1 pays out; any other number leaves the pending callback in place for
            // a later result.
            if (resultNum == 1)
            {
                Debug.Log("+++AdVedioCallBack");

                if (callback != null)
                {
                    callback.Invoke();
                    callback = null;
                }
            }
        }
    }

    public void SetCallback(Action action)
    {
        callback = action;
        // In debug mode the reward runs at once without waiting for handleResult, and the field
        // stays set, so a later result of 1 would run it again.
        if (Adunion4Unity.Instance.isDebug)
        {
            Debug.Log("+++ [Debug]VideoAd callback");
            callback.Invoke();
        }
    }

    IEnumerator delayNomal(string index)
    {
        Debug.Log("+++ Ready To Show Nomal Delay");
        // WaitForSeconds uses scaled time, so a zero Time.timeScale would hold the ad back.
        yield return new WaitForSeconds(normalDelay);
        Adunion4Unity.Instance.AndroidFullAd(index);
    }

    IEnumerator delayOver()
    {
        Debug.Log("+++ Ready To Show Over Delay");
        yield return new WaitForSeconds(overDelay);
        Adunion4Unity.Instance.AndroidFullAd("12");
    }

    public void showDelayFull(string index)
    {
        // StartCoroutine is given the method name as a string, so renaming delayNomal or delayOver
        // would stop these ads with no compile error.
        StartCoroutine("delayNomal", index);
    }

    public void showDelayOver()
    {
        StartCoroutine("delayOver");
    }

    public void stratPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Started!");
        // Measured in real time so the countdown keeps running while the game's time scale is zero
        // during pause.
        timeAtPauseStart = Time.realtimeSinceStartup;
        isPause = true;
    }
    public void stopPauseTimer()
    {
        Debug.Log("+++ PauseAd Timer Stoped!");
        isPause = false;
    }

    void Update()
    {
        // Clearing isPause first makes the ad fire once per timer start; with the timer started at
        // 10.0 s and no touch, it fires on the first frame after 13.0 s.
        if (isPause && Time.realtimeSinceStartup - timeAtPauseStart > 3.0f)
        {
            isPause = false;
            Adunion4Unity.Instance.AndroidFullAd("11");
        }
        // Any touch restarts the three-second window; a touch at 11.5 s moves the firing point to
        // just after 14.5 s.
        if (isPause && Input.touchCount > 0)
        {
            Debug.Log("+++ PauseAd Timer Restarted!");
            timeAtPauseStart = Time.realtimeSinceStartup;
        }


        // The icon name picks both the reward method and the counter it advances; a name not
        // listed here shows no ad.
        if (Adunion4Unity.Instance.CheckInVideoIconArea())
        {
            if (Adunion4Unity.Instance.curIconName == "freeTankIcon")
            {
                Adunion4Unity.Instance.ShowVideoAd("14");
                SetCallback(callbackTankManager);
            }
            else if (Adunion4Unity.Instance.curIconName == "freeSkinIcon")
            {
                Adunion4Unity.Instance.ShowVideoAd("14");
                SetCallback(callbackSkinManager);
            }
            else if (Adunion4Unity.Instance.curIconName == "freeflagIcon")
            {
                Adunion4Unity.Instance.ShowVideoAd("14");

                if (Adunion4Unity.Instance.isDebug)
                {
                    callback();

                }
            }
            else if (Adunion4Unity.Instance.curIconName == "Add1000CoinsIcon")
            {
                Adunion4Unity.Instance.ShowVideoAd("14");
                SetCallback(add1000MoneyCallback);
            }
            else if (Adunion4Unity.Instance.curIconName == "Add3ItemsIcon")
            {
                Adunion4Unity.Instance.ShowVideoAd("14");
                SetCallback(add3ItemsCallback);
            }
        }
        // A touch outside the icon area dismisses only the coin and item promotions; the tank and
        // skin icons remain.
        if (Input.touchCount > 0 && !Adunion4Unity.Instance.CheckInVideoIconArea())
        {
            if (Adunion4Unity.Instance.curIconName == "Add1000CoinsIcon" || Adunion4Unity.Instance.curIconName == "Add3ItemsIcon")
            {
                hidePromoteIcon();
            }
        }
    }

    private void callbackTankManager()
    {
        //can hook more tank here
        //if you add more tank, the ADS_COUNT must add the same amount
        int curCount = PlayerPrefs.GetInt("ADS_COUNT", 0);
        // ADS_COUNT counts watches: counts 2, 7 and 17 unlock a tank, other counts below 18 only
        // report how many watches remain. For example, count 2 unlocks the first tank and is saved
        // as 3, which begins the next tank's run.
        if (curCount == 0)
        {
            Adunion4Unity.Instance.Toast("Watch 2 more video to get T-90");
        }
        else if (curCount == 1)
        {
            Adunion4Unity.Instance.Toast("Watch 1 more video to get T-90");
        }
        else if (curCount == 2)
        {
            Adunion4Unity.Instance.Toast("You Got T-90 Tank");
            GiveT90Callback();
        }
        else if (curCount == 3)
        {
            Adunion4Unity.Instance.Toast("Watch 4 more video to get M1 Abrams");
        }
        else if (curCount == 4)
        {
            Adunion4Unity.Instance.Toast("Watch 3 more video to get M1 Abrams");
        }
        else if (curCount == 5)
        {
            Adunion4Unity.Instance.Toast("Watch 2 more video to get M1 Abrams");
        }
        else if (curCount == 6)
        {
            Adunion4Unity.Instance.Toast("Watch 1 more video to get M1 Abrams");
        }
        else if (curCount == 7)
        {
            Adunion4Unity.Instance.Toast("You Got M1 Abrams Tank");
            GiveM1Callback();
        }
        else if (curCount == 8)
        {
            Adunion4Unity.Instance.Toast("Watch 9 more video to get Leopard");
        }
        else if (curCount == 9)
        {
            Adunion4Unity.Instance.Toast("Watch 8 more video to get Leopard");
        }
        else if (curCount == 10)
        {
            Adunion4Unity.Instance.Toast("Watch 7 more video to get Leopard");
        }
        else if (curCount == 11)
        {
            Adunion4Unity.Instance.Toast("Watch 6 more video to get Leopard");
        }
        else if (curCount == 12)
        {
            Adunion4Unity.Instance.Toast("Watch 5 more video to get Leopard");
        }
        else if (curCount == 13)
        {
            Adunion4Unity.Instance.Toast("Watch 4 more video to get Leopard");
        }
        else if (curCount == 14)
        {
            Adunion4Unity.Instance.Toast("Watch 3 more video to get Leopard");
        }
        else if (curCount == 15)
        {
            Adunion4Unity.Instance.Toast("Watch 2 more video to get Leopard");
        }
        else if (curCount == 16)
        {
            Adunion4Unity.Instance.Toast("Watch 1 more video to get Leopard");
        }
        else if (curCount == 17)
        {
            Adunion4Unity.Instance.Toast("You Got Leopard Tank");
            GiveLeopardCallback();
        }
        else if(curCount == 18)
        {
            // At 18 the counter is no longer raised, so every later tank-icon watch pays this same
            // currency bundle.
            Account.Instance.SoftCurrency += 1000;
            Account.Instance.HardCurrency += 10;
            Account.Instance.AccountChanged();
            Account.Instance.Save();
            Adunion4Unity.Instance.Toast("You got\n1000 Money\n10 Golds");
        }
        //can hook more tank before this code
        if (curCount < 18)
        {
            // The counter is raised after the reward, so the count read above reflects watches
            // finished before this one.
            PlayerPrefs.SetInt("ADS_COUNT", curCount + 1);
            Adunion4Unity.Instance.showFreeTankIcon();
        }
    }

    public void GiveT90Callback()
    {
        // Stats come from the default ship stats with Unlocked forced to true and are saved as XML
        // under the ship's own key.
        ShipStats shipStats = CharacterShip.CreateDefaultShipsStats(true);
        shipStats.Unlocked = true;
        Adunion4Unity.Instance.plusLog("Ship UnLock Name== T90 ,XmlToString== " + SerializeToString.XmlSerializeToString(shipStats));
        SecurePlayerPrefs.SetString("T90_Stats", SerializeToString.XmlSerializeToString(shipStats));
        ZPlayerPrefs.Save();
        GarageMenu shop = ItemSelect<GaragePlayer>.GetInstance("Shop") as GarageMenu;
        // The garage shop may not exist in the current scene; then only the saved stats record the
        // unlock.
        if (shop != null)
        {
            //获得解锁T90坦克的索引
            int index = shop.Items.FindIndex((GaragePlayer x) => ((CharacterShip)x).ShipID == "T90");
            // A ship ID missing from the shop list gives -1 and skips marking it purchased.
            if (index != -1)
            {
                shop.ItemPurchased(index);
                ((CharacterShip)shop.Items[index]).ShipStatsChanged();
            }
        }
    }
    public void GiveM1Callback()
    {
        // Same steps as GiveT90Callback, with the M1_Abram key and ship ID.
        ShipStats shipStats = CharacterShip.CreateDefaultShipsStats(true);
        shipStats.Unlocked = true;
        Adunion4Unity.Instance.plusLog("Ship UnLock Name== M1_Abram ,XmlToString== " + SerializeToString.XmlSerializeToString(shipStats));
        SecurePlayerPrefs.SetString("M1_Abram_Stats", SerializeToString.XmlSerializeToString(shipStats));
        ZPlayerPrefs.Save();
        GarageMenu shop = ItemSelect<GaragePlayer>.GetInstance("Shop") as GarageMenu;
        if (shop != null)
        {
            //获得解锁M1坦克的索引
            int index = shop.Items.FindIndex((GaragePlayer x) => ((CharacterShip)x).ShipID == "M1_Abram");
            if (index != -1)
            {
                shop.ItemPurchased(index);
                ((CharacterShip)shop.Items[index]).ShipStatsChanged();
            }
        }
    }
    public void GiveLeopardCallback()
    {
        // Same steps as GiveT90Callback, with the Leopard key and ship ID.
        ShipStats shipStats = CharacterShip.CreateDefaultShipsStats(true);
        shipStats.Unlocked = true;
        Adunion4Unity.Instance.plusLog("Ship UnLock Name== Leopard ,XmlToString== " + SerializeToString.XmlSerializeToString(shipStats));
        SecurePlayerPrefs.SetString("Leopard_Stats", SerializeToString.XmlSerializeToString(shipStats));
        ZPlayerPrefs.Save();
        GarageMenu shop = ItemSelect<GaragePlayer>.GetInstance("Shop") as GarageMenu;
        if (shop != null)
        {
            //获得解锁Leopard坦克的索引
            int index = shop.Items.FindIndex((GaragePlayer x) => ((CharacterShip)x).ShipID == "Leopard");
            if (index != -1)
            {
                shop.ItemPurchased(index);
                ((CharacterShip)shop.Items[index]).ShipStatsChanged();
            }
        }
    }

    private void callbackSkinManager()
    {
        // ADS_COUNT_SKIN counts skin-icon watches: 0 and 1 report the remaining count, and 2
        // unlocks the skin.
        int curCount = PlayerPrefs.GetInt("ADS_COUNT_SKIN", 0);
        if (curCount == 0)
        {
            Adunion4Unity.Instance.Toast("Watch 2 More Videos to Get the Digital Skin");
        }
        if (curCount == 1)
        {
            Adunion4Unity.Instance.Toast("Watch 1 More Video to Get the Digital Skin");
        }
        if (curCount == 2)
        {
            // With no unlock action registered through SetDigitalSkin, count 2 shows no message
            // and unlocks nothing, yet the counter still advances.
            if (unlockSkinCallback != null)
            {
                unlockSkinCallback.Invoke();
                Adunion4Unity.Instance.Toast("You Got the Digital Skin!");
            }

        }
        // The stored value is read again here; counts 0 to 2 move to 1 to 3, and from 3 on the
        // counter and icon are left unchanged.
        if (PlayerPrefs.GetInt("ADS_COUNT_SKIN", 0) < 3)
        {
            PlayerPrefs.SetInt("ADS_COUNT_SKIN", curCount + 1);
            Adunion4Unity.Instance.showFreeSkinIcon();
        }
    }

    public System.Action unlockSkinCallback;//迷彩的解锁
    /// <summary>
    /// Registers the action callbackSkinManager runs at count 2; a later call replaces the earlier
    /// one.
    /// </summary>
    public void SetDigitalSkin(System.Action unlockSkin)
    {
        unlockSkinCallback = unlockSkin;
    }

    private void add1000MoneyCallback()
    {
        // The icon is hidden before the reward is granted, so the payout lands even when
        // hidePromoteIcon skips hiding.
        hidePromoteIcon();
        Account.Instance.SoftCurrency += 1000;
        Account.Instance.AccountChanged();
        Account.Instance.Save();

        Adunion4Unity.Instance.Toast("You got\n1000 Money");

    }
    private void add3ItemsCallback()
    {
        hidePromoteIcon();
        // Each of the three special powers gains exactly one, then the account is saved.
        Account.Instance.SpecialPowerAmounts[SpecialType.Flamethrower]++;
        Account.Instance.SpecialPowerAmounts[SpecialType.InstantRepair]++;
        Account.Instance.SpecialPowerAmounts[SpecialType.Airstrike]++;
        Account.Instance.AccountChanged();
        Account.Instance.Save();

        Adunion4Unity.Instance.Toast("You got +1 Flamethrower\n+1 Repair Tool \n+1 Airstrike");

    }
    private void hidePromoteIcon()
    {
        // Within 0.7 s of the icon being displayed nothing happens, so a touch landing just after
        // the icon appears does not hide it.
        if (Time.realtimeSinceStartup - Adunion4Unity.Instance.displayTime > 0.7f)
        {
            Adunion4Unity.Instance.updatePromoteTime();
            Adunion4Unity.Instance.HiddenVideoIcon();
            // The tank icon may return in place of the hidden promotion, as Adunion4Unity's flag
            // decides.
            if (Adunion4Unity.Instance.shouldshowTankAfterHidden)
            {
                Adunion4Unity.Instance.showFreeTankIcon();
            }
        }
    }
}
