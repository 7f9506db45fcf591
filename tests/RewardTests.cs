/*
 * Checks the bridge's rewarded-video icons against a garage scene like Program's: a GarageMenu
 * named "Shop" with the T90, M1_Abram and Leopard tanks, rebuilt after GameTest's base constructor
 * resets Engine. Tap lets one frame see a touch and a second deliver the ad stub's "1", which
 * always means watched. Tests seed ADS_COUNT to reach tank thresholds, then read results back from
 * the prefs, PurchasedItems and Account.
 */
using System.Collections.Generic;
using UnityEngine;
using WelbeVel;
using WelbeVel.AI;
using WelbeVel.Garage;
using WelbeVel.Serialize;
using Xunit;

public class RewardTests : GameTest
{
    private readonly GarageMenu shop;

    // the scene's garage "Shop" and its tanks
    public RewardTests()
    {
        GameObject shopObject = new GameObject();
        shopObject.name = "Shop";
        shop = shopObject.AddComponent<GarageMenu>();
        foreach (string shipID in new string[] { "T90", "M1_Abram", "Leopard" })
        {
            CharacterShip ship = new GameObject().AddComponent<CharacterShip>();
            ship.ShipID = shipID;
            shop.Items.Add(ship);
        }
    }

    private CharacterShip Ship(int index)
    {
        // Items holds GaragePlayer, but every entry the constructor adds is a CharacterShip, so
        // the cast holds for indexes 0 to 2.
        return (CharacterShip)shop.Items[index];
    }

    [Fact]
    public void ThirdVideoOnTheFreeTankIconUnlocksT90()
    {
        // The dialogs count down 2, then 1, then the win. T90 unlocks only on the third video, is
        // saved as XML under T90_Stats and is the sole purchase.
        Game.showFreeTankIcon();
        Tap(100, 150);
        Tap(100, 150);
        Assert.False(Ship(0).Stats.Unlocked);
        Tap(100, 150);

        Assert.Contains("[Ad SDK] dialog: Watch 2 more video to get T-90", Output.ToString());
        Assert.Contains("[Ad SDK] dialog: Watch 1 more video to get T-90", Output.ToString());
        Assert.Contains("[Ad SDK] dialog: You Got T-90 Tank", Output.ToString());
        Assert.Contains("<Unlocked>true</Unlocked>", SecurePlayerPrefs.GetString("T90_Stats", ""));
        Assert.Equal(new GaragePlayer[] { Ship(0) }, shop.PurchasedItems);
        Assert.True(Ship(0).Stats.Unlocked);
        Assert.False(Ship(1).Stats.Unlocked);
        // The M1 icon's suffix 5 matches the videos still needed, since M1 unlocks at count 8
        // (next test): 8 minus 3 is 5.
        Assert.Equal(3, PlayerPrefs.GetInt("ADS_COUNT", 0));
        Assert.EndsWith("[Ad SDK] icon M1VideoIcon5 at 2,95 size 289x187\n", Output.ToString());
    }

    [Fact]
    public void LaterVideosUnlockM1AndLeopardThenGiveMoneyAndGold()
    {
        // Seeding 7 and then 17 puts the next video on M1's count of 8 and Leopard's 18. T90 is
        // never purchased, so passing its count by seeding does not unlock it.
        PlayerPrefs.SetInt("ADS_COUNT", 7);
        Game.showFreeTankIcon();
        Tap(100, 150);
        Assert.True(Ship(1).Stats.Unlocked);
        Assert.Equal(8, PlayerPrefs.GetInt("ADS_COUNT", 0));

        PlayerPrefs.SetInt("ADS_COUNT", 17);
        Tap(100, 150);
        Assert.True(Ship(2).Stats.Unlocked);
        Assert.Equal(new GaragePlayer[] { Ship(1), Ship(2) }, shop.PurchasedItems);
        Assert.Contains("[Ad SDK] icon AddMoneyVideoIcon", Output.ToString());

        // With every tank won, further videos leave ADS_COUNT at 18. Rereading Account after
        // ForgetInstance shows the money and gold were saved.
        Tap(100, 150);
        Tap(100, 150);
        Assert.Equal(18, PlayerPrefs.GetInt("ADS_COUNT", 0));
        ForgetInstance(typeof(Account));
        Assert.Equal(2000, Account.Instance.SoftCurrency);
        Assert.Equal(20, Account.Instance.HardCurrency);
    }

