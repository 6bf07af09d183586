/*
 * Drives the title-screen shop by clicks and checks both the labels under Content and the values
 * saved in PlayerPrefs. Each test seeds PlayerPrefs before booting, since the base class clears
 * them for every test, and reads results back after each click. The store stays unpaid unless a
 * test sets Stores.Store.approves.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    static void OpenShop(int gold)
    {
        // Gold is saved before Title boots, so the shop opens already showing it, as the "500"
        // check expects.
        PlayerPrefs.SetInt("gold", gold);
        Title();
        Do("click Canvas/Shop");
    }

    [Fact]
    public void UpgradeBuysTheFirstLevelThenFollowsNextid()
    {
        OpenShop(500);
        Assert.Equal("500", Text("Canvas/nodeShop/Gold"));
        Assert.Equal("None", Text(Content + "skill2/skillName"));
        Assert.Equal("50", Text(Content + "skill2/cost"));
        Assert.Equal("Buy", Text(Content + "skill2/Upgrade2/Text"));
        // The first click costs the shown 50, so 500 − 50 = 450 and skill2 is saved as "7". The
        // second click costs the newly shown 100, leaving 350 and "8".
        Do("click " + Content + "skill2/Upgrade2");
        Assert.Equal("7", PlayerPrefs.GetString("skill2"));
        Assert.Equal(450, PlayerPrefs.GetInt("gold"));
        Assert.Equal("Bonus LV 1", Text(Content + "skill2/skillName"));
        Assert.Equal("Each coin is worth 2", Text(Content + "skill2/skillDesc"));
        Assert.Equal("Duration: 3s", Text(Content + "skill2/skilllastT"));
        Assert.Equal("Cooldown: 15s", Text(Content + "skill2/skillcdT"));
        Assert.Equal("100", Text(Content + "skill2/cost"));
        Assert.Equal("Upgrade", Text(Content + "skill2/Upgrade2/Text"));
        Assert.True(Active(Content + "skill2/Image/Image1"));
        Assert.False(Active(Content + "skill2/Image/Image2"));
        Do("click " + Content + "skill2/Upgrade2");
        Assert.Equal("8", PlayerPrefs.GetString("skill2"));
        Assert.Equal("350", Text("Canvas/nodeShop/Gold"));
        Assert.Equal("Bonus LV 2", Text(Content + "skill2/skillName"));
        Assert.True(Active(Content + "skill2/Image/Image2"));
    }

    [Fact]
    public void TopLevelUpgradeChargesNothing()
    {
        // With skill3 saved as "16", a click changes neither it nor the 1000 gold, and Image5
        // stays shown.
        PlayerPrefs.SetString("skill3", "16");
        OpenShop(1000);
        Do("click " + Content + "skill3/Upgrade3");
        Assert.Equal("16", PlayerPrefs.GetString("skill3"));
        Assert.Equal(1000, PlayerPrefs.GetInt("gold"));
        Assert.True(Active(Content + "skill3/Image/Image5"));
    }

    [Fact]
    public void ShortGoldShowsTheHintAndBuysNothing()
    {
        PlayerPrefs.SetString("skill1", "2");
        // 40 gold is below the 50 and 100 prices that other tests show for skill2 and chara2. Each
        // of the three clicks spawns its own hint clone and saves nothing.
        OpenShop(40);
        Do("click " + Content + "skill1/Upgrade1");
        Do("click " + Content + "skill2/Upgrade2");
        Do("click " + Content + "chara2/Get2");
        Assert.Equal("2", PlayerPrefs.GetString("skill1"));
        Assert.Equal("", PlayerPrefs.GetString("skill2"));
        Assert.Equal("", PlayerPrefs.GetString("hero2"));
        Assert.Equal(40, PlayerPrefs.GetInt("gold"));
        GameObject[] hints = Clones("hint");
        Assert.Equal(3, hints.Length);
        Assert.Equal("Not enough gold", hints[2].transform.Find("Text").GetComponent<Text>().text);
        // Every hint is gone within 1.1 seconds.
        Wait(1.1f);
        Assert.Empty(Clones("hint"));
    }

    [Fact]
    public void HeroIsBoughtThenSelected()
    {
        OpenShop(150);
        Assert.Equal("Ranger", Text(Content + "chara2/charaName"));
        Assert.Equal("100", Text(Content + "chara2/cost"));
        Assert.Equal("Buy", Text(Content + "chara2/Get2/Text"));
        Do("click " + Content + "chara2/Get2");
        // Buying saves hero2 as "off", takes 100 of the 150 gold, and hides the cost. Selecting
        // the hero then turns it "on" and sets hero_id.
        Assert.Equal("off", PlayerPrefs.GetString("hero2"));
        Assert.Equal(50, PlayerPrefs.GetInt("gold"));
        Assert.Equal("Select", Text(Content + "chara2/Get2/Text"));
        Assert.False(Active(Content + "chara2/cost"));
        Do("click " + Content + "chara2/Get2");
        Assert.Equal("on", PlayerPrefs.GetString("hero2"));
        Assert.Equal("2", PlayerPrefs.GetString("hero_id"));
        Assert.Equal("Selected", Text(Content + "chara2/Get2/Text"));
        // Once the hero is selected its button takes no clicks, so Player.Do returns the miss
        // message instead of "".
        Assert.Equal("nothing to click at " + Content + "chara2/Get2\n", Player.Do("click " + Content + "chara2/Get2"));
    }

    [Fact]
    public void SelectingAnotherHeroTurnsTheFormerOff()
    {
        PlayerPrefs.SetString("hero1", "on");
        PlayerPrefs.SetString("hero3", "off");
        // Zero gold still selects hero3 because it is already saved as "off". hero1 falls back to
        // "off" with its button enabled again.
        OpenShop(0);
        Do("click " + Content + "chara3/Get3");
        Assert.Equal("off", PlayerPrefs.GetString("hero1"));
        Assert.Equal("on", PlayerPrefs.GetString("hero3"));
        Assert.Equal("3", PlayerPrefs.GetString("hero_id"));
        Assert.Equal("Select", Text(Content + "chara1/Get1/Text"));
        Assert.True(Player.Find(Content + "chara1/Get1").GetComponent<Button>().enabled);
    }

    [Fact]
    public void LanguageChangeRedrawsTheOpenShop()
    {
        PlayerPrefs.SetString("skill1", "3");
        OpenShop(0);
        Do("click Canvas/Language");
        Do("click Canvas/nodeLanguage/CHN");
        // skill1 saved as "3" shows as level 2. Switching language with the shop open redraws it
        // without reopening.
        Assert.Equal("加速 LV 2", Text(Content + "skill1/skillName"));
        Assert.Equal("无", Text(Content + "skill2/skillName"));
        Assert.Equal("骑士", Text(Content + "chara1/charaName"));
        Assert.Equal("购买", Text(Content + "chara1/Get1/Text"));
    }

    [Fact]
    public void RemovingAdsNeedsAPaidPurchase()
    {
        OpenShop(0);
        Do("click " + Content + "buy/buy");
        Assert.Equal("", PlayerPrefs.GetString("h_buy"));
        Do("click " + Content + "buy/restore");
        Assert.Contains("RestorePurchases FAIL. Not supported on this platform.", Log);
        Stores.Store.approves = true;
        Do("click " + Content + "buy/buy");
        Assert.Equal("true", PlayerPrefs.GetString("h_buy"));
        // Only the log written after the purchase is searched, because the title screen already
        // requested a banner and an interstitial before it.
        int before = Log.Length;
        PlayerPrefs.SetInt("d_time", 4);
        StartRun();
        Wait(5);
        // Walking toward the enemy for up to 20 seconds must reach the game-over screen with no ad
        // text in the new log.
        WalkInto(Enemy(), 20);
        Wait(0.1f);
        Assert.True(Active("Canvas/GameOver"));
        Assert.DoesNotContain("Banner", Log.Substring(before));
        Assert.DoesNotContain("Interstitial", Log.Substring(before));
    }

    [Fact]
    public void WatchedTreasureAdPaysFiftyGoldAndHidesTheTreasure()
    {
        // d_timeS at 7 shows the treasure. Watching adds 50 to the 10 gold and resets d_timeS to
        // 0, so the treasure stays hidden once the menu returns.
        PlayerPrefs.SetInt("d_timeS", 7);
        PlayerPrefs.SetInt("gold", 10);
        Title();
        Do("click Canvas/treasure");
        Assert.Equal("Watch an ad to get 50 gold", Text("Canvas/nodeAd/Text"));
        Do("click Canvas/nodeAd/watch");
        Assert.Contains("Ad shown: rewardedVideoZone", Log);
        Assert.Equal(60, PlayerPrefs.GetInt("gold"));
        Assert.Equal(0, PlayerPrefs.GetInt("d_timeS"));
        Assert.False(Active("Canvas/nodeAd"));
        Wait(1.5f);
        Assert.True(Active("Canvas/Start"));
        Assert.False(Active("Canvas/treasure"));
    }
}
