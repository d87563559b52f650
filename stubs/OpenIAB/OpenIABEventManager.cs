// Stand-in for OpenIAB's event component (not available here): the billing events InAppManager subscribes, raised only by the OpenIAB stand-in.
using System;
using OnePF;
using UnityEngine;

public class OpenIABEventManager : MonoBehaviour
{
    public static event Action billingSupportedEvent;
    /// <summary>
    /// This stub never raises billingNotSupportedEvent, queryInventoryFailedEvent or
    /// consumePurchaseFailedEvent, since it has no raise method for them.
    /// </summary>
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<Inventory> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<Purchase> purchaseSucceededEvent;
    public static event Action<int, string> purchaseFailedEvent;
    public static event Action<Purchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported() { billingSupportedEvent?.Invoke(); }
    internal static void RaiseQueryInventorySucceeded(Inventory inventory) { queryInventorySucceededEvent?.Invoke(inventory); }
    internal static void RaisePurchaseSucceeded(Purchase purchase) { purchaseSucceededEvent?.Invoke(purchase); }
    internal static void RaisePurchaseFailed(int code, string message) { purchaseFailedEvent?.Invoke(code, message); }
    internal static void RaiseConsumePurchaseSucceeded(Purchase purchase) { consumePurchaseSucceededEvent?.Invoke(purchase); }
}
