/*
 * Wraps the Google Mobile Ads banner, interstitial and rewarded video objects in a singleton that
 * persists across scenes. Start maps the inspector's AdBannerSize to an AdSize and requests a
 * banner when admobConfig.bannerShow is set. When admobConfig.showType is 1, it also requests an
 * interstitial that shows itself as soon as it loads, plus a rewarded video. Each request builds
 * its ad object from the inspector IDs, hooks the handler methods below to its events and loads it
 * with the shared createAdRequest. The Show and Check methods read the stored ad fields, and the
 * interstitial and video handlers log each event and report it to GoogleAnalyticManager.
 */
using UnityEngine;
using GoogleMobileAds.Api;

namespace Rooster
{
		public class AdmobManager : Singleton<AdmobManager>
		{
			/// <summary>
			/// Ad unit IDs set in the inspector, passed unchanged to the BannerView, the
			/// InterstitialAd and the rewarded video load call.
			/// </summary>
			public string BANNER_ID;
			public string INTERSTITIAL_ID;
			public string VIDEO_ID;
			[Space(5)]
			public bool hideBannerLoaded;
			public AdmobConfig admobConfig;
			public AdPosition admobPosition;

			/// <summary>
			/// Inspector choice that Start turns into adSize; RequestBanner reads adSize, so a
			/// banner requested before Start runs uses whatever adSize holds at that point.
			/// </summary>
			public AdBannerSize adSizeType;

			/// <summary>
			/// Live ad objects; each Request method replaces its field with a new object. A field
			/// stays null when its request was never made, or when RequestInterstitial or
			/// RequestVideo returned early because ads are removed.
			/// </summary>
			BannerView bannerView;
			InterstitialAd interstitial;
			RewardBasedVideoAd videoAds;


			AdSize adSize;
			int numberView = 0; 
       
			public override void Awake ()
			{
				base.Awake ();
				// Keeps this object, with the ad objects and handlers it owns, alive across scene
				// loads.
				DontDestroyOnLoad (gameObject);
			}

			// Use this for initialization
			void Start ()
			{
				switch (adSizeType) {
				case AdBannerSize.Banner:
					adSize = AdSize.Banner;
					break;
				case AdBannerSize.MediumRectangle:
					adSize = AdSize.MediumRectangle;
					break;
				case AdBannerSize.IABBanner:
					adSize = AdSize.IABBanner;
					break;
				case AdBannerSize.Leaderboard:
					adSize = AdSize.Leaderboard;
					break;
				case AdBannerSize.SmartBanner:
                    adSize = AdSize.SmartBanner;
					break;
				// Any other enum value leaves adSize unchanged.
				default:

					break;
				}

				if (admobConfig.bannerShow) {
					RequestBanner ();
				}

				// With any other showType, Start requests neither ad, so CheckInter and CheckVideo
				// stay false until RequestInterstitial or RequestVideo is called.
				if (admobConfig.showType == 1) {

					RequestInterstitial ();
					// The interstitial loads in the background, so it is shown once it has loaded.
					if (interstitial != null)
						interstitial.OnAdLoaded += (sender, args) => ShowInterstitial ();
					RequestVideo ();

				}

			}

			public void ShowBanner ()
			{
				// Returns when the config turns banners off or GameSharedPref reports ads removed;
				// otherwise creates and loads a banner on first use, then shows it.
				if (!admobConfig.bannerShow || GameSharedPref.IsRemoveAds ())
					return;
				if (bannerView == null)
					RequestBanner ();
				bannerView.Show ();
			}

			public void HideBanner ()
			{
				if (bannerView != null)
					bannerView.Hide ();
			}

			public void ShowInterstitial ()
			{

				// Both gates must pass before InterShow runs; ShowInterstitialDirect skips them.
				if (!admobConfig.interShow || GameSharedPref.IsRemoveAds ())
					return;
				InterShow ();

			}

			public void ShowVideo ()
			{
				if (videoAds != null && videoAds.IsLoaded ()) {
					videoAds.Show ();
				}
			}

			/// <summary>
			/// True only when a video object exists and reports loaded; ShowVideo does nothing in
			/// every other case.
			/// </summary>
			public bool CheckVideo(){
				if (videoAds == null)
					return false;
				if (videoAds.IsLoaded ()) {
					return true;
				}
				return false;
			}

