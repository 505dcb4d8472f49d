/*
 * Sets up Google Play billing through the GoogleIAB plugin, subscribes to its events, and five
 * seconds later queries the store for every SKU in allSkus. A successful inventory query saves
 * each SKU's price in PlayerPrefs under its product id and sends each owned purchase to be
 * consumed. On a purchase or consume success, the product is matched against fixed positions in
 * allSkus and its reward is saved in PlayerPrefs: the no-ads flag, all levels, all guns, or a coin
 * amount. Products outside the first eight positions are passed to consumeProduct and get no
 * reward here.
 */
using System.Collections.Generic;
using UnityEngine;

public class InAppPurchaseManager : MonoBehaviour
{
    public static string pricesArrayKey = "pricesArrayKey";
    /// <summary>
    /// Order matters: the purchase handlers match products by index 0 to 7, so inserting or
    /// reordering entries changes which reward a product grants.
    /// </summary>
    public static string[] allSkus = new string[]
    {
    "com.daldalor.bottleshoot.noads",
    "com.daldalor.bottleshoot.unlockalllevels",
    "com.daldalor.bottleshoot.unlockallguns",
    "com.daldalor.bottleshoot.20kcoins",
    "com.daldalor.bottleshoot.50kcoins",
    "com.daldalor.bottleshoot.100kcoins",
    "com.daldalor.bottleshoot.300kcoins",
    "com.daldalor.bottleshoot.600kcoins",
    "com.daldalor.bottleshoot.offer3",
    "com.daldalor.bottleshoot.offer4",
    "com.daldalor.bottleshoot.offer5",
    "com.daldalor.bottleshoot.offer6",
    "com.daldalor.bottleshoot.pack1",
    "com.daldalor.bottleshoot.pack2",
    "com.daldalor.bottleshoot.pack3",
    "com.daldalor.bottleshoot.pack4",
    "com.daldalor.bottleshoot.pack5",
    "com.daldalor.bottleshoot.unlockallguns"
    };

    private void Start()
    {
        string[] storePricesArrayKey = new string[] { "1", "2", "3" };

        // A fixed three-entry array is saved under the pricesArrayKey name through PlayerPrefsX on
        // every Start, before any store data arrives.
        PlayerPrefsX.SetStringArray("pricesArrayKey", storePricesArrayKey);
        // if using licensing, set your public key from the developer portal here

        string base64EncodedPublicKey = "your public key from the Android developer portal here";
        // This second value is the one passed to GoogleIAB.init; the first one is overwritten.
        base64EncodedPublicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
        GoogleIAB.init(base64EncodedPublicKey);
        // events
        GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
        // These are static events that keep every handler added, so each Start attaches another
        // full set of handlers.
        GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
        GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
        GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;


        // Invoke uses scaled time, so the inventory query is delayed for as long as Time.timeScale
        // stays 0.
        Invoke("initQueryInventory", 5);
    }

    public static List<string> prices = new List<string>();
    /// <summary>
    /// Holds the SKU list from the last successful inventory query; it is null until one arrives.
    /// </summary>
    public static List<GoogleSkuInfo> storeProducts;

    void initQueryInventory()
    {
        GoogleIAB.queryInventory(allSkus);

    }
    private void billingSupportedEvent()
    {
        Debug.Log("Renlatia billingSupportedEvent");
    }

    private void billingNotSupportedEvent(string error)
    {
        Debug.Log("Renlatia billingNotSupportedEvent: " + error);
    }

