// Stand-in for Prime31's Google Play billing plugin: a billing service that always answers unpaid.
// Billing is supported, the inventory holds no purchases and no SKU details, every purchase fails as
// cancelled by the user (response 1) and every consume fails. Its answers arrive at the next frame,
// as the service's callbacks would. Nothing in it makes a purchase succeed. Not Prime31's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase { public string productId; }
public class GoogleSkuInfo { public string productId; public string price; }

public static class GoogleIAB
{
    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB: init");
        Engine.Later(GoogleIABManager.BillingSupported);
    }
    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB: queryInventory " + skus.Length + " skus");
        Engine.Later(GoogleIABManager.InventoryQueried);
    }
    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB: purchaseProduct " + sku);
        Engine.Later(GoogleIABManager.PurchaseCancelled);
    }
    public static void consumeProduct(string sku)
    {
        Debug.Log("GoogleIAB: consumeProduct " + sku);
        Engine.Later(GoogleIABManager.ConsumeFailed);
    }
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void BillingSupported() => billingSupportedEvent?.Invoke();
    internal static void InventoryQueried() => queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    internal static void PurchaseCancelled() => purchaseFailedEvent?.Invoke("User cancelled", 1);
    internal static void ConsumeFailed() => consumePurchaseFailedEvent?.Invoke("Item not owned");

    internal static void Reset()
    {
        billingSupportedEvent = null; billingNotSupportedEvent = null; purchaseSucceededEvent = null; purchaseFailedEvent = null;
        queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; consumePurchaseSucceededEvent = null; consumePurchaseFailedEvent = null;
    }
}