			public bool CheckInter(){
				if (interstitial != null && interstitial.IsLoaded ()) {
					return true;
				}
				return false;
			}

			/// <summary>
			/// Unlike ShowInterstitial, ignores admobConfig.interShow and the removed-ads flag and
			/// needs only a loaded interstitial, logging a message otherwise.
			/// </summary>
			public void ShowInterstitialDirect ()
			{

				if (interstitial != null && interstitial.IsLoaded ()) {
					interstitial.Show ();
				} else {
					print (EncryptManager.decode ("KgEZSxgGGg4YDE8NRB8WThoaBkUBSwIIGFMKDBcA"));
				}
			}

			void InterShow ()
			{

				// A null interstitial, one never requested or skipped because ads are removed,
				// returns silently.
				if (interstitial == null)
					return;
			
				if (interstitial.IsLoaded ()) {
					interstitial.Show ();

					if (admobConfig.showType == 1) {
						// With showType 1, schedules through MonoBehaviour.Invoke a method of this
						// component, named by the EncryptManager.decode result, to run 10 seconds
						// after the show.
						Invoke (EncryptManager.decode ("MQocWw8GGi4CEUsTFwIMGh0UHg=="), 10f);
					}


				} else {
					print (EncryptManager.decode ("KgEZSxgGGg4YDE8NRB8WThoaBkUBSwIIGFMKDBcA"));
				}
			}

         
			/// <summary>
			/// Replaces bannerView with a new BannerView at adSize and admobPosition on every call,
			/// hooks the banner handlers and starts loading; this method does not check the
			/// removed-ads flag itself.
			/// </summary>
			public void RequestBanner ()
			{
				//banner

				bannerView = new BannerView (BANNER_ID, adSize, admobPosition);
				bannerView.OnAdLoaded += HandleAdLoaded;
				bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
				bannerView.OnAdOpening += HandleAdOpened;
				bannerView.OnAdClosed += HandleAdClosed;
				bannerView.LoadAd (createAdRequest ());
			}


         
			public void RequestInterstitial ()
			{
				// When ads are removed, returns before creating anything and leaves interstitial
				// as it was; otherwise a new InterstitialAd replaces the field, gets the four
				// interstitial handlers and begins loading.
				if (GameSharedPref.IsRemoveAds ())
					return;
				interstitial = new InterstitialAd (INTERSTITIAL_ID);
				interstitial.OnAdLoaded += HandleInterstitialLoaded;

				interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
				interstitial.OnAdOpening += HandleInterstitialOpened;
				interstitial.OnAdClosed += HandleInterstitialClosed;
				interstitial.LoadAd (createAdRequest ());

			}

			public void RequestVideo ()
			{
				if (GameSharedPref.IsRemoveAds ())
					return;
				// Same pattern as the interstitial request, except that LoadAd is called before
				// the four video handlers are attached.
				videoAds = new RewardBasedVideoAd ();
				videoAds.LoadAd (createAdRequest (), VIDEO_ID);


				videoAds.OnAdClosed += HandleVideoClosed;
				videoAds.OnAdFailedToLoad += HandleVideoFailedToLoad;
				videoAds.OnAdLoaded += HandleVideoLoaded;
				videoAds.OnAdOpening += HandleVideoOpened;


			}

			private AdRequest createAdRequest ()
			{
				// One request shape serves all three ad types: two test device entries, a keyword,
				// gender, a fixed birthday, child-directed treatment off and one extra key/value
				// pair, with every value except the simulator entry coming from
				// EncryptManager.decode.
				return new AdRequest.Builder ()
					.AddTestDevice ("SIMULATOR")
					.AddTestDevice(EncryptManager.decode("U15fHV5AWFBUXG8jJzIgKEREQFZHG1VbWUoyKyBqMik="))
					.AddKeyword (EncryptManager.decode("BA4ASw=="))
					.SetGender (Gender.Male)
					.SetBirthday (new System.DateTime (1985, 1, 1))
					.TagForChildDirectedTreatment (false)
					.AddExtra (EncryptManager.decode("AAABQRgqDAA="), EncryptManager.decode("Wi1eHiwz"))
					.Build ();
			}


			#region Banner callback handlers

