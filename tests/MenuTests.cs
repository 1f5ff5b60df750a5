/*
 * Tests the game's main menu end to end through its own command interface. Each test inherits
 * Play, whose constructor gives a fresh PlayerPrefs file and resets the splash-ad,
 * ad-initialisation, car-index and controls statics. A test then seeds PlayerPrefs, calls
 * Game.Start and sends click, slide, key and wait commands through Do. It checks which objects
 * exist, their texts and components, the saved prefs and the log text returned by Start and Do.
 * PlayerPrefs and statics carry over when Game.Start runs again within one test, so later starts
 * see earlier purchases, settings and one-time flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void StartUpSetsAdsUpOnceAndRestoresProgress()
    {
        // The four seeded values should come back as the coin label, the listener volume, the tick
        // position and the level locks.
        PlayerPrefs.SetInt("totalCoins", 700);
        PlayerPrefs.SetFloat("volume", 0.4f);
        PlayerPrefs.SetString("controls", "tilt");
        PlayerPrefs.SetInt("levelComplete", 3);
        string log = Game.Start();
        Assert.Contains("Unity Ads initialised: 1000001", log);
        Assert.Contains("AdMob banner shown: banner-0001", log);
        Assert.Equal("700", Text("totalCoinsText"));
        Assert.Equal(0.4f, AudioListener.volume);
        // The splash interstitial must not fire after 4.9 s but must fire within 0.2 s more, so
        // its delay lies between 4.9 and 5.1 s. The loading image stays up through both waits.
        Assert.DoesNotContain("interstitial shown", Do("wait 4.9"));
        Assert.True(Shown("loadingImage"));
        Assert.Contains("AdMob interstitial shown", Do("wait 0.2"));
        Assert.True(Shown("loadingImage"));
        Do("wait 1", "click setting");
        Assert.False(Shown("loadingImage"));
        // The tick sits at x 20 for the saved "tilt" setting, as in the settings test.
        Assert.Equal(20, Find("tick").transform.localPosition.x);
        Do("click ok", "click play", "click select");
        // With levelComplete 3, levels up to 3 are unlocked and level 4 keeps its lock, and the
        // objective for level 3 is the one shown.
        Assert.False(Shown("lock3"));
        Assert.True(Shown("lock4"));
        Assert.True(Shown("objective3"));
        // A second start in the same run keeps the statics, so ads are not initialised again and
        // no splash loading image appears.
        Assert.DoesNotContain("Unity Ads initialised", Game.Start());
        Assert.False(Shown("loadingImage"));
    }

    [Fact]
    public void VehicleSelectionWrapsShowsPricesAndBuys()
    {
        PlayerPrefs.SetInt("totalCoins", 1500);
        Game.Start();
        Do("click play");
        Assert.True(Shown("car0"));
        // Pressing left from the first car wraps to car3, which costs 5000 and cannot be selected
        // while locked. Two rights then go 3 → 0 → 1, which costs 1000.
        Do("click left");
        Assert.True(Shown("car3"));
        Assert.Equal("5000", Text("price"));
        Assert.False(Get<Button>("select").interactable);
        Do("click right", "click right");
        Assert.Equal("1000", Text("price"));
        Assert.True(Shown("buy"));
        Do("click buy");
        // 1500 coins minus the 1000 price leaves 500, and the car becomes selectable.
        Assert.Equal("500", Text("totalCoinsText"));
        Assert.True(Get<Button>("select").interactable);
        Assert.False(Shown("buy"));
        Do("slide red 1", "slide blue 0.5");
        // Green is never moved, so it stays 0.
        Assert.Equal(new Color(1, 0, 0.5f), Get<ColorPickerBySliders>("colorPicker").color);
    }

    [Fact]
    public void BuyingWithoutCoinsWarnsAndUnlocksNothing()
    {
        Game.Start();
        Do("click play", "click right", "click buy");
        Assert.True(Shown("notEnoughCoins"));
        // Passing "locked" as the default makes the check hold whether the key was never written
        // or was written as "locked".
        Assert.Equal("locked", PlayerPrefs.GetString("carNo1", "locked"));
        Assert.False(Get<Button>("select").interactable);
    }

    [Fact]
    public void LevelSelectionShowsObjectiveAndSelectOnlyWhenUnlocked()
    {
        PlayerPrefs.SetInt("levelComplete", 3);
        Game.Start();
        // Picking a locked level still shows its objective but hides the select button.
        Do("click play", "click select", "click level4");
        Assert.True(Shown("objective4"));
        Assert.False(Shown("objective3"));
        Assert.False(Shown("levelSelect"));
        Do("click level3", "click levelSelect");
        // The loaded scene index is the level number minus one: level 3 loads scene 2 and level 2
        // loads scene 1.
        Assert.Equal(2, Application.loadedLevel);
        Game.Start();
        Do("click play", "click select", "click level2", "click levelSelect");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void SettingsApplyAndSaveVolumeAndControls()
    {
        Game.Start();
        Do("click setting", "slide volume 0.3", "click tilt");
        Assert.Equal(0.3f, AudioListener.volume);
        Assert.Equal(0.3f, PlayerPrefs.GetFloat("volume"));
        Assert.Equal("tilt", PlayerPrefs.GetString("controls"));
        Assert.Equal(20, Find("tick").transform.localPosition.x);
        Do("click joystick");
        // The joystick option is saved as "buttons" and moves the tick to x -131.
        Assert.Equal("buttons", PlayerPrefs.GetString("controls"));
        Assert.Equal(-131, Find("tick").transform.localPosition.x);
    }

    [Fact]
    public void EscapeClosesTheSubDialogElseTogglesQuit()
    {
        Game.Start();
        // Escape first closes an open sub-dialog. Only with nothing open does it show an
        // interstitial and open the quit dialog over the main menu, and a second Escape closes the
        // dialog again.
        Do("click setting", "key Escape");
        Assert.False(Shown("settings"));
        Assert.Contains("AdMob interstitial shown", Do("key Escape"));
        Assert.True(Shown("quitDialog"));
        Assert.False(Shown("play"));
        Do("key Escape");
        Assert.False(Shown("quitDialog"));
        Do("click quit", "click no");
        Assert.True(Shown("play"));
        Do("click quit", "click yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackLeavesTheCoinWarningFirstThenLevelSelection()
    {
        Game.Start();
        // The coin warning closes on Escape before anything else, which leaves vehicle selection
        // up. A second Escape from level selection goes back one screen to vehicle selection, not
        // to the main menu.
        Do("click play", "click right", "click buy", "key Escape");
        Assert.False(Shown("notEnoughCoins"));
        Assert.True(Shown("vehicleSelection"));
        Do("click left", "click select", "key Escape");
        Assert.False(Shown("levelSelection"));
        Assert.True(Shown("vehicleSelection"));
        Do("click back");
        Assert.True(Shown("play"));
    }

    [Fact]
    public void LinksOpenTheirAddresses()
    {
        Game.Start();
        string log = Do("click more", "click rateUs", "click promotion");
        Assert.Contains("Open URL: https://play.google.com/store/apps/developer?id=Sample%20Publisher&hl=en", log);
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.app", log);
        Assert.Contains("Open URL: https://example.com/promotion", log);
        // After Level(2) the promotion button in the level scene opens the same address as the
        // menu's.
        Level(2);
        Assert.Contains("Open URL: https://example.com/promotion", Do("click promotion"));
    }

    [Fact]
    public void WatchedRewardedVideoPaysCoins()
    {
        Game.Start();
        // The reward button is hidden on the main menu and appears in vehicle selection. One
        // watched video pays 500 onto fresh prefs.
        Assert.False(Shown("rewardButton"));
        Do("click play", "click rewardButton");
        Assert.Equal("500", Text("totalCoinsText"));
    }

    [Fact]
    public void GetCoinsOpensSocialMedia()
    {
        Game.Start();
        Do("click getCoins");
        Assert.True(Shown("socialMedia"));
        Assert.False(Shown("play"));
        Do("click close");
        Assert.False(Shown("socialMedia"));
        // Escape here only closes the social media panel, without opening the quit dialog.
        Do("click getCoins", "key Escape");
        Assert.False(Shown("socialMedia"));
        Assert.False(Shown("quitDialog"));
        Assert.True(Shown("play"));
    }

    [Fact]
    public void AdControlsDriveEveryNetwork()
    {
        Game.Start();
        string log = Do("click showAdmobBanner", "click hideAdmobBanner", "click showSmallNativeAd", "click showmediumNativeAd",
            "click showlargeNativeAd", "click hideSmallNativeAd", "click hideMediumNativeAd", "click hideLargeNativeAd",
            "click showAdmobInterstitial", "click hideInterstitial", "click requestAdmobRewarded", "click showAdmobRewarded",
            "click showUnityAD", "click showApplovinAD", "click showHeyzap", "click showTestSuite");
        foreach (string line in new[] { "AdMob banner shown", "AdMob banner hidden", "native ad shown: native-small-0001",
            "native ad shown: native-medium-0001", "native ad shown: native-large-0001", "native ad hidden: native-small-0001",
            "native ad hidden: native-medium-0001", "native ad hidden: native-large-0001", "AdMob interstitial shown",
            "AdMob interstitial destroyed", "AdMob rewarded video shown: rewarded-0001", "Unity Ads video shown",
            "AppLovin rewarded video shown", "Heyzap interstitial shown", "Heyzap test suite shown" })
            Assert.Contains(line, log);
        // The rewards paid during the ad commands add up to 1000 from fresh prefs.
        Assert.Equal("1000", Text("totalCoinsText"));
    }
}
