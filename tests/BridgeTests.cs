/*
 * Drives the Adunion4Unity bridge through the stubbed Android SDKs and checks the log text they
 * leave in Output. An SDK answer goes through UnityPlayer.UnitySendMessage into Engine's queue and
 * reaches its listener only on the next Engine.Frame, so most calls here are followed by a frame
 * before asserting. Count tallies a text's occurrences, telling one show from several.
 */
using System;
using com.unity3d.player;
using paycom.payoctnew;
using UnityEngine;
using Xunit;

public class BridgeTests : GameTest
{
    [Fact]
    public void StartCreatesTheListenersWhoseNamesReachTheSdks()
    {
        // Engine delivers an answer by GameObject.Find on its target name, so a listener hears the
        // SDKs only while its object bears exactly the name asserted here.
        Assert.Equal("AdVedioCallBack", AdVedioCallBack.Instance.gameObject.name);
        Assert.Equal("PayCallback", AdPayCallback.Instance.gameObject.name);

        Game.ShowVideoAd("14");
        Game.Pay(2);
        // One frame delivers both queued answers; with answerPaid false the pay stub sends "0,2,",
        // whose last field is an empty payStr.
        Engine.Frame(0.1f);
        Assert.Contains("+++AdVedioCallBack handleResult: 1", Output.ToString());
        Assert.Contains("+++AdPayCallback handleResult: 0,2,", Output.ToString());
    }

    [Fact]
    public void FullScreenAdsShowAtOnceOrAfterTheirDelay()
    {
        Game.AndroidFullAd("5");
        Assert.Equal(1, Count("[Ad SDK] full-screen ad, type 5"));

        Game.ShowFullScreenAd("7");
        AdVedioCallBack.Instance.showDelayOver();
        // AndroidFullAd logged with no frame run, but the delayed path has shown neither type 7
        // nor its type 12 by clock 0.1, and each exactly once by clock 1.2.
        Engine.Frame(0.1f);
        Assert.Equal(0, Count("[Ad SDK] full-screen ad, type 7"));
        Assert.Equal(0, Count("[Ad SDK] full-screen ad, type 12"));
        Engine.Frame(0.1f);
        Engine.Frame(1);
        Assert.Equal(1, Count("[Ad SDK] full-screen ad, type 7"));
        Assert.Equal(1, Count("[Ad SDK] full-screen ad, type 12"));
    }

    [Fact]
    public void AdsFreeSkipsFullScreenAds()
    {
        Game.SetAdFree();
        Assert.Equal(1, PlayerPrefs.GetInt("IS_ADS_FREE", 0));

        Game.AndroidFullAd("5");
        Game.ShowFullScreenAd("7");
        AdVedioCallBack.Instance.showDelayOver();
        Engine.Frame(1);
        Assert.Equal(0, Count("[Ad SDK] full-screen ad"));
    }

    [Fact]
    public void PauseAdShowsOnceAfterThreeSecondsWithoutTouch()
    {
        AdVedioCallBack listener = AdVedioCallBack.Instance;
        // On Engine's clock: the timer starts at 0 and the touch is seen at 2.5. At 5.4, only 2.9
        // s later, no type 11 ad has shown. At 5.6 (3.1 s) it has, and the 5 s frame to 10.6 still
        // leaves one, so it does not repeat.
        listener.stratPauseTimer();
        Engine.Frame(2);
        Engine.Touch(1, 1);
        Engine.Frame(0.5f);
        Engine.Frame(2.9f);
        Assert.Equal(0, Count("[Ad SDK] full-screen ad, type 11"));
        Engine.Frame(0.2f);
        Engine.Frame(5);
        Assert.Equal(1, Count("[Ad SDK] full-screen ad, type 11"));

        listener.stratPauseTimer();
        listener.stopPauseTimer();
        Engine.Frame(5);
        Assert.Equal(1, Count("[Ad SDK] full-screen ad, type 11"));
    }

    [Fact]
    public void RewardedVideoRunsTheActionOnceWhenWatched()
    {
        int watched = 0;
        AdVedioCallBack listener = AdVedioCallBack.Instance;
        // Answers "0" and "" count as not watched. Of the two later watched videos, each answered
        // in its own frame, only the first runs the action, so one SetCallback pays out once.
        listener.SetCallback(() => watched++);
        UnityPlayer.UnitySendMessage("AdVedioCallBack", "handleResult", "0");
        UnityPlayer.UnitySendMessage("AdVedioCallBack", "handleResult", "");
        Engine.Frame(0.1f);
        Assert.Equal(0, watched);

        Game.ShowVideoAd("14");
        Engine.Frame(0.1f);
        Game.ShowVideoAd("14");
        Engine.Frame(0.1f);
        Assert.Equal(1, watched);
    }

