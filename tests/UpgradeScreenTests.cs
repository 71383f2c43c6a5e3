/*
 * Drives the upgrade screen and player values that Program.BuildScene builds, then checks the
 * label texts, the active panels and what PlayerPrefs holds after each button press. Application
 * and Tapsell keep their state in static fields that outlive a test, so the constructor resets
 * them and parallel runs are turned off. Setting Tapsell.answer before a call decides how the next
 * ad request or view is answered.
 */
using System.Linq;
using TapsellSDK;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test begins from empty PlayerPrefs, builds and starts the scene as the start does, and
/// presses buttons on the real upgradeUI and userValues.
/// </summary>
public class UpgradeScreenTests : System.IDisposable
{
    /// <summary>
    /// These are the exact adviewtext values the screen is expected to show, compared character for
    /// character, so any change to the on-screen wording must be copied here unchanged.
    /// </summary>
    const string AdText = "ﺪﯿﻨﻛ ﻩﺪﻫﺎﺸﻣ ﯽﯾﻮﺋﺪﯾﻭ ﻎﯿﻠﺒﺗ ﻚﯾ ﻪﻛ ﺖﺳﺍ ﺯﺎﯿﻧ ىﺯﺎﺑ ﻡﺎﺠﻧﺍ ىﺍﺮﺑ";
    const string WaitText = "ﺪﯿﻨﻛ ﺮﺒﺻ ﺎﻔﻄﻟ";
    const string NoAdText = "ﺪﯿﻨﻛ ﻥﺎﺤﺘﻣﺍ ﺍﺩﺪﺠﻣ ...ﺩﺭﺍﺪﻧ ﺩﻮﺟﻭ ﺶﯾﺎﻤﻧ ىﺍﺮﺑ ﯽﻐﯿﻠﺒﺗ";
    const string NoNetworkText = "ﺪﯿﻨﻛ ﻞﺼﺘﻣ ﺖﻧﺮﺘﻨﯾﺍ ﻪﺑ ﺍﺭ ﺩﻮﺧ ﻩﺎﮕﺘﺳﺩ ﺎﻔﻄﻟ";

    GameObject[] scene;
    userValues user;
    upgradeUI ui;

    public UpgradeScreenTests()
    {
        // DeleteAll also deletes PlayerPrefs.txt, so Start finds no save and writes a new game,
        // which the first lines of FirstStartSavesANewGameAndALaterStartLoadsTheSave check.
        PlayerPrefs.DeleteAll();
        Application.loadedLevelName = null;
        Application.hasQuit = false;
        Tapsell.answer = "available";
        Launch();
    }

    /// <summary>
    /// Builds fresh objects each time. GameObject.Find returns the first live object with a given
    /// name, so the old roots must be destroyed before a second Launch.
    /// </summary>
    void Launch()
    {
        scene = Program.BuildScene();
        user = scene[0].GetComponent<userValues>();
        ui = scene[1].GetComponent<upgradeUI>();
    }

    /// <summary>
    /// Only the two roots leave the live list; the label and panel objects made by BuildScene stay
    /// in it.
    /// </summary>
    public void Dispose()
    {
        foreach (GameObject root in scene)
            Object.Destroy(root);
    }

    /// <summary>
    /// The first three entries belong to userValues, so [..3] selects only the player's labels.
    /// </summary>
    string[] Labels()
    {
        return new[] { user.moneyT.text, user.lvlT.text, user.hpT.text, ui.currentHP.text, ui.nextHP.text, ui.costofHP.text };
    }

    string Shown()
    {
        return string.Join(" ", new[] { ui.upgrademain, ui.upgradeengine, ui.adviewmenu, ui.showAdButton, ui.returnbutton }
            .Where(part => part.activeSelf).Select(part => part.name));
    }

    /// <summary>
    /// GetInt returns 0 for a key that was never set.
    /// </summary>
    int[] Saved()
    {
        return new[] { PlayerPrefs.GetInt("UsrMoney"), PlayerPrefs.GetInt("UsrLvl"), PlayerPrefs.GetInt("UsrHP") };
    }

    [Fact]
    public void NewGameOpensAtTheFirstTier()
    {
        Assert.Equal(new[] { "500", "1", "320 HP", "320HP", "380 HP", "50 000" }, Labels());
    }

    [Fact]
    public void PanelsSwitch()
    {
        ui.showMain();
        Assert.Equal("upgrademain", Shown());
        ui.showEngine();
        Assert.Equal("upgradeengine", Shown());
        ui.returntoMainUpdared();
        Assert.Equal("upgrademain", Shown());
        ui.returnMainmenu();
        Assert.Equal("", Shown());
    }

