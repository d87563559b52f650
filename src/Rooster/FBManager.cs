/*
 * At Start, initializes up to three services chosen by inspector flags: RenbeDorMain; OneSignal,
 * with HandleNotification as its callback; and AppsFlyer, with the package name and IMEI and
 * Android ID collection turned off. InviteFriend and PostFeed pass straight through to
 * RenbeDor.RenbeDorFB.Instance.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Rooster
{
		public class FBManager : SingletonGame<FBManager>
		{
				public bool InitFacebook;

				public bool InitGCM;
				public bool InitAdFlyer;

				public string googleProject;
				public string oneSignalId;

				[Header ("AdFlyer Settings")]

				public string adFlyerKey;

				// Use this for initialization
				void Start ()
				{
						if (InitFacebook) {
								RenbeDorMain.Instance.Init ();
						}

						if (InitGCM) {
								OneSignal.Init (oneSignalId, googleProject, HandleNotification);

						}

						if (InitAdFlyer) {
								AppsFlyer.setAppsFlyerKey (adFlyerKey);
								AppsFlyer.setAppID (Constants.PACKAGE_NAME);
								AppsFlyer.setCollectIMEI (false);
								AppsFlyer.setCollectAndroidID (false);
								AppsFlyer.trackAppLaunch ();
					
						}
				}

				public void InviteFriend ()
				{
						RenbeDor.RenbeDorFB.Instance.InviteFB ();
				}

				public void PostFeed (string message, string name, string description, string link, string picture)
				{
						RenbeDor.RenbeDorFB.Instance.PostFeed (message, name, description, link, picture);
				}


				/// <summary>
				/// On each notification, calls GameSharedPref.SetCoin with 100. When a PopupConfirm
				/// instance exists, it also shows a popup whose message includes 100, with a
				/// confirm callback that does nothing.
				/// </summary>
				private static void HandleNotification (string message, Dictionary<string, object> additionalData, bool isActive)
				{
						GameSharedPref.SetCoin (100);
						if (PopupConfirm.Instance != null) {
							
								PopupConfirm.Instance.Show (EncryptManager.decode ("MQoaTxgRHQ=="), EncryptManager.decode ("OgAYDhgQDQIFE0sF") + 100.ToString () + EncryptManager.decode ("AAAEQBk="), () => {
								return;
								});
						}
				}


		}
}
