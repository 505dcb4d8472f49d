// Purchases, push notifications and the ad manager.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Game;

public class PurchaseTests
{
    [Fact]
    public void BillingIsSetUpAndTheInventoryQueriedAfterFiveSeconds()
    {
        Run("MainMenu");
        // Billing starts as soon as the menu loads, and the saved price list is already written.
        Assert.True(Logged("GoogleIAB: init"));
        Assert.Equal("1\n2\n3", Str(InAppPurchaseManager.pricesArrayKey));
        // The inventory query waits between 4.5 and 5.1 seconds, then asks for all 18 skus.
        Player.Wait(4.5f);
        Assert.True(Logged("billingSupportedEvent"));
        Assert.False(Logged("queryInventory"));
        Player.Wait(0.6f);
        Assert.True(Logged("queryInventory 18 skus"));
    }

    [Fact]
    public void ThePricesTheInventoryReturnsAreSavedAndOwnedItemsConsumed()
    {
        Run("MainMenu");
        // The raised inventory reports sku 3 as owned and a price for sku 0; the price is saved
        // under the sku's own key and the owned item is consumed.
        Raise("queryInventorySucceededEvent",
            new List<GooglePurchase> { new GooglePurchase { productId = InAppPurchaseManager.allSkus[3] } },
            new List<GoogleSkuInfo> { new GoogleSkuInfo { productId = InAppPurchaseManager.allSkus[0], price = "$1.99" } });
        Assert.Equal("$1.99", Str(InAppPurchaseManager.allSkus[0]));
        Assert.True(Logged("consumeProduct com.daldalor.bottleshoot.20kcoins"));
        Application.LoadLevel("Store");
        Player.Wait(0.1f);
        // The Store reads the saved price back for its first button.
        Assert.Equal("$1.99", Get<StoreScript>().BuyPrices[0].text);
    }

    [Fact]
    public void AFailedPurchaseQueriesTheInventoryAgain()
    {
        Run("MainMenu");
        // The removeads purchase is cancelled, which triggers a fresh inventory query and leaves
        // NoAdsDone unset.
        Player.Tap("removeads");
        Assert.True(Logged("purchaseFailedEvent: User cancelled, response: 1"));
        Assert.True(Logged("queryInventory"));
        Assert.Null(PlayerPrefs.GetString(gameConfigs.NoAdsDone, null));
    }

    [Theory]
    [InlineData("purchaseSucceededEvent")]
    [InlineData("consumePurchaseSucceededEvent")]
    public void APaidPurchaseGrantsItsProduct(string paidEvent)
    {
        // Both events grant the same rewards: sku 0 removes ads, sku 1 unlocks 20 levels, sku 2
        // unlocks guns 1 to 9, and sku 9 is only consumed.
        Run("LevelSelection", ("totalmoney", 5));
        var skus = InAppPurchaseManager.allSkus;
        Raise(paidEvent, new GooglePurchase { productId = skus[0] });
        Assert.Equal("true", Str(gameConfigs.NoAdsDone));
        Raise(paidEvent, new GooglePurchase { productId = skus[1] });
        Assert.Equal(20, Int("unlockedLevels"));
        Assert.Equal(20, LevelSelectionCs.selectedLevel);
        Raise(paidEvent, new GooglePurchase { productId = skus[2] });
        for (int gun = 1; gun <= 9; gun++) Assert.Equal("true", Str("gununlocked" + gun));
        Raise(paidEvent, new GooglePurchase { productId = skus[3] });
        Raise(paidEvent, new GooglePurchase { productId = skus[7] });
        // Sku 3 and sku 7 together add 620000 to the starting 5.
        Assert.Equal(620005, Int("totalmoney"));
        Raise(paidEvent, new GooglePurchase { productId = skus[9] });
        Assert.True(Logged("consumeProduct " + skus[9]));
    }
}

public class PushTests
{
    /// <summary>
    /// Each push carries a single key and value, and is treated as not opened while the app is
    /// active unless isActive says otherwise.
    /// </summary>
    static void Push(string key, object value, bool isActive = false) =>
        OneSignal.handler("message", new Dictionary<string, object> { { key, value } }, isActive);

    [Fact]
    public void TheGameRegistersWithOneSignalAndSendsItsTesterTag()
    {
        Run("MainMenu");
        Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.appId);
        Assert.False(OneSignal.vibrate);
        Assert.False(OneSignal.inAppAlerts);
        Assert.Equal("0", OneSignal.tags["testertimuz"]);
    }

    [Fact]
    public void ACoinsPushAddsCoinsAndATrainPushSetsItsFlag()
    {
        Run("MainMenu", ("totalmoney", 100));
        // The coin string is parsed and added, 100 + 150 = 250, with a toast.
        Push("coins", "150");
        Assert.Equal(250, Int("totalmoney"));
        Assert.True(Logged("Toast: 150 Coins added successfully.."));
        Push("train", 3);
        Assert.Equal("1001000000", Str(GlobalVariables.sTrainsUnlockedString));
    }

    [Fact]
    public void ValuesThatAreNotWholeNumbersAndOpenedWhileActiveChangeNothing()
    {
        Run("MainMenu", ("totalmoney", 100));
        // Decimals, null, non-numbers, a train value of 10, a push opened while active and a null
        // payload all leave money and trains untouched.
        Push("coins", "1.5");
        Push("coins", null);
        Push("train", "x");
        Push("train", 10);
        Push("coins", "50", isActive: true);
        OneSignal.handler("message", null, false);
        Assert.Equal(100, Int("totalmoney"));
        Assert.False(PlayerPrefs.HasKey(GlobalVariables.sTrainsUnlockedString));
    }
}

public class AdTests
{
    [Fact]
    public void EachPageShowsItsAdsFromTheFirstMenuUntilNoAdsIsBought()
    {
        Run("MainMenu");
        // Each page logs its own ad steps, the result pages two within 2.1 seconds, and once
        // NoAdsDone is "true" no interstitial is logged.
        Assert.True(Logged("ad for MENU_page step 1"));
        Application.LoadLevel("LevelComplete");
        Player.Wait(2.1f);
        Assert.True(Logged("ad for LEVELCOMPLETE_page step 1"));
        Assert.True(Logged("ad for LEVELCOMPLETE_page step 2"));
        Application.LoadLevel("LevelFailedd");
        Player.Wait(2.1f);
        Assert.True(Logged("ad for LEVELFAIL_page step 1"));
        Assert.True(Logged("ad for LEVELFAIL_page step 2"));
        PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
        Engine.Log.Clear();
        Application.LoadLevel("LevelComplete");
        Player.Wait(2.1f);
        Assert.False(Logged("interstitial"));
    }
}