    [Fact]
    public void EachTierCostsItsPriceAndIsSavedUpToTheTop()
    {
        // With 80000 the first tier costs 50000, which leaves 30000, raises HP from 320 to 380 and
        // shows the next tier as 420 HP for 100 000.
        user.money = 80000;
        ui.upgradeEngine();
        Assert.Equal(new[] { "30000", "1", "380", "380HP", "420 HP", "100 000" }, Labels());
        Assert.Equal(new[] { 30000, 1, 380 }, Saved());

        // 830000 pays for the remaining three tiers and ends at 560 HP. From then on the next-tier
        // and cost labels show "---", and a further press takes no money.
        user.money += 800000;
        ui.upgradeEngine();
        ui.upgradeEngine();
        ui.upgradeEngine();
        Assert.Equal(new[] { "30000", "1", "560", "560HP", "---", "---" }, Labels());

        user.money = 1000000;
        ui.upgradeEngine();
        Assert.Equal(new[] { 30000, 1, 560 }, Saved());
        Assert.Equal(1000000, user.money);
    }

    [Fact]
    public void TooLittleMoneyShowsNoMoneyAndSavesNothing()
    {
        // 49999 is one below the first tier's price of 50 000.
        user.money = 49999;
        ui.upgradeEngine();
        Assert.Equal("No Money", ui.costofHP.text);
        Assert.Equal(320, user.hp);
        Assert.Equal(new[] { 500, 1, 320 }, Saved());
    }

    [Fact]
    public void RewardedAdViewLoadsLevelTwo()
    {
        ui.startTpscne();
        Assert.Equal(AdText, ui.adviewtext.text);
        Assert.Equal("adviewmenu showAdButton returnbutton", Shown());
        ui.showad();
        Assert.Equal(WaitText, ui.adviewtext.text);
        Assert.Equal("adviewmenu", Shown());
        Assert.Equal("2", Application.loadedLevelName);
    }

    [Fact]
    public void NoAdYetOrSkippedViewLoadsNothing()
    {
        ui.showad();
        Assert.Null(Application.loadedLevelName);
        ui.startTpscne();
        // "skipped" survives requestAd and is cleared only by showAd, so setting it after the
        // request makes only the view end unfinished.
        Tapsell.answer = "skipped";
        ui.showad();
        Assert.Null(Application.loadedLevelName);
        Assert.Equal("adviewmenu showAdButton returnbutton", Shown());
    }

    [Theory]
    [InlineData("noad", NoAdText)]
    [InlineData("error", "Error occured")]
    [InlineData("nonetwork", NoNetworkText)]
    public void FailedRequestShowsItsTextAndTheReturnButton(string answer, string text)
    {
        // Each of these answers lasts for one request only; the request after it gets "available"
        // again.
        Tapsell.answer = answer;
        ui.startTpscne();
        Assert.Equal(text, ui.adviewtext.text);
        Assert.Equal("adviewmenu returnbutton", Shown());
    }

    [Fact]
    public void ExpiredAdIsRequestedAgainAndCanBeShown()
    {
        // The ad becomes available and then expires within the same request. Because showad still
        // loads level 2, the screen is expected to get another ad after the expiry.
        Tapsell.answer = "expiring";
        ui.startTpscne();
        Assert.Equal(AdText, ui.adviewtext.text);
        ui.showad();
        Assert.Equal("2", Application.loadedLevelName);
    }

    [Fact]
    public void ClosingTheAdMenuHidesItAndResetsTheText()
    {
        ui.startTpscne();
        ui.disableShowingadViewmneu();
        Assert.Equal("", Shown());
        Assert.Equal(WaitText, ui.adviewtext.text);
    }

    [Fact]
    public void ExitQuits()
    {
        ui.exit();
        Assert.True(Application.hasQuit);
    }

    [Fact]
    public void FirstStartSavesANewGameAndALaterStartLoadsTheSave()
    {
        Assert.Equal(new[] { 500, 1, 320 }, Saved());
        PlayerPrefs.SetInt("UsrMoney", 7000);
        PlayerPrefs.SetInt("UsrLvl", 4);
        PlayerPrefs.SetInt("UsrHP", 420);
        // Dispose followed by Launch acts as a restart: the values written to PlayerPrefs above
        // are loaded, so 420 HP gives a next tier of 480 HP costing 200 000.
        Dispose();
        Launch();
        Assert.Equal(new[] { "7000", "4", "420 HP", "420HP", "480 HP", "200 000" }, Labels());
    }

    [Fact]
    public void GivevalueafterbossResetsAndSavesTheStartingValues()
    {
        user.giveReward(1000);
        user.lvlUp();
        user.givevalueafterboss();
        Assert.Equal(new[] { "500", "1", "320 HP" }, Labels()[..3]);
        Assert.Equal(new[] { 500, 1, 320 }, Saved());
    }

    [Fact]
    public void RewardAndLevelUpAddToTheSavedValuesAndShowValuesShowsThem()
    {
        // These field values are not what the result is built from: the reward adds 100 to the
        // saved 500 to give 600, and the level rises from the saved 1 to 2, not from 50.
        user.money = 99999;
        user.giveReward(100);
        user.lvl = 50;
        user.lvlUp();
        Assert.Equal(new[] { "600", "2" }, Labels()[..2]);
        Assert.Equal(new[] { 600, 2, 320 }, Saved());

        PlayerPrefs.SetInt("UsrMoney", 1234);
        PlayerPrefs.SetInt("UsrLvl", 7);
        PlayerPrefs.SetInt("UsrHP", 420);
        user.showValues();
        Assert.Equal(new[] { "1234", "7", "420 HP" }, Labels()[..3]);
    }
}
