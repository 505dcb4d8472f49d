// The GUITexture screens around play: main menu, gun selection, level selection, themes, loading,
// store and settings.
using UnityEngine;
using Xunit;
using static Game;

public class MainMenuTests
{
    [Fact]
    public void FirstRunSetsGunDefaultsAndKeepsSavedValues()
    {
        Run("MainMenu", ("Gun3UnLocked", 1));
        Assert.Equal(1, Int("SelectedGunNumber"));
        Assert.Equal(1, Int("Gun1UnLocked"));
        Assert.Equal(0, Int("Gun2UnLocked"));
        Assert.Equal(1, Int("Gun3UnLocked"));
        Assert.True(PlayerPrefs.HasKey("Gun10UnLocked"));
    }

    [Fact]
    public void PlayLoadsGunSelection()
    {
        Run("MainMenu");
        Player.Tap("play");
        Assert.Equal("MainMenu", Scene);
        Player.Wait(0.6f);
        Assert.Equal("GunSelection", Scene);
    }

    [Fact]
    public void SettingsAndHelpPanelsOpenAndClose()
    {
        Run("MainMenu");
        Player.Tap("Settingsbtn");
        Player.Wait(0.6f);
        Assert.Equal(0, Obj("OPtions").transform.position.y);
        Assert.Equal(-1, Obj("hud").transform.position.y);
        Player.Tap("helpbtn");
        Player.Wait(0.5f);
        Assert.Equal(0, Obj("HELP").transform.position.y);
        Player.Tap("helpcloseback");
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
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal(Vector3.one, Obj("quitpage").transform.localScale);
        Player.Tap("store");
        Player.Wait(0.1f);
        Assert.Equal("MainMenu", Scene);
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal(Vector3.zero, Obj("quitpage").transform.localScale);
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
        Player.Tap("store");
        Assert.Equal("Store", Scene);
    }

    [Fact]
    public void RemoveAdsAsksBillingUntilNoAdsIsBought()
    {
        Run("MainMenu");
        Player.Tap("removeads");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.noads"));
        Run("MainMenu", (gameConfigs.NoAdsDone, "true"));
        Assert.False(Obj("removeads").activeSelf);
    }
}

public class GunSelectionTests
{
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
        Assert.Equal(2, gs.CurrentCount);
        Assert.True(gs.Gun2.GetComponent<RotateY>().enabled);
        Assert.False(gs.Gun1.GetComponent<RotateY>().enabled);
        var turned = gs.Gun2.transform.localEulerAngles.y;
        Player.Wait(1.3f);
        Assert.NotEqual(turned, gs.Gun2.transform.localEulerAngles.y);
        Assert.True(Vector3.Distance(gs.Gun2Obj.transform.position, gs.MiddleMovePos.transform.position) < 0.2f);
        Player.Click("GunSelection", "ButtonActions", "Prev");
        Assert.Equal(1, gs.CurrentCount);
        Assert.True(gs.Gun1.GetComponent<RotateY>().enabled);
    }

    [Fact]
    public void BuyTakesTheCoinsItsPriceCoversElseOpensTheStore()
    {
        var gs = Start(("TotalScore", 15000));
        gs.CurrentCount = 2;
        Player.Click("GunSelection", "ButtonActions", "Buy");
        Assert.Equal(1, Int("Gun2UnLocked"));
        Assert.Equal(5000, Int("TotalScore"));
        Assert.Equal("5000", gs.TotalCoinsText.text);
        Assert.False(gs.Gunprices[1].activeSelf);
        gs.CurrentCount = 3;
        Player.Click("GunSelection", "ButtonActions", "Buy");
        Assert.Equal("Store", Scene);
        Assert.Equal(0, Int("Gun3UnLocked"));
    }

    [Fact]
    public void ContinueSavesTheGunAndLoadsLevelSelection()
    {
        var gs = Start();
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
        Start();
        Player.Key(KeyCode.Escape);
        Assert.Equal("MainMenu", Scene);
    }
}
