// Play and the screens after it: GameManager's level, thrown bottles, level complete and failed,
// and the free gift.
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class PlayTests
{
    /// <summary>A level with the targets popup shown, then closed.</summary>
    static GameManager Play(int level = 1, params (string, object)[] prefs)
    {
        // The caller's prefs come first and SelectedGunNumber 1 is appended, so every played level
        // uses the first gun.
        Run("Level" + level, prefs.Append(("SelectedGunNumber", 1)).ToArray());
        Player.Wait(0.6f);
        Player.Click("TargetPopUp", "ClosePopUp");
        return GameManager.instance;
    }

    /// <summary>
    /// HUD values are compared as the strings shown on each named GUIText.
    /// </summary>
    static string Text(string name) => Obj(name).GetComponent<GUIText>().text;

    /// <summary>Taps on the level grid (arrows, then a level), Continue, and the level won with its last target.</summary>
    internal static void WinFromTheGrid((string, object)[] prefs, params string[] taps)
    {
        Run("LevelSelection1", prefs.Append(("SelectedGunNumber", 1)).ToArray());
        // Each tap is followed by 0.3 seconds so that the grid can react before the next tap.
        foreach (var name in taps) { Player.Tap(name); Player.Wait(0.3f); }
        Player.Click("SelectLevel", "StoreOfferFunction", "ContinueBtn");
        // Seven seconds covers loading the chosen level up to the point where its targets popup is
        // showing.
        Player.Wait(7);
        Player.Click("TargetPopUp", "ClosePopUp");
        // With one target left, a single hit completes the level.
        GameManager.instance.Tgcount = 1;
        // 50 pixels turns the aim 10 degrees, onto the same bottle that the fire test hits first.
        Player.Drag(50, 0);
        Player.Tap("shoot-button");
        Player.Wait(0.6f);
    }

    [Fact]
    public void TheTargetsPopupShowsTheCountsAndHoldsTimeUntilClosed()
    {
        Run("Level1", ("SelectedGunNumber", 1));
        Player.Wait(0.6f);
        var popup = Get<TargetPopUp>();
        Assert.Equal("6", popup.targetTxt.text);
        Assert.Equal("10", popup.bulletTxt.text);
        Assert.Equal("59", popup.timeTxt.text);
        // While the popup is open, time is stopped and the HUD is hidden; closing it reverses
        // both.
        Assert.Equal(0, Time.timeScale);
        Assert.False(Obj("HUD").activeSelf);
        Player.Click("TargetPopUp", "ClosePopUp");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Obj("HUD").activeSelf);
        Assert.False(popup.targetsPop.activeSelf);
        Assert.Equal("Shoot 6 bottles", Text("MissionText"));
        Assert.Equal(70, Camera.main.fieldOfView);
    }

    [Fact]
    public void DraggingAimsFivePixelsADegree()
    {
        Play();
        Player.Drag(50, 0);
        // At five pixels a degree, 50 pixels gives a yaw of 10.
        Assert.Equal(10, Camera.main.transform.eulerAngles.y, 2);
        Player.Drag(0, 25);
        // 25 pixels moves pitch by 5 degrees, to -5, which is stored as 355.
        Assert.Equal(355, Camera.main.transform.eulerAngles.x, 2);
        Player.Drag(0, 250);
        Player.Drag(0, 250);
        // 500 more pixels ask for 100 more degrees, to -105, but pitch is held at -85, stored as
        // 275.
        Assert.Equal(275, Camera.main.transform.eulerAngles.x, 2);
        Player.Drag(250, 0);
        Player.Drag(250, 0);
        // Yaw has no such limit: 10 plus 500 pixels' worth of 100 degrees gives 110.
        Assert.Equal(110, Camera.main.transform.eulerAngles.y, 2);
    }

    [Fact]
    public void FireHitsTheBottleUnderTheCrosshairAndANearMissOnlySpendsABullet()
    {
        var gm = Play();
        Player.Drag(50, 0);
        Player.Tap("shoot-button");
        // The hit adds 10 to the score, drops targets from 6 to 5 and bullets from 10 to 9.
        Assert.Equal("10", Text("ScoreText"));
        Assert.Equal("5", Text("TargetText"));
        Assert.Equal("9", Text("BulletText"));
        Assert.Null(GameObject.Find("bottleblue"));
        Assert.NotNull(GameObject.Find("particalsBlue(Clone)"));
        Assert.Equal("Shoot", Obj("Gun1").GetComponent<Animation>().playing);
        var sounds = Get<SoundController>();
        // The gunshot plays on the first audio source and the bottle break on the second.
        Assert.Same(sounds.GunShoot, sounds.audioSources[0].clip);
        Assert.Same(sounds.BottleShoot, sounds.audioSources[1].clip);
        Player.Wait(1.1f);
        Assert.Null(GameObject.Find("particalsBlue(Clone)"));
        // Aiming 5 more degrees right misses, so the shot only spends a bullet: score stays 10,
        // bullets 8, targets 5.
        Player.Drag(25, 0);
        Player.Tap("shoot-button");
        Assert.Equal(10, GameManager.score);
        Assert.Equal(8, gm.btscount);
        Assert.Equal(5, gm.Tgcount);
        // With a single bullet left, another 5-degree turn hits a bottle, and the last bullet
        // still takes a target, leaving 4.
        GameManager.bulletcount = gm.btscount = 1;
        Player.Drag(25, 0);
        Player.Tap("shoot-button");
        Assert.Equal(4, gm.Tgcount);
    }

    [Fact]
    public void TheSpecialBottleGivesBonusBulletsAndTimeAndTheBoxBulletsOnly()
    {
        var gm = Play();
        // The level's starting aim hits the box, which is destroyed; bullets go 10 - 1 + 2 = 11,
        // with no score and no target.
        Player.Tap("shoot-button");
        Assert.Equal(11, gm.btscount);
        Assert.Equal(6, gm.Tgcount);
        Assert.Equal(0, GameManager.score);
        Assert.Null(GameObject.Find("Box"));
        int time = gm.time;
        // 150 pixels turns 30 degrees left onto the special bottle: score 30, bullets 11 - 1 + 2 =
        // 12, targets 5, and time grows by 400 to 500.
        Player.Drag(-150, 0);
        Player.Tap("shoot-button");
        Assert.Equal(30, GameManager.score);
        Assert.Equal(12, gm.btscount);
        Assert.Equal(5, gm.Tgcount);
        Assert.InRange(gm.time - time, 400, 500);
    }

    [Fact]
    public void OutOfAmmoOpensTheVideoPopupAndAWatchedVideoRestoresBulletsAndTime()
    {
        var gm = Play();
        // Aiming 20 degrees down makes every shot miss, so ten taps empty the gun.
        Player.Drag(0, 100);
        for (int i = 0; i < 10; i++) Player.Tap("shoot-button");
        Player.Wait(0.6f);
        var popup = Get<TargetPopUp>();
        Assert.Equal("Out of Ammo !", popup.VideoPopTitle.text);
        Assert.True(popup.VideoPopUp.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Player.Click("TargetPopUp", "SHowVideoAd");
        Assert.False(popup.VideoPopUp.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(10, gm.btscount);
        Assert.Equal(10, GameManager.bulletcount);
        // Time is restored to one below timeToAssign, and both bullet counts go back to 10.
        Assert.Equal(gm.timeToAssign - 1, gm.time);
        Assert.Equal("10", Text("BulletText"));
    }

    [Fact]
    public void TimeUpOpensTheVideoPopupAndClosingItFailsTheLevel()
    {
        var gm = Play();
        // A time of 3 runs out within 0.1 seconds.
        gm.time = 3;
        Player.Wait(0.1f);
        var popup = Get<TargetPopUp>();
        Assert.Equal("Time Up !", popup.VideoPopTitle.text);
        Assert.True(popup.VideoPopUp.activeSelf);
        Player.Click("TargetPopUp", "ClosePop");
        Assert.Equal("LevelFailedd", Scene);
        Assert.Equal(1, Time.timeScale);
    }

    [Theory]
    [InlineData(1, 2, 1, 2)]
    [InlineData(5, 5, 9, 9)]
    public void TheLastTargetCompletesTheLevelAndUnlocksTheNextOneOnce(int theme, int unlockedTheme, int levels, int unlockedLevels)
    {
        // At UnlockTheme1 1 with 1 level, winning Level1 raises both to 2; at 5 and 9 they stay
        // the same, so replaying an earlier level unlocks nothing.
        WinFromTheGrid(new (string, object)[] { ("UnlockTheme1", theme), ("unlockedLevels", levels) }, "Level1");
        Assert.Equal("LevelComplete", Scene);
        Assert.Equal(unlockedTheme, Int("UnlockTheme1"));
        Assert.Equal(unlockedLevels, Int("unlockedLevels"));
    }

    [Fact]
    public void PauseByButtonOrEscapeAndResume()
    {
        Play();
        // Escape and the Pausebutton both open the pause page, and Resume restores time.
        Player.Key(KeyCode.Escape);
        Assert.True(Obj("PausePage").activeSelf);
        Assert.False(Obj("HUD").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Player.Click("GameManager", "Resume");
        Assert.False(Obj("PausePage").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Player.Tap("Pausebutton");
        Assert.True(Obj("PausePage").activeSelf);
    }

    [Fact]
    public void RestartReloadsTheLevelThroughLoading()
    {
        Play(3);
        // Restart goes through LoadingScene, which is given "Level3" as LevelToLoad.
        Player.Click("GameManager", "ReStart");
        Assert.Equal("LoadingScene", Scene);
        Assert.Equal("Level3", Loading.LevelToLoad);
    }
}

public class ThrownBottleTests
{
    static GameObject Thrower(bool fly)
    {
        Run("Level1", ("SelectedGunNumber", 1));
        Player.Wait(0.6f);
        Player.Click("TargetPopUp", "ClosePopUp");
        // The ground tagged "Ground" is 50 by 50, lies 3 below the spawner and is centred on its z
        // of 20, so a falling bottle lands on it.
        var ground = Scenes.Obj("Ground", null, 0, -3, 20);
        ground.tag = "Ground";
        ground.AddComponent<Collider>().size = new Vector3(50, 1, 50);
        var bottle = Engine.MakePrefab(Scenes.Obj("thrown"));
        bottle.AddComponent<Collider>();
        bottle.AddComponent<Rigidbody>();
        var thrown = bottle.AddComponent<BottleThrow>();
        (thrown.thrust, thrown.rotationSpeed) = (1000, 90);
        var check = bottle.AddComponent<BottleCollisionCheck>();
        check.blastParticle = Engine.MakePrefab(Scenes.Obj("blast"));
        check.isFlyBottle = fly;
        // The spawner has one bottle template and a 10-second spawnTime; after two steps its first
        // clone is returned.
        var spawner = Scenes.Make<BottleSpawner>("spawner", null, 0, 0, 20);
        spawner.bottles = new[] { bottle };
        spawner.spawnTime = 10;
        Engine.Step(2);
        return GameObject.Find("thrown(Clone)");
    }

    [Fact]
    public void ABottleRisesSpinsFallsAndItsLandingFailsTheLevelThreeSecondsLater()
    {
        var bottle = Thrower(false);
        Player.Wait(0.3f);
        // After 0.3 seconds the thrown bottle is above 0 and has turned on x.
        Assert.True(bottle.transform.position.y > 0);
        Assert.NotEqual(0, bottle.transform.eulerAngles.x);
        Player.Wait(2);
        // Within 2.3 seconds the bottle lands and is destroyed, leaving a blast, but the level
        // fails only three seconds after that.
        Assert.False(bottle);
        Assert.NotNull(GameObject.Find("blast(Clone)"));
        Assert.Equal("Level1", Scene);
        Player.Wait(3);
        Assert.Equal("LevelFailedd", Scene);
    }

    [Fact]
    public void AFlyBottleLandsWithoutFailing()
    {
        var bottle = Thrower(true);
        // A fly bottle is also gone after 6 seconds, yet the scene stays on Level1.
        Player.Wait(6);
        Assert.False(bottle);
        Assert.Equal("Level1", Scene);
    }
}

public class LevelCompleteTests
{
    [Fact]
    public void TheAwardAndTheLevelScoreAreAddedShownAndSubmitted()
    {
        PlayTests.WinFromTheGrid(new (string, object)[] { ("UnlockTheme1", 12), ("TotalScore", 100), ("totalScore", 50), ("totalmoney", 70) },
            "leftarrow", "Level3");
        var lc = Get<levelComplete>();
        var cs = Get<LevelCompleteCs>();
        // UnlockTheme1 12 falls in the 8000 band: TotalScore 100 + 8000 = 8100, while totalScore
        // and totalmoney each gain 5000 (50 to 5050, 70 to 5070).
        Assert.Equal(8100, Int("TotalScore"));
        Assert.Equal("8000", lc.scoretext.text);
        Assert.Equal("8100", lc.Totalscoretext.text);
        Assert.Equal(5050, Int("totalScore"));
        Assert.Equal(5070, Int("totalmoney"));
        Assert.Equal(("5000", "5050", "5070"), (cs.scoreTxt.text, cs.totalScoreTxt.text, cs.moneyTxt.text));
        // The new TotalScore is sent as the best score, and at 12 exactly one achievement, the
        // first ID, is unlocked.
        Assert.Equal(8100, Prime31.PlayGameServices.bestScores[GSConfig.LeaderBoardID]);
        Assert.Equal(new[] { GSConfig.AchievementIDs[0] }, Prime31.PlayGameServices.achievements);
    }

    [Theory]
    [InlineData(10, 3000)]
    [InlineData(11, 8000)]
    [InlineData(30, 10000)]
    [InlineData(45, 15000)]
    [InlineData(46, 0)]
    public void TheAwardFollowsTheBandOfUnlockTheme1(int unlocked, int award)
    {
        // The bands run 10 to 3000, 11 to 8000, 30 to 10000, 45 to 15000, and 46 gives nothing.
        Run("LevelComplete", ("UnlockTheme1", unlocked));
        Assert.Equal(award, Int("TotalScore"));
    }

    [Fact]
    public void AchievementsComeForEachTenLevelsCleared()
    {
        // 41 unlocks four achievements and exactly 10 unlocks none.
        Run("LevelComplete", ("UnlockTheme1", 41));
        Assert.Equal(4, Prime31.PlayGameServices.achievements.Count);
        Run("LevelComplete", ("UnlockTheme1", 10));
        Assert.Empty(Prime31.PlayGameServices.achievements);
    }

    [Fact]
    public void TheStoreOfferShowsOnEveryThirdCountedCompletion()
    {
        // The first load counts 1 and the reload 2 with no offer; the third load shows the offer
        // with its price read from the product id pref, and the count resets to 0.
        Run("LevelComplete", ("UnlockTheme1", 12), ("com.daldalor.bottleshoot.600kcoins", "$9.99"));
        Application.LoadLevel("LevelComplete");
        Player.Wait(0.1f);
        Assert.False(Obj("StoreOffer").activeSelf);
        Application.LoadLevel("LevelComplete");
        Player.Wait(0.3f);
        var lc = Get<levelComplete>();
        Assert.True(lc.StoreOffer.activeSelf);
        Assert.True(lc.OfferImage.activeSelf);
        Assert.Equal("$9.99", lc.BuyPrices[0].text);
        Assert.Equal("BUY", lc.BuyPrices[1].text);
        // Buy3 is logged as a purchase of the offer3 product.
        Player.Click("levelComplete", "StoreOfferFunction", "Buy3");
        Assert.True(Logged("purchaseProduct com.daldalor.bottleshoot.offer3"));
        // While the offer is open, next does not leave the scene; Escape closes the offer instead.
        Player.Tap("nextbtn");
        Player.Wait(0.6f);
        Assert.Equal("LevelComplete", Scene);
        Player.Key(KeyCode.Escape);
        Assert.False(lc.StoreOffer.activeSelf);
        Assert.Equal(0, levelComplete.LevelCompleteCount);

        // At UnlockTheme1 5 a completion is not counted.
        Run("LevelComplete", ("UnlockTheme1", 5));
        Assert.Equal(0, levelComplete.LevelCompleteCount);
    }

    [Fact]
    public void NextHomeMoreGamesAndShare()
    {
        Run("LevelComplete");
        // MoreGames opens a market search, and the share button opens the Facebook sharer with the
        // game's package id.
        Player.Tap("MoreGames");
        Assert.Equal("market://search?q=pub:daldaLor Entertainment", Engine.LastURL);
        Player.Click("levelComplete", "FaceBookShare");
        Assert.StartsWith("https://www.facebook.com/sharer/sharer.php?u=", Engine.LastURL);
        Assert.EndsWith("id=com.daldalor.bottleshooterexpert", Engine.LastURL);
        Player.Tap("HOMEbtn");
        Player.Wait(0.6f);
        Assert.Equal("MainMenu", Scene);
        Run("LevelComplete");
        Player.Tap("nextbtn");
        Player.Wait(0.6f);
        Assert.Equal("GunSelection", Scene);
    }
}

public class LevelFailedTests
{
    [Fact]
    public void ThisRunsScoreAndTheTotalsShow()
    {
        // The action sets this run's score before the scene loads, so the fail screen shows 40.
        Run("LevelFailedd", () => GameManager.score = 40, ("TotalScore", 900), ("totalScore", 300));
        Assert.Equal("40", Get<levelfail>().scoretext.text);
        Assert.Equal("900", Get<levelfail>().Totalscoretext.text);
        Assert.Equal("300", Get<LevelFailedCs>().totalScoreTxt.text);
    }

    [Fact]
    public void TheOfferShowsOnEveryThirdCountedFailureAndACompletionRestartsTheOtherCount()
    {
        // Arriving at a failure resets the completion count from 2 to 0; the third failure shows
        // the offer and resets its own count, and a later completion counts 1.
        Run("LevelFailedd", () => levelComplete.LevelCompleteCount = 2, ("UnlockTheme1", 20));
        Assert.Equal(0, levelComplete.LevelCompleteCount);
        Application.LoadLevel("LevelFailedd");
        Player.Wait(0.1f);
        Assert.False(Obj("StoreOffer").activeSelf);
        Application.LoadLevel("LevelFailedd");
        Player.Wait(0.1f);
        Assert.True(Obj("StoreOffer").activeSelf);
        Assert.Equal(0, levelfail.LevelFailCount);
        Application.LoadLevel("LevelComplete");
        Player.Wait(0.1f);
        Assert.Equal(1, levelComplete.LevelCompleteCount);
        Assert.Equal(0, levelfail.LevelFailCount);
    }

    [Fact]
    public void RetryReplaysTheLevelHomeAndEscapeLeave()
    {
        // Retry loads "Level" plus levelnum 7, Home leaves at once, and Escape reaches
        // LevelSelection1 after 0.6 seconds.
        Run("LevelFailedd", () => SelectLevel.levelnum = 7, ("SelectedGunNumber", 1));
        Player.Tap("Retry");
        Player.Wait(0.6f);
        Assert.Equal("Level7", Scene);
        Run("LevelFailedd");
        Player.Tap("home");
        Assert.Equal("MainMenu", Scene);
        Run("LevelFailedd");
        Player.Key(KeyCode.Escape);
        Player.Wait(0.6f);
        Assert.Equal("LevelSelection1", Scene);
    }
}

public class FreeGiftTests
{
    [Fact]
    public void TheCountdownGoesOnAcrossScenesAndAtZeroOnLevelCompleteTheGiftIsClaimed()
    {
        Run("MainMenu", ("totalmoney", 100));
        // The component fetched here keeps running after LevelComplete loads, so its text keeps
        // counting down.
        var timer = Get<FreeGiftTimer>();
        Player.Wait(1);
        Assert.Equal("9:59", timer.TimerGui.text);
        Application.LoadLevel("LevelComplete");
        Player.Wait(1);
        Assert.Equal("9:58", timer.TimerGui.text);
        (timer.Minutes, timer.Seconds) = (0, 2);
        Player.Wait(1);
        Assert.Equal("0:01", timer.TimerGui.text);
        Player.Wait(1);
        Assert.True(FreeGiftTimer.FreeGiftWon);
        Player.Wait(0.6f);
        var cs = Get<LevelCompleteCs>();
        // The popup and its dark background show 0.6 seconds later, and the popup slides to y 0
        // within a second.
        Assert.True(cs.freeGiftPopup.activeSelf);
        Assert.True(cs.blackBg.activeSelf);
        Player.Wait(1);
        Assert.Equal(0, cs.freeGiftPopup.transform.localPosition.y, 3);
        int money = Int("totalmoney");
        Player.Tap("claimBtn");
        Player.Tap("claimBtn");
        // After two taps the money gained is a multiple of 5 between 250 and 495, and the label
        // shows the new total.
        Assert.InRange(Int("totalmoney") - money, 250, 495);
        Assert.Equal(0, (Int("totalmoney") - money) % 5);
        Assert.Equal(Int("totalmoney").ToString(), cs.moneyTxt.text);
        Assert.False(FreeGiftTimer.FreeGiftWon);
        Assert.False(cs.blackBg.activeSelf);
        Player.Wait(1);
        // The popup slides back to y 1.5, after which a tap throws ArgumentException and pays
        // nothing.
        Assert.Equal(1.5f, cs.freeGiftPopup.transform.localPosition.y, 3);
        money = Int("totalmoney");
        Assert.Throws<System.ArgumentException>(() => Player.Tap("claimBtn"));
        Assert.Equal(money, Int("totalmoney"));
    }

    [Fact]
    public void AGiftWonElsewhereOpensOnArrivalAtLevelComplete()
    {
        Run("MainMenu");
        // A gift won before arriving opens the popup within 0.7 seconds of LevelComplete loading.
        FreeGiftTimer.FreeGiftWon = true;
        Application.LoadLevel("LevelComplete");
        Player.Wait(0.7f);
        Assert.True(Get<LevelCompleteCs>().freeGiftPopup.activeSelf);
    }
}