    [Fact]
    public void PurchaseRecordsAdsFreeOnlyWhenPaid()
    {
        string bought = null;
        int calls = 0;
        Action<string> action = payStr =>
        {
            bought = payStr;
            calls++;
        };
        Game.Pay(3, "AdsFree");
        AdPayCallback.Instance.SetCallback(action);
        Engine.Frame(0.1f);
        Assert.Equal(0, calls);
        Assert.Equal(0, PlayerPrefs.GetInt("IS_ADS_FREE", 0));

        // The callback set after Pay still works, as the answer waits in Engine's queue until the
        // frame. "1,3,AdsFree" runs it and saves IS_ADS_FREE, and Pay(4) without a new SetCallback
        // leaves calls at 1.
        PayCallOctOnline.answerPaid = true;
        Game.Pay(3, "AdsFree");
        AdPayCallback.Instance.SetCallback(action);
        Engine.Frame(0.1f);
        Game.Pay(4);
        Engine.Frame(0.1f);
        Assert.Equal(1, calls);
        Assert.Equal("AdsFree", bought);
        Assert.Equal(1, PlayerPrefs.GetInt("IS_ADS_FREE", 0));
    }

    [Fact]
    public void MessagesReachTheSdkWithTheirText()
    {
        // Toast reaches the stub as a dialog and ShowToast as a toast; the reward and exit dialogs
        // wrap fixed English texts.
        Game.Toast("Hello");
        Game.ShowToast("Saved");
        Game.ShowVideoRewardDlg(50);
        Game.ExitGame();
        Game.FbShare();
        Assert.Contains("[Ad SDK] dialog: Hello", Output.ToString());
        Assert.Contains("[Ad SDK] toast: Saved", Output.ToString());
        Assert.Contains("[Ad SDK] dialog: Congratulations! Get a double rewards, Gold: 50", Output.ToString());
        Assert.Contains("[Ad SDK] exit dialog: Are you sure exit game?", Output.ToString());
        Assert.Contains("[Ad SDK] Facebook share", Output.ToString());
    }

    [Fact]
    public void OnlyATouchBeganInsideTheShownIconIsInItsArea()
    {
        // The rectangle spans x 10 to 110 and y 20 to 70, so (50,40) is inside and (200,40)
        // outside. The third check sees no touch, because each Frame empties the touches it did
        // not get.
        Game.ShowVideoIcon("icon", "14", 10, 20, 100, 50, false);
        Engine.Touch(50, 40);
        Engine.Frame(0.1f);
        Assert.True(Game.CheckInVideoIconArea());
        Engine.Touch(200, 40);
        Engine.Frame(0.1f);
        Assert.False(Game.CheckInVideoIconArea());
        Engine.Frame(0.1f);
        Assert.False(Game.CheckInVideoIconArea());

        Game.show5XVideoIcon();
        Assert.Equal("X5VideoIcon", Game.curIconName);
        Game.ShowVideoIcon();
        Assert.Equal("doublereward_icon", Game.curIconName);
        Engine.Touch(100, 100);
        Engine.Frame(0.1f);
        Assert.True(Game.CheckInVideoIconArea());
        // No frame runs after hiding, so the (100,100) touch is still in Input and the false comes
        // from the hidden icon alone.
        Game.HiddenVideoIcon();
        Assert.False(Game.CheckInVideoIconArea());
    }

    [Fact]
    public void DebugHelpersLogAndHideChildren()
    {
        GameObject tank = new GameObject();
        tank.name = "Tank";
        GameObject turret = new GameObject();
        turret.name = "Turret";
        // Children are kept in the order set, so the log is expected depth first: Tank, Turret,
        // Gun, then Hull.
        turret.transform.parent = tank.transform;
        GameObject gun = new GameObject();
        gun.name = "Gun";
        gun.transform.parent = turret.transform;
        GameObject hull = new GameObject();
        hull.name = "Hull";
        hull.transform.parent = tank.transform;

        Game.LogGOsChildsName(tank);
        Assert.Contains("+++ GameObject Tank has childs as follow: \nTank\nTurret\nGun\nHull\n", Output.ToString());
        Game.HideChildeByName(tank, new string[] { "Turret" });
        Assert.False(turret.activeSelf);
        Assert.True(hull.activeSelf);
        Assert.Contains("+++ child [Turret] has been deactivated", Output.ToString());
        Game.LogComponetsName(AdVedioCallBack.Instance.gameObject);
        Assert.Contains("has components as follow: \nUnityEngine.Transform\nAdVedioCallBack\n", Output.ToString());

        Assert.Equal("text", Game.dealText("text"));
        Game.plusLog(42);
        Assert.Contains("+++ 42\n", Output.ToString());
        // Whole seconds since 1970 by the local DateTime.Now, with one second of slack either side
        // for the gap between readings.
        long now = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        Assert.InRange(Game.getFakeServerTime(), now - 1, now + 1);
    }
}