    [Fact]
    public void UnlockedTankMovesTheCountPastIt()
    {
        // With M1 saved as unlocked, showing the icon jumps ADS_COUNT from 1 to 8 and offers
        // Leopard with suffix 10, which is 18 minus 8.
        SecurePlayerPrefs.SetString("M1_Abram_Stats", SerializeToString.XmlSerializeToString(CharacterShip.CreateDefaultShipsStats(true)));
        PlayerPrefs.SetInt("ADS_COUNT", 1);
        Game.showFreeTankIcon();
        Assert.Equal(8, PlayerPrefs.GetInt("ADS_COUNT", 0));
        Assert.Contains("[Ad SDK] icon LeopardVideoIcon10", Output.ToString());
    }

    [Fact]
    public void ThirdVideoOnTheSkinIconUnlocksTheDigitalSkin()
    {
        int unlocked = 0;
        // The skin action runs on the third watched video only; a fourth tap plays no video,
        // leaving 3 video logs.
        AdVedioCallBack.Instance.SetDigitalSkin(() => unlocked++);
        Game.showFreeSkinIcon();
        Tap(150, 100);
        Tap(150, 100);
        Assert.Equal(0, unlocked);
        Tap(150, 100);
        Assert.Equal(1, unlocked);
        Assert.Contains("[Ad SDK] dialog: You Got the Digital Skin!", Output.ToString());

        Tap(150, 100);
        Assert.Equal(3, Count("[Ad SDK] video ad"));
    }

    [Fact]
    public void OwnedDigitalSkinHidesTheSkinIcon()
    {
        // The saved comma-separated skin list already holds Digital, so a tap where the skin icon
        // would be plays no video.
        SecurePlayerPrefs.SetString("UnlockedSkins", "Camo,Digital");
        Game.showFreeSkinIcon();
        Tap(150, 100);
        Assert.Equal(0, Count("[Ad SDK] video ad"));
    }

    [Fact]
    public void FreeFlagRunsTheGamesActionWhenWatched()
    {
        int flags = 0;
        AdVedioCallBack.Instance.SetCallback(() => flags++);
        Game.showFreeFlagIcon();
        Tap(150, 100);
        Assert.Equal(1, flags);
    }

    [Fact]
    public void PromoteIconGivesMoneyOrItemsSaved()
    {
        HashSet<string> seen = new HashSet<string>();
        Account account = Account.Instance;
        // The icon shown varies between rounds, so the loop runs until both names appear, for at
        // most 30 rounds. Each round first moves the clock 61 s, past the minute the next test
        // shows the icon stays away.
        for (int round = 0; round < 30 && seen.Count < 2; round++)
        {
            int money = account.SoftCurrency;
            int airstrikes = account.SpecialPowerAmounts[SpecialType.Airstrike];
            Engine.Frame(61);
            Game.showMainPromoteIcon();
            string icon = Game.curIconName;
            seen.Add(icon);
            Engine.Frame(1);
            Tap(300, 300);

            // Coins add exactly 1000 soft currency, and the other icon one Airstrike; either way
            // curIconName is emptied after the tap.
            bool coins = icon == "Add1000CoinsIcon";
            Assert.Equal(money + (coins ? 1000 : 0), account.SoftCurrency);
            Assert.Equal(airstrikes + (coins ? 0 : 1), account.SpecialPowerAmounts[SpecialType.Airstrike]);
            Assert.Equal("", Game.curIconName);
        }
        Assert.Equal(new string[] { "Add1000CoinsIcon", "Add3ItemsIcon" }, new SortedSet<string>(seen));

        ForgetInstance(typeof(Account));
        Assert.Equal(account.SoftCurrency, Account.Instance.SoftCurrency);
        Assert.Equal(account.SpecialPowerAmounts, Account.Instance.SpecialPowerAmounts);
    }

    [Fact]
    public void TouchOutsideHidesThePromoteIconForAMinute()
    {
        Game.showFreeTankIcon();
        Game.showMainPromoteIcon();
        // The first outside touch leaves the promote icon up; only the second, at clock 1, brings
        // freeTankIcon back.
        Engine.Touch(1000, 1000);
        Engine.Frame(0.5f);
        Assert.StartsWith("Add", Game.curIconName);
        Engine.Touch(1000, 1000);
        Engine.Frame(0.5f);
        Assert.Equal("freeTankIcon", Game.curIconName);

        // Asked again at once, the promote icon stays away. After Frame(60) moves the clock to 61,
        // a minute past the hiding, it shows again.
        Game.showMainPromoteIcon();
        Assert.Equal("freeTankIcon", Game.curIconName);
        Engine.Frame(60);
        Game.showMainPromoteIcon();
        Assert.StartsWith("Add", Game.curIconName);
    }
}