    private void purchaseSucceededEvent(GooglePurchase purchase)
    {

        Debug.Log("Renlatia purchased Item=" + purchase.productId);
        // The first eight positions in allSkus grant their reward here without consuming the
        // product; any other product goes to consumeProduct.
        if (purchase.productId == allSkus[0])
        {
            
                // The no-ads state is saved as the string "true" under the key named by
                // gameConfigs.NoAdsDone.
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
           
        }
        else if (purchase.productId == allSkus[1])
        {

            // Sets unlocked levels to 20 outright and refreshes the level selection screen; if
            // LevelSelectionCs._instance is null, this line throws.
            PlayerPrefs.SetInt("unlockedLevels", 20);
            LevelSelectionCs._instance.CurrentLevelsIndex();
        }
        else if (purchase.productId == allSkus[2])
        {
            // Nine gun flags, gununlocked1 to gununlocked9, are saved as "true", then the gun
            // selection screen is refreshed through its instance.
            PlayerPrefs.SetString("gununlocked1", "true");
            PlayerPrefs.SetString("gununlocked2", "true");
            PlayerPrefs.SetString("gununlocked3", "true");

            PlayerPrefs.SetString("gununlocked4", "true");
            PlayerPrefs.SetString("gununlocked5", "true");
            PlayerPrefs.SetString("gununlocked6", "true");

            PlayerPrefs.SetString("gununlocked7", "true");
            PlayerPrefs.SetString("gununlocked8", "true");
            PlayerPrefs.SetString("gununlocked9", "true");
            GunSelectionCs._instance.CheckGunIndx();
        }

        else if (purchase.productId == allSkus[3])
        {

            // Coin packs add to the saved totalmoney; a balance of 1000 becomes 21000 here.
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 20000);
        }
        else if (purchase.productId == allSkus[4])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 50000);
        }

        else if (purchase.productId == allSkus[5])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 100000);
        }
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 300000);
        }
        else if (purchase.productId == allSkus[7])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 600000);
        }


        else
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }


    }

    private void purchaseFailedEvent(string error, int response)
    {
        // possible responses
        // BILLING_RESPONSE_RESULT_USER_CANCELED
        Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
        // A failed purchase starts a new inventory query, so items that are already owned get
        // found and consumed.
        GoogleIAB.queryInventory(allSkus);

    }

    private void queryInventoryFailedEvent(string error)
    {
    }

    private void queryInventorySucceededEvent(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
    {
        // Kept for other scripts before the purchases below are consumed.
        storeProducts = skus;
        foreach (GooglePurchase pur in purchases)
        {
            Debug.Log("Renlatia found owned Item Warning..###" + pur.productId);

            // Each owned item is consumed, and its reward is granted when
            // consumePurchaseSucceededEvent fires for it.
            GoogleIAB.consumeProduct(pur.productId);
        }

        foreach (GoogleSkuInfo a in skus)
        {
            // Each price string is saved with the product id itself as the PlayerPrefs key.
            PlayerPrefs.SetString(a.productId, a.price);
            Debug.Log("-- Found items prices " + PlayerPrefs.GetString(a.productId) + " " + a.productId);
        }
    }

    private void consumePurchaseSucceededEvent(GooglePurchase purchase)
    {




        // Uses the same index-to-reward mapping as purchaseSucceededEvent, so the two must be
        // changed together.
        if (purchase.productId == allSkus[0])
        {
          
                PlayerPrefs.SetString(gameConfigs.NoAdsDone, "true");
          
          

        }
        else if (purchase.productId == allSkus[1])
        {

            PlayerPrefs.SetInt("unlockedLevels", 20);
            LevelSelectionCs._instance.CurrentLevelsIndex();
        }

        else if (purchase.productId == allSkus[2])
        {
            PlayerPrefs.SetString("gununlocked1", "true");
            PlayerPrefs.SetString("gununlocked2", "true");
            PlayerPrefs.SetString("gununlocked3", "true");

            PlayerPrefs.SetString("gununlocked4", "true");
            PlayerPrefs.SetString("gununlocked5", "true");
            PlayerPrefs.SetString("gununlocked6", "true");

            PlayerPrefs.SetString("gununlocked7", "true");
            PlayerPrefs.SetString("gununlocked8", "true");
            PlayerPrefs.SetString("gununlocked9", "true");
            GunSelectionCs._instance.CheckGunIndx();
        }
        else if (purchase.productId == allSkus[3])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 20000);
        }
        else if (purchase.productId == allSkus[4])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 50000);
        }

        else if (purchase.productId == allSkus[5])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 100000);
        }
        else if (purchase.productId == allSkus[6])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 300000);
        }
        else if (purchase.productId == allSkus[7])
        {
            PlayerPrefs.SetInt("totalmoney", PlayerPrefs.GetInt("totalmoney") + 600000);
        }



        else
        {
            GoogleIAB.consumeProduct(purchase.productId);
        }

        if (Application.loadedLevelName == "InGame")
        {

        }

        else if (Application.loadedLevelName == "LevelSelection")
        {
        }
    }

    private void consumePurchaseFailedEvent(string error)
    {
        Debug.Log("consumePurchaseFailedEvent: " + error);
    }
}
