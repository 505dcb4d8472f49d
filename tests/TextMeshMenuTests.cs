// The TextMesh menu: gun selection by colliders, the menu's panels, level selection, store
// labels, and watching videos to unlock a gun.
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using static Game;

public class TextMeshMenuTests
{
    /// <summary>
    /// Loads the LevelSelection scene with the given preferences, adds SelectedGunNumber after
    /// them, and returns the gun menu's static instance.
    /// </summary>
    static GunSelectionCs Menu(int gun = 1, params (string, object)[] prefs)
    {
        Run("LevelSelection", System.Linq.Enumerable.Append(prefs, ("SelectedGunNumber", (object)gun)).ToArray());
        return GunSelectionCs._instance;
    }

    /// <summary>
    /// Index of the first active gun object, or -1 if none is active.
    /// </summary>
    static int Shown(GunSelectionCs gs) => System.Array.FindIndex(gs.guns, g => g.activeSelf);

    [Fact]
    public void NextAndPrevWrapRound()
    {
        var gs = Menu();
        // Gun number 1 shows index 0, so the stored number is always the shown index plus one.
        Assert.Equal(0, Shown(gs));
        Player.Tap("prevBtnGun");
        // Going back from index 0 wraps to the last of the ten guns, which is stored as number 10.
        Assert.Equal(9, Shown(gs));
        Assert.Equal(10, Int("SelectedGunNumber"));
        Player.Tap("nextBtnGun");
        Player.Tap("nextBtnGun");
        // From index 9, the first next wraps to 0 and the second moves to 1, which is stored as
        // number 2.
        Assert.Equal(1, Shown(gs));
        Assert.Equal(2, Int("SelectedGunNumber"));
    }

    [Fact]
    public void CostsAndLabelsFollowTheGunInView()
    {
        var gs = Menu(1);
        Assert.Equal(("FREE", "CONTINUE"), (gs.gunCost.text, gs.continueTxt.text));
        gs = Menu(2);
        Assert.Equal(("SHARE", "BUY"), (gs.gunCost.text, gs.continueTxt.text));
        Assert.True(gs.sharebtn.activeSelf);
        Assert.False(gs.continueBtn.activeSelf);
        // Unlock keys use the zero-based index, so gun 7 is unlocked by gununlocked6.
        gs = Menu(7, ("gununlocked6", "true"));
        Assert.Equal(("PURCHASED", "CONTINUE"), (gs.gunCost.text, gs.continueTxt.text));
        gs = Menu(8);
        Assert.Equal(("20000", "BUY"), (gs.gunCost.text, gs.continueTxt.text));
        Assert.True(gs.costBtn.activeSelf);
    }

    [Fact]
    public void BuyingTakesTotalMoneyOrShowsTheBuyPopupWhenShort()
    {
        // Buying gun 6 takes 6000 down to 1000, so its price is 5000, and the purchase is recorded
        // under gununlocked5.
        var gs = Menu(6, ("totalmoney", 6000));
        Player.Tap("continueGsBtn");
        Assert.Equal(1000, Int("totalmoney"));
        Assert.Equal("true", Str("gununlocked5"));
        Assert.Equal(("PURCHASED", "CONTINUE"), (gs.gunCost.text, gs.continueTxt.text));
        Assert.Equal("1000", gs.totalMoneyTxt.text);
        // One purchase refreshes the money labels on the gun menu, level selection and store.
        Assert.Equal("1000", LevelSelectionCs._instance.totalMoneyTxt.text);
        Assert.Equal("1000", Store._instance.totalMoneyTxt.text);
        // With 900 the player cannot buy gun 3, so the money and the unlock key stay as they were
        // and the buy popup opens instead.
        Menu(3, ("totalmoney", 900));
        Player.Tap("continueGsBtn");
        Assert.Equal(900, Int("totalmoney"));
        Assert.NotEqual("true", Str("gununlocked2"));
        Assert.True(global::Menu._instance.blackBg.activeSelf);
        Assert.True(global::Menu._instance.buyPopUp.activeSelf);
    }

