// The GUITexture screens around play: main menu, gun selection, level selection, themes, loading,
// store and settings.
using UnityEngine;
using Xunit;
using static Game;

/// <summary>
/// Drives each menu scene through the Game helpers: every test starts a fresh run with Run,
/// optionally seeding saved prefs, then acts through Player taps, clicks, key presses and waits,
/// and checks scene names, prefs, object positions and log lines. Waits are needed because scene
/// changes and panel moves finish over time, and asserting the old scene right after a tap pins
/// that a change is delayed. Billing is checked only through log lines naming the requested
/// product, and ownership by seeding the matching pref in a second run. Tests share static engine
/// state, so they rely on Run resetting it and on parallel runs being disabled.
/// </summary>
public class MainMenuTests
{
    [Fact]
    public void FirstRunSetsGunDefaultsAndKeepsSavedValues()
    {
        // Only Gun3 is seeded as unlocked; the asserts show the first run fills defaults (selected
        // gun 1, gun 1 open, gun 2 closed, a key for gun 10) without overwriting a key that
        // already exists.
        Run("MainMenu", ("Gun3UnLocked", 1));
        Assert.Equal(1, Int("SelectedGunNumber"));
        Assert.Equal(1, Int("Gun1UnLocked"));
        Assert.Equal(0, Int("Gun2UnLocked"));
        Assert.Equal(1, Int("Gun3UnLocked"));
        Assert.True(PlayerPrefs.HasKey("Gun10UnLocked"));
    }

    [Fact]
    public void ASaveFileCarriesTheGunTheMenuSavedIntoALevelOfTheNextRun()
    {
        var file = System.IO.Path.GetTempFileName();
        Run("MainMenu", ("totalmoney", 2500));
        Player.Save(file);
        // The save is loaded inside the second run's before-hook, so its prefs are in place before
        // ThemeSelection's scripts start; the prices key and the 2500 money then come from the
        // file, not from fresh defaults.
        Run("ThemeSelection", () => Player.Load(file));
        System.IO.File.Delete(file);
        Assert.Equal("1\n2\n3", Str(InAppPurchaseManager.pricesArrayKey));
        Assert.Equal(2500, Int("totalmoney"));
        Player.Tap("Theme2");
        Player.Tap("Level1");
        Player.Wait(1);
        // Theme 2's first level loads as Level9, and the run must log no line containing
        // Exception, which fails on logged errors, not only thrown ones.
        Assert.Equal("Level9", Scene);
        Assert.False(Logged("Exception"));
    }

    [Fact]
    public void PlayLoadsGunSelection()
    {
        Run("MainMenu");
        Player.Tap("play");
        Assert.Equal("MainMenu", Scene);
        // Right after the tap the scene is still MainMenu, so the load is delayed; only after 0.6
        // seconds is GunSelection in.
        Player.Wait(0.6f);
        Assert.Equal("GunSelection", Scene);
    }

    [Fact]
    public void SettingsAndHelpPanelsOpenAndClose()
    {
        Run("MainMenu");
        Player.Tap("Settingsbtn");
        Player.Wait(0.6f);
        // Panels are shown and hidden by moving on y: 0 is on screen, the hud moves to -1 and a
        // closed panel sits at 1.
        Assert.Equal(0, Obj("OPtions").transform.position.y);
        Assert.Equal(-1, Obj("hud").transform.position.y);
        Player.Tap("helpbtn");
        Player.Wait(0.5f);
        Assert.Equal(0, Obj("HELP").transform.position.y);
        Player.Tap("helpcloseback");
        // Closing help is checked with no wait, so the panel returns to y 1 at once, unlike
        // opening, which needs 0.5 seconds.
        Assert.Equal(1, Obj("HELP").transform.position.y);
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal(0, Obj("hud").transform.position.y);
        Assert.Equal(1, Obj("OPtions").transform.position.y);
    }