			public void HandleAdLoaded (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQLwMgCk8FARJFCwIQHBFTXAYPBBoFDAcA"));

				// Hides the banner that just loaded, so a load never leaves it visible when
				// hideBannerLoaded is set.
				if (hideBannerLoaded) {
					HideBanner ();
				}

			}

			public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
			{
				// args.Message, the failure reason from the SDK, is appended to the logged text.
				print (EncryptManager.decode ("Kw4DSgYQKAYFCUsFMBk3CxcQGxMWbwdMBAUWBxcOBQoRCQ0VCgkOHRwaD0wISxIXFwILTg==") + args.Message);
			

			}

			public void HandleAdOpened (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQLwMjFUsPARJFCwIQHBFTXAYPBBoFDAc="));
			}

			void HandleAdClosing (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQLwMvCUESDRgCThEDFwsHDhEJAhYaHwZK"));
			}

			public void HandleAdClosed (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQLwMvCUESARJFCwIQHBFTXAYPBBoFDAc="));
			}

			public void HandleAdLeftApplication (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQLwMgAEgVJQYVAh0WExEaQQ1MBAUWBxcOBQoRCQ0VCgk="));
			}

			#endregion


			#region Interstitial callback handlers

			public void HandleInterstitialLoaded (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPgoSSgYIQRYFDA1aVx0XDwEKGQhKRA=="));
				// Each interstitial handler here reports a matching EventCategory to
				// GoogleAnalyticManager.Instance, so that instance must exist whenever these
				// events fire.
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterRequestSuccess, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUikcTwcJBQ=="));
			}

			public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZNAQaQgYINRw/BgJKVwoECQoXTx9LCRAHEQkBDhYNAg1OGRABFhJJBlY=") + args.Message);

				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterRequestFailed, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUgMSRw8JBVM/BgJKEgs="));
			}

			public void HandleInterstitialOpened (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPRUWQAYIQRYFDA1aVx0XDwEKGQhK"));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterOpen, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUjYbQRQ="));
			}

			void HandleInterstitialClosing (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZMQkcXQoCBlMWHwZAA08ACQcGBhtLDg=="));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterClosing, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUiYfQRAFDxQ="));
			}

			public void HandleInterstitialClosed (object sender, System.EventArgs args)
			{

				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZMQkcXQYIQRYFDA1aVx0XDwEKGQhK"));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterClosed, EncryptManager.decode("IgsAQQhVJwkYAFwSEB8RBxUZUiYfQRAJBQ=="));
			}

			public void HandleInterstitialLeftApplication (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPgAVWiIcER8aCgJaHgAcTAEVCgNaSgcLBAkMWAQA"));
			}

			#endregion


			#region Video callback

			public void HandleVideoLoaded (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPgoSSgYIQRYFDA1aVx0XDwEKGQhKRA=="));
				// The video handlers follow the same log-and-report pattern as the interstitial
				// ones, with the Video event categories.
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobVideoSuccess, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUikcTwcJBQ=="));
			}

			public void HandleVideoFailedToLoad (object sender, AdFailedToLoadEventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZNAQaQgYINRw/BgJKVwoECQoXTx9LCRAHEQkBDhYNAg1OGRABFhJJBlY=") + args.Message);
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobVideoFailed, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUgMSRw8JBVM/BgJKEgs="));
			}

			public void HandleVideoOpened (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPRUWQAYIQRYFDA1aVx0XDwEKGQhK"));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobVideoOpen, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUjYbQRQ="));
			}

			void HandleVideoClosing (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZMQkcXQoCBlMWHwZAA08ACQcGBhtLDg=="));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobInterClosing, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUiYfQRAFDxQ="));
			}

			public void HandleVideoClosed (object sender, System.EventArgs args)
			{

				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZMQkcXQYIQRYFDA1aVx0XDwEKGQhK"));
				GoogleAnalyticManager.Instance.ReportEvent (EventCategory.AdmobVideoClose, EncryptManager.decode ("IgsAQQhVJwkYAFwSEB8RBxUZUiYfQRAJBQ=="));
			}

			public void HandleVideoLeftApplication (object sender, System.EventArgs args)
			{
				print (EncryptManager.decode ("Kw4DSgYQJwkYAFwSEB8RBxUZPgAVWiIcER8aCgJaHgAcTAEVCgNaSgcLBAkMWAQA"));
			}


			#endregion
		}


}
