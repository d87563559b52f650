/*
 * Drives purchases through OpenIAB, restricted to Google Play. OnEnable and OnDisable subscribe
 * and unsubscribe the same eight billing events, so the handlers run only while the component is
 * enabled. Start maps each Android SKU to itself on the Google store and initializes OpenIAB with
 * full verification and the license key. PurchaseProduct stores one caller callback; the purchase
 * success and failure events later invoke it, and each successful purchase is consumed right away.
 */
using UnityEngine;
using System.Collections.Generic;
using OnePF;
using System;

namespace Rooster
{
		/// <summary>
		/// Result handed to a PurchaseProduct callback; success is true only from the
		/// purchase-succeeded event.
		/// </summary>
		public class PurchaseCallBack
		{
				public bool success;
		}

		public class InAppManager : Singleton<InAppManager>
		{

				private bool _isInitialized = false;

				/// <summary>
				/// Holds a single callback: a new non-null one replaces the previous one, and none
				/// is ever cleared, so later purchase events also reach it.
				/// </summary>
				private Action<PurchaseCallBack> inAppCallback;

				/// <summary>
				/// Google Play key, placed in options.storeKeys under the Google store name.
				/// </summary>
				public string lincenseKey;

				public List<string> skuListAndroid;
				public List<string> skuListIOS;
				public List<string> skuListWP;

				void OnEnable ()
				{
						//Billing supported/not supported
						OpenIABEventManager.billingSupportedEvent += billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent += billingNotSupportedEvent;
            
						//query inventory
						OpenIABEventManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

						//purchase
						OpenIABEventManager.purchaseSucceededEvent += purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent += purchaseFailedEvent;
            
						//consume
						OpenIABEventManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
				}

				void OnDisable ()
				{
						OpenIABEventManager.billingSupportedEvent -= billingSupportedEvent;
						OpenIABEventManager.billingNotSupportedEvent -= billingNotSupportedEvent;

						OpenIABEventManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
						OpenIABEventManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;

						//purchases
						OpenIABEventManager.purchaseSucceededEvent -= purchaseSucceededEvent;
						OpenIABEventManager.purchaseFailedEvent -= purchaseFailedEvent;

						//consume
						OpenIABEventManager.consumePurchaseSucceededEvent -= consumePurchaseSucceededEvent;
						OpenIABEventManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
				}



				// Use this for initialization
				void Start ()
				{
						foreach (string  sku in skuListAndroid) {
								OpenIAB.mapSku (sku, OpenIAB_Android.STORE_GOOGLE, sku);
						}

						// init OpenIAB     
						var options = new Options ();
						options.verifyMode = OptionsVerifyMode.VERIFY_EVERYTHING;

						//choose order of stores in OpenIAB selection dialog. Default value in no preffered stores list provided
						options.prefferedStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };
						//chose out of which stores you want to make purchases from. Default store is Google Play. 
						options.availableStoreNames = new [] { OpenIAB_Android.STORE_GOOGLE };

						//GooglePlay
						options.storeKeys = new Dictionary<string, string>() { { OpenIAB_Android.STORE_GOOGLE, lincenseKey } };


						// Prefers the store that installed the app, then the best match among
						// availableStoreNames.
						options.storeSearchStrategy = SearchStrategy.INSTALLER_THEN_BEST_FIT;
						OpenIAB.init (options);
				}



				public void QueryInventory (string[] skus)
				{
						OpenIAB.queryInventory (skus);
				}



				public void PurchaseProduct (string sku, Action<PurchaseCallBack> callback)
				{
						// A null callback leaves the earlier one in place, so its owner still
						// receives this purchase's result; the developer payload is always an
						// empty string.
						if (callback != null) {
								inAppCallback = callback;

						}

						OpenIAB.purchaseProduct (sku, string.Empty);   
				}

				public void ConsumeProduct (Purchase purchase)
				{
						OpenIAB.consumeProduct (purchase);
				}

				public void ConsumeProduct (string sku)
				{
						OpenIAB.consumeProduct (Purchase.CreateFromSku (sku));
				}




				void billingSupportedEvent ()
				{
						// This is the only place _isInitialized is set; the not-supported event
						// only logs.
						_isInitialized = true;
						Debug.Log (EncryptManager.decode("AQYBQgMbCTQZFV4OFgIACjEDFwsH"));   
            
				}


          
				void billingNotSupportedEvent (string error)
				{
						Debug.Log (EncryptManager.decode("AQYBQgMbCSkDEX0UFAYKHAAQFiAFSw0YW1M=") + error);
				}

            
				void queryInventorySucceededEvent (Inventory inventory)
				{
						Debug.Log (EncryptManager.decode("EhoIXBM8ABEJC1oOFg82GxcWFwAXSwcpFxYdHVkO") + inventory);
           
				}



				void queryInventoryFailedEvent (string error)
				{
						Debug.Log (EncryptManager.decode("EhoIXBM8ABEJC1oOFg8jDx0ZFwE2WAYCFUlT") + error);
				}




				void purchaseSucceededEvent (Purchase purchase)
				{
						Debug.Log (EncryptManager.decode("ExofTQIUHQI/EE0CARMBCxAwBAAdWllM") + purchase);
              

						// Notifies the caller before consuming, so every successful purchase is
						// treated as consumable and can be bought again once consumption succeeds.
						if (inAppCallback != null) {
								PurchaseCallBack callback = new PurchaseCallBack ();
								callback.success = true;
								inAppCallback (callback);
						}
						ConsumeProduct (purchase);
				}



				void purchaseFailedEvent (int errorCode, string errorMessage)
				{
						Debug.Log (EncryptManager.decode("ExofTQIUHQIqBEcNARIgGBEbBl9T") + errorMessage);


						// errorCode is not passed on; the caller learns only success = false.
						if (inAppCallback != null) {
								PurchaseCallBack callback = new PurchaseCallBack ();
								callback.success = false;
								inAppCallback (callback);
						}
				}

				void consumePurchaseSucceededEvent (Purchase purchase)
				{
						// Consumption results are only logged; the caller's callback is not
						// invoked for them.
						Debug.Log (EncryptManager.decode("AAADXR8YCzcZF00JBQUAPQEWEQAWSgYIJAUWBxcUVw==") + purchase);
             
				}

				void consumePurchaseFailedEvent (string error)
				{
						Debug.Log (EncryptManager.decode("AAADXR8YCzcZF00JBQUAKBUcHgAXaxUJDwdJSQ==") + error);
				}
		}
}