    [Fact]
    public void EscapeShowsAndHidesTheQuitPageAndClicksWaitMeanwhile()
    {
        Run("MainMenu");
        Assert.DoesNotContain("QuitTitle = Quit the game?", Player.Show());
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Contains("QuitTitle = Quit the game?", Player.Show());
        // While the quit page is up, a tap on store plus 0.1 seconds leaves the scene at MainMenu;
        // a second Escape then hides the page.
        Player.Tap("store");
        Player.Wait(0.1f);
        Assert.Equal("MainMenu", Scene);
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.DoesNotContain("QuitTitle = Quit the game?", Player.Show());
    }

    [Fact]
    public void StoreLeaderboardAchievementsAndMoreGames()
    {
        Run("MainMenu");
        Player.Tap("leaderboard");
        Player.Tap("achievements");
        Player.Tap("MoreGames");
        Assert.True(Logged("would show leaderboard YOUR_LEADERBOARD_ID"));
        Assert.True(Logged("would show achievements"));
        Assert.Equal("market://search?q=pub:Sample Studio", Engine.LastURL);
        // The first three taps are checked through the log and Engine.LastURL; store goes last
        // because it leaves the scene at once, with no wait.
        Player.Tap("store");
        Assert.Equal("Store", Scene);
    }

    [Fact]
    public void RemoveAdsAsksBillingUntilNoAdsIsBought()
    {
        Run("MainMenu");
        Player.Tap("removeads");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.noads"));
        // The first run only proves the request was logged; a second run with the no-ads pref
        // stored as the string true hides the button.
        Run("MainMenu", (gameConfigs.NoAdsDone, "true"));
        Assert.False(Obj("removeads").activeSelf);
    }
}

public class GunSelectionTests
{
    /// <summary>
    /// Starts GunSelection with the given prefs and returns the scene's GunSelection script so
    /// tests can read and set its fields.
    /// </summary>
    static GunSelection Start(params (string, object)[] prefs)
    {
        Run("GunSelection", prefs);
        return Get<GunSelection>();
    }

    [Fact]
    public void NextAndPrevMoveTheCarouselAndSpinTheGunInView()
    {
        var gs = Start();
        Player.Click("GunSelection", "ButtonActions", "Next");
        Player.Click("GunSelection", "ButtonActions", "Next");
        // Two Next clicks give CurrentCount 2, so the carousel starts at 1 and each Next adds one.
        Assert.Equal(2, gs.CurrentCount);
        // Only the gun in view has RotateY enabled, and after 1.3 seconds its y angle must have
        // changed.
        Assert.True(gs.Gun2.GetComponent<RotateY>().enabled);
        Assert.False(gs.Gun1.GetComponent<RotateY>().enabled);
        var turned = gs.Gun2.transform.localEulerAngles.y;
        Player.Wait(1.3f);
        Assert.NotEqual(turned, gs.Gun2.transform.localEulerAngles.y);
        // A 0.2 unit tolerance means the check does not depend on the gun landing exactly on
        // MiddleMovePos.
        Assert.True((gs.Gun2Obj.transform.position - gs.MiddleMovePos.transform.position).magnitude < 0.2f);
        Player.Click("GunSelection", "ButtonActions", "Prev");
        Assert.Equal(1, gs.CurrentCount);
        Assert.True(gs.Gun1.GetComponent<RotateY>().enabled);
        Player.Wait(1.3f);
        // From gun 1, six Next clicks leave CurrentCount at 7; Gun6's scale is then checked
        // against the size it settles at after 2 more seconds.
        for (int i = 0; i < 6; i++) { Player.Click("GunSelection", "ButtonActions", "Next"); Player.Wait(1.3f); }
        Player.Wait(2);
        Assert.True((gs.Gun6.transform.localScale - new Vector3(7.057f, 9.026f, 5.98f)).magnitude < 0.1f);
        // The marker is moved before Prev, so Gun6Obj must head for its position as read no
        // earlier than the click, not a value kept from before.
        gs.MiddleMovePosBack1.transform.position = new Vector3(3, 0, 0);
        Player.Click("GunSelection", "ButtonActions", "Prev");
        Player.Wait(3);
        Assert.True((gs.Gun6Obj.transform.position - gs.MiddleMovePosBack1.transform.position).magnitude < 0.2f);
    }

