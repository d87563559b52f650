// Stand-in for OpenIAB in-app billing (not available here): logs each call and answers every purchase unpaid, unless a test arms the next one.
using System.Collections.Generic;
using UnityEngine;

namespace OnePF
{
    public static class OpenIAB
    {
        static bool paidNext;

        public static void mapSku(string sku, string storeName, string storeSku)
        {
            Debug.Log("[OpenIAB] mapSku " + sku + " -> " + storeName + "/" + storeSku);
        }

        public static void init(Options options)
        {
            Debug.Log("[OpenIAB] init");
            // This stub reports billing as supported at once, inside this call, while OpenIAB
            // raises its events later, from the store's answer.
            OpenIABEventManager.RaiseBillingSupported();
        }

        public static void queryInventory(string[] skus)
        {
            Debug.Log("[OpenIAB] queryInventory " + string.Join(",", skus));
            // In this stub the inventory is always empty, whatever skus are asked for.
            OpenIABEventManager.RaiseQueryInventorySucceeded(new Inventory());
        }

        public static void purchaseProduct(string sku, string developerPayload)
        {
            Debug.Log("[OpenIAB] purchaseProduct " + sku);
            if (paidNext)
            {
                paidNext = false;
                OpenIABEventManager.RaisePurchaseSucceeded(Purchase.CreateFromSku(sku));
            }
            else
            {
                OpenIABEventManager.RaisePurchaseFailed(1, "unpaid: billing stand-in");
            }
        }

        public static void consumeProduct(Purchase purchase)
        {
            Debug.Log("[OpenIAB] consumeProduct " + purchase);
            OpenIABEventManager.RaiseConsumePurchaseSucceeded(purchase);
        }

        // Tests only: the next purchase succeeds.
        internal static void SucceedNextPurchase()
        {
            paidNext = true;
        }
    }

    public static class OpenIAB_Android
    {
        public const string STORE_GOOGLE = "com.google.play";
    }

    public class Options
    {
        public OptionsVerifyMode verifyMode;
        public string[] prefferedStoreNames;
        public string[] availableStoreNames;
        public Dictionary<string, string> storeKeys;
        public SearchStrategy storeSearchStrategy;
    }

    public enum OptionsVerifyMode { VERIFY_EVERYTHING, VERIFY_SKIP, VERIFY_ONLY_KNOWN }

    public enum SearchStrategy { INSTALLER, BEST_FIT, INSTALLER_THEN_BEST_FIT }

    public class Purchase
    {
        public string Sku;

        public static Purchase CreateFromSku(string sku)
        {
            return new Purchase { Sku = sku };
        }

        public override string ToString()
        {
            return "Purchase " + Sku;
        }
    }

    public class Inventory
    {
    }
}