    [Fact]
    public void ContinueWithAnOwnedGunShowsLevelSelectionAtTheUnlockedLevel()
    {
        // An unlockedLevels value of 4 preselects level 4 in both level statics.
        Menu(1, ("unlockedLevels", 4), ("totalmoney", 70));
        var levels = Obj("LevelSelectionPanel");
        var guns = Obj("GunSelectionPanel");
        var inView = guns.transform.position;
        Assert.Equal(4, LevelSelectionCs.selectedLevel);
        Assert.Equal(4, LevelSelection.level);
        Assert.Equal("70", LevelSelectionCs._instance.totalMoneyTxt.text);
        Player.Tap("continueGsBtn");
        // Continue moves the level panel to where the gun panel stood; both panels stay active.
        Assert.Equal(inView, levels.transform.position);
        Assert.NotEqual(inView, guns.transform.position);
        Assert.True(levels.activeSelf && guns.activeSelf);
    }

    [Fact]
    public void SharingUnlocksTheSecondGun()
    {
        var gs = Menu(2);
        // Calls the share callback directly, as a successful share would.
        Player.Click("GunSelectionCs", "AfterSharedSuccessfully");
        Assert.Equal("true", Str("gununlocked1"));
        Assert.True(gs.continueBtn.activeSelf);
        Assert.False(gs.sharebtn.activeSelf);
        Assert.Equal("CONTINUE", gs.continueTxt.text);
    }

    [Theory]
    [InlineData(3, "watchBtn1")]
    [InlineData(4, "watchBtn2")]
    [InlineData(5, "watchBtn3")]
    public void EachOfGunsTwoToFourHasItsWatchButton(int gun, string button)
    {
        var gs = Menu(gun);
        // Only the watch button matching the gun in view is active: guns 3, 4 and 5 map to buttons
        // 1, 2 and 3.
        Assert.Equal(new[] { button }, System.Array.ConvertAll(new[] { gs.watchBtn1, gs.watchBtn2, gs.watchBtn3 },
            b => b.activeSelf ? b.name : null).Where(n => n != null));
        Menu(gun, ("gununlocked" + (gun - 1), "true"));
        // GameObject.Find returns only active objects, so once the gun is unlocked its button is
        // not found.
        Assert.False(GameObject.Find(button));
    }
}

public class WatchToUnlockTests
{
    [Fact]
    public void EachWatchedVideoCountsDownAndTheLastUnlocksTheGun()
    {
        // Gun 3 starts with two videos left to watch.
        Run("LevelSelection", ("SelectedGunNumber", 3));
        var watch = Obj("watchBtn1").GetComponent<WatchToUnlockWeapon>();
        Assert.Equal("Watch 2 videos\nto unlock", watch.WatchText.text);
        Player.Tap("watchBtn1");
        Assert.Equal("Watch 1 videos\nto unlock", watch.WatchText.text);
        // The toast has no space between "videos" and "to".
        Assert.True(Logged("Toast: Watch 1 more videosto unlock"));
        Assert.NotEqual("true", Str("gununlocked2"));
        Player.Tap("watchBtn1");
        Assert.Equal("true", Str("gununlocked2"));
        Assert.True(Logged("Toast: Succefully Unlocked Weapon"));
        Assert.False(watch.gameObject.activeSelf);
        Assert.Equal("CONTINUE", GunSelectionCs._instance.continueTxt.text);
    }

    [Fact]
    public void WithNoVideoReadyTheGameSaysToWait()
    {
        Run("LevelSelection", ("SelectedGunNumber", 4));
        // Sets the static isInitialized property through reflection, so no video counts as ready.
        typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
        Player.Tap("watchBtn2");
        Assert.True(Logged("Toast: Video is getting ready, please wait"));
        // A tap while no video is ready leaves gun 4's count at three.
        Assert.Equal("Watch 3 videos\nto unlock", Obj("watchBtn2").GetComponent<WatchToUnlockWeapon>().WatchText.text);
    }
}