    [Fact]
    public void BuyTakesTheCoinsItsPriceCoversElseOpensTheStore()
    {
        // 15000 coins buy gun 2 and leave 5000, so gun 2 costs 10000; Gunprices[1] is gun 2's
        // price label, indexed from zero while guns count from one.
        var gs = Start(("TotalScore", 15000));
        gs.CurrentCount = 2;
        Player.Click("GunSelection", "ButtonActions", "Buy");
        Assert.Equal(1, Int("Gun2UnLocked"));
        Assert.Equal(5000, Int("TotalScore"));
        Assert.Equal("5000", gs.TotalCoinsText.text);
        Assert.False(gs.Gunprices[1].activeSelf);
        // With 5000 left, buying gun 3 opens the Store and keeps Gun3UnLocked at 0, so gun 3 costs
        // more than 5000.
        gs.CurrentCount = 3;
        Player.Click("GunSelection", "ButtonActions", "Buy");
        Assert.Equal("Store", Scene);
        Assert.Equal(0, Int("Gun3UnLocked"));
    }

    [Fact]
    public void ContinueSavesTheGunAndLoadsLevelSelection()
    {
        var gs = Start();
        // CurrentCount is set straight on the script, skipping the carousel, to show Continue
        // saves whatever gun is current.
        gs.CurrentCount = 4;
        Player.Click("GunSelection", "ButtonActions", "Continue");
        Assert.Equal(4, Int("SelectedGunNumber"));
        Assert.Equal("LevelSelection1", Scene);
    }

    [Fact]
    public void UnlockAllGunsAsksBillingAndBackLeaves()
    {
        Start();
        Player.Click("GunSelection", "ButtonActions", "UnlockAllGuns");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.unlockallguns"));
        Player.Click("GunSelection", "ButtonActions", "BackBtn");
        Assert.Equal("MainMenu", Scene);
        // A second Start proves Escape reaches MainMenu with no wait, as BackBtn does.
        Start();
        Player.Key(KeyCode.Escape);
        Assert.Equal("MainMenu", Scene);
    }
}

public class LevelSelectionTests
{
    [Fact]
    public void PickingALevelShowsItsImageAndEitherTheLockOrContinue()
    {
        // UnlockTheme1 3 opens levels 1 to 3: T1Levels[3], the fourth level, shows the lock
        // texture and hides its number, while index 1 keeps its own art.
        Run("LevelSelection1", ("UnlockTheme1", 3));
        var sl = Get<SelectLevel>();
        Assert.False(PlusButtonsAPIExample.mee.buttonsShown);
        Assert.Same(sl.locktex, sl.T1Levels[3].texture);
        Assert.NotSame(sl.locktex, sl.T1Levels[1].texture);
        Assert.False(sl.AllLevelNumbers[3].gameObject.activeSelf);
        Assert.True(sl.LevelsImages[2].enabled);
        // Locked Level5 shows the lock and hides Continue; open Level2 then shows LevelsImages[1]
        // only and copies T1Levels[1]'s texture into SelectedLevelTex.
        Player.Tap("Level5");
        Assert.True(sl.LockImageForLevel.enabled);
        Assert.False(sl.ContinueBtn.activeSelf);
        Player.Tap("Level2");
        Assert.True(sl.LevelsImages[1].enabled);
        Assert.False(sl.LevelsImages[4].enabled);
        Assert.Same(sl.SelectedLevelTex, sl.T1Levels[1].texture);
        Assert.False(sl.LockImageForLevel.enabled);
        Assert.True(sl.ContinueBtn.activeSelf);
        Player.Click("SelectLevel", "StoreOfferFunction", "ContinueBtn");
        // Continue passes through LoadingScene after 0.6 seconds, leaving the level name in
        // Loading.LevelToLoad.
        Player.Wait(0.6f);
        Assert.Equal("LoadingScene", Scene);
        Assert.Equal("Level2", Loading.LevelToLoad);
    }

    [Fact]
    public void ArrowsPageTheSetsOfTenAndOnlyTheSetInViewTakesTaps()
    {
        // With 12 levels open the view starts on set2, the set of ten holding level 12 (levels 11
        // to 20); a shown set sits at x 0 and the one it replaces moves to x 10.
        Run("LevelSelection1", ("UnlockTheme1", 12));
        Assert.Equal(0, Obj("set2").transform.position.x);
        Player.Tap("rightarrow");
        Player.Wait(0.3f);
        Assert.Equal(0, Obj("set3").transform.position.x);
        Assert.Equal(10, Obj("set2").transform.position.x);
        // Level13 is in set2, off screen after paging right, so Player throws ArgumentException
        // for it; after paging back the tap works and levelnum becomes 13.
        Assert.Throws<System.ArgumentException>(() => Player.Tap("Level13"));
        Player.Tap("leftarrow");
        Player.Wait(0.3f);
        Player.Tap("Level13");
        Assert.Equal(13, SelectLevel.levelnum);
        Player.Tap("leftarrow");
        Player.Wait(0.3f);
        Assert.Equal(0, Obj("set1").transform.position.x);
        // On set1 the left arrow is hidden, as no earlier set exists.
        Assert.False(Obj("leftarrow").activeSelf);
    }

    [Fact]
    public void UnlockAllAndSkipLevelAskBillingUntilEveryLevelIsOpen()
    {
        Run("LevelSelection1", ("UnlockTheme1", 2));
        Player.Tap("unlockall");
        Player.Tap("SkipLevel");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.unlockalllevels"));
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.300kcoins"));
        // With 45 levels open both buy buttons are hidden and the view starts on set5, which holds
        // levels 41 to 50.
        Run("LevelSelection1", ("UnlockTheme1", 45));
        Assert.False(Obj("unlockall").activeSelf);
        Assert.False(Obj("SkipLevel").activeSelf);
        Assert.Equal(0, Obj("set5").transform.position.x);
    }

    [Theory]
    [InlineData(4, 0, true)]
    [InlineData(10, 0, true)]
    [InlineData(5, 0, false)]
    [InlineData(4, 1, false)]
    public void TheRatePopupShowsAtLevelsFourAndTenUntilRated(int unlocked, int rated, bool shown)
    {
        // The cases pin that 4 and 10 open levels show the popup, 5 does not, and IsClickedRate 1
        // hides it even at 4.
        Run("LevelSelection1", ("UnlockTheme1", unlocked), ("IsClickedRate", rated));
        Assert.Equal(shown, Obj("RateItObj").activeSelf);
    }

    [Fact]
    public void TheRatePopupHoldsLevelClicksAndRatingOpensTheStorePage()
    {
        Run("LevelSelection1", ("UnlockTheme1", 4));
        Player.Wait(0.3f);
        Assert.True(Obj("RateBtn").activeSelf);
        Player.Tap("Level2");
        // While the popup is up the Level2 tap is ignored: levelnum keeps the 4 it held before.
        Assert.Equal(4, SelectLevel.levelnum);
        // Rating opens the store page, saves IsClickedRate 1 so later runs skip the popup, and
        // hides it.
        Player.Click("SelectLevel", "StoreOfferFunction", "RateBtn");
        Assert.Equal("market://details?id=com.daldalor.bottleshooterexpert", Engine.LastURL);
        Assert.Equal(1, Int("IsClickedRate"));
        Assert.False(Obj("RateItObj").activeSelf);
    }

    [Fact]
    public void BackAndEscapeReturnToGunSelection()
    {
        Run("LevelSelection1");
        Player.Tap("Back");
        Player.Wait(0.6f);
        Assert.Equal("GunSelection", Scene);
        Run("LevelSelection1", ("UnlockTheme1", 4));
        // With the popup up, the first Escape only closes it and the scene stays; the second
        // leaves for GunSelection.
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.False(Obj("RateItObj").activeSelf);
        Assert.Equal("LevelSelection1", Scene);
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal("GunSelection", Scene);
    }
}

public class ThemeTests
{
    [Fact]
    public void EachThemeOpensItsGridWhereOnlyUnlockedLevelsLoad()
    {
        // Theme 2's third level loads Level11 and theme 3's first loads Level17, so each theme
        // adds 8 to the level number, and both static selections hold that overall number.
        Run("ThemeSelection", ("SelectedGunNumber", 1));
        Player.Tap("Theme2");
        Assert.Equal("LevelSelection2", Scene);
        Player.Tap("Level3");
        Player.Wait(0.6f);
        Assert.Equal("Level11", Scene);
        Assert.Equal(11, LevelSelectionCs.selectedLevel);
        Assert.Equal(11, LevelSelection.level);

        Run("ThemeSelection", ("SelectedGunNumber", 1));
        Player.Tap("Theme3");
        Assert.Equal("LevelSelection3", Scene);
        // With these prefs theme 3's Level2 is locked, so after 0.6 seconds the scene has not
        // changed, while Level1 loads.
        Player.Tap("Level2");
        Player.Wait(0.6f);
        Assert.Equal("LevelSelection3", Scene);
        Player.Tap("Level1");
        Player.Wait(0.6f);
        Assert.Equal("Level17", Scene);
        Assert.Equal(17, LevelSelectionCs.selectedLevel);
        Assert.Equal(17, LevelSelection.level);
    }

    [Fact]
    public void BackLeadsToThemesThenTheMenu()
    {
        Run("LevelSelection2");
        // Back from a theme grid reaches ThemeSelection with no wait, and Back there reaches
        // MainMenu.
        Player.Tap("Back");
        Assert.Equal("ThemeSelection", Scene);
        Player.Tap("Theme1");
        Assert.Equal("LevelSelection1", Scene);
        Run("ThemeSelection");
        Player.Tap("Back");
        Assert.Equal("MainMenu", Scene);
    }
}

public class LoadingTests
{
    [Fact]
    public void TheBarCountsToAHundredThenTheLevelLoads()
    {
        Run("LoadingScene", ("SelectedGunNumber", 1));
        Player.Wait(2);
        var loading = Get<Loading>();
        // After 2 seconds the label is fillAmount times 100, rounded, plus a percent sign: a fill
        // of 0.42 shows 42%.
        Assert.InRange(loading.RandomNumForLoad, 35, 45);
        Assert.Equal(System.Math.Round(loading.LoadingImage.fillAmount * 100) + "%", loading.Percenttext.text);
        // At 4.8 seconds in the scene is still LoadingScene; by 5.3 seconds Level1 has loaded.
        Player.Wait(2.8f);
        Assert.Equal("LoadingScene", Scene);
        Player.Wait(0.5f);
        Assert.Equal("Level1", Scene);
    }
}

public class StoreTests
{
    [Fact]
    public void PricesSavedOrBuyOnTwoPagesAndEachBuyAsksForItsProduct()
    {
        // Only the first product has a saved price pref, so BuyPrices[0] shows it and the other
        // labels on both pages fall back to BUY.
        Run("Store", ("com.daldalor.bottleshoot.noads", "$0.99"));
        var store = Get<StoreScript>();
        Assert.Equal("$0.99", store.BuyPrices[0].text);
        Assert.Equal("BUY", store.BuyPrices[5].text);
        Assert.Equal("BUY", store.BuyPrices1[4].text);
        Assert.False(store.Part2.activeSelf);
        // NextBtn swaps Part1 for Part2 and shows PrevBtn in place of NextBtn.
        Player.Click("StoreScript", "StoreButtonaction", "NextBtn");
        Assert.True(store.Part2.activeSelf);
        Assert.False(store.Part1.activeSelf);
        Assert.True(store.PrevBtn.activeSelf);
        Assert.False(store.NextBtn.activeSelf);
        // Each Buy button logs a request for its own product; the test checks the product names,
        // not their order.
        Player.Click("StoreScript", "StoreButtonaction", "Buy7");
        Player.Click("StoreScript", "StoreButtonaction", "Buy11");
        Player.Click("StoreScript", "StoreButtonaction", "Buy4");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.pack1"));
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.pack5"));
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.20kcoins"));
        Player.Click("StoreScript", "StoreButtonaction", "PrevBtn");
        Assert.True(store.Part1.activeSelf);
    }

    [Fact]
    public void BackAndEscapeReturnToTheMenu()
    {
        Run("Store");
        Player.Click("StoreScript", "StoreButtonaction", "Back");
        Player.Wait(0.6f);
        Assert.Equal("MainMenu", Scene);
        // Each exit needs its own Run, since the first leaves the Store scene.
        Run("Store");
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal("MainMenu", Scene);
    }
}

public class SettingsAndSoundTests
{
    [Fact]
    public void TheSettingsPopupClosesAndResumesTime()
    {
        Run("MainMenu");
        Player.Tap("Settingsbtn");
        Player.Wait(0.6f);
        // The test sets timeScale to 0 itself, so the check proves close resets it to 1, not that
        // the popup paused time.
        Time.timeScale = 0;
        Player.Tap("close");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Obj("settings").activeSelf);
    }

    [Fact]
    public void SoundOffAndOnPauseAndResumeAudio()
    {
        Run("MainMenu");
        Player.Tap("Settingsbtn");
        Player.Wait(0.6f);
        // SoundON is the button shown while sound is on; tapping it pauses AudioListener and shows
        // SoundOFF, and SoundOFF undoes both.
        Player.Tap("SoundON");
        Assert.True(AudioListener.pause);
        Assert.True(Obj("SoundOFF").activeSelf);
        Player.Tap("SoundOFF");
        Assert.False(AudioListener.pause);
        Assert.True(Obj("SoundON").activeSelf);
    }

    [Fact]
    public void MusicIsMutedByMusicKey()
    {
        // musicKey 1, set before the scene loads, mutes the Music source; a run without it leaves
        // the source unmuted.
        Run("MainMenu", ("musicKey", 1));
        Assert.True(Obj("Music").GetComponent<AudioSource>().mute);
        Run("MainMenu");
        Assert.False(Obj("Music").GetComponent<AudioSource>().mute);
    }

    [Fact]
    public void SoundsPlayUnlessSoundKeyIsSetAndBottlesUseTheSecondSourceWhileTheFirstPlays()
    {
        Run("MainMenu", ("soundKey", 1));
        Player.Tap("achievements");
        // With soundKey 1 no click sound reaches the source, so clip stays null; this relies on
        // the stub's PlayOneShot storing the clip it plays.
        Assert.Null(Get<SoundController>().GetComponent<AudioSource>().clip);
        Run("MainMenu");
        var sc = Get<SoundController>();
        Player.Tap("achievements");
        Assert.Same(sc.clickSound, sc.GetComponent<AudioSource>().clip);
        // The 1.1 second wait outlasts a clip of the default 1 second length; the first bottle
        // sound then uses audioSources[0], and a second while that one plays uses audioSources[1].
        Player.Wait(1.1f);
        sc.Playbottleshoot();
        Assert.Same(sc.BottleShoot, sc.audioSources[0].clip);
        Assert.Null(sc.audioSources[1].clip);
        sc.Playbottleshoot();
        Assert.Same(sc.BottleShoot, sc.audioSources[1].clip);
    }
}
