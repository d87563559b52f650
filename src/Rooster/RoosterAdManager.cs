/*
 * Holds the central ad state and sends server logs for the game. On start it optionally loads ads,
 * asks for this game's info so it can offer an update when the server version is newer than
 * gameVersion, and logs an active-play event. GetAds runs two requests in order: the first returns
 * the ad config, and only when that parses does the second fetch the ad list, which may be
 * shuffled and is then pushed to active ItemAd slots. The Put methods send log requests whose
 * replies are ignored, with query fields drawn from LogType and userId.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Rooster
{
    public class RoosterAdManager : SingletonGame<RoosterAdManager>
    {

        /// <summary>
        /// Sent with ad requests and every log call.
        /// </summary>
        public string userId;

        public string gameId;

        /// <summary>
        /// This build's version, compared with the server's gameConfig.version.
        /// </summary>
        public int gameVersion;

        /// <summary>
        /// Scene loaded by MoreGameManager's back button.
        /// </summary>
        public string moregamebackScene;

        /// <summary>
        /// Null until GetAds succeeds; ItemAd reads this list and rotates through it.
        /// </summary>
        public List<GameAd> gameList { get; set; }

        /// <summary>
        /// Null until the first GetAds reply parses; ItemAd then uses its timeChange as the
        /// rotation delay.
        /// </summary>
        public AdConfig adConfig { get; set; }

        public GameAd gameInfo { get; set; }

        /// <summary>
        /// When set, Start requests ads without a callback.
        /// </summary>
        public bool autoLoadAd = false;

        void Start()
        {

            if (autoLoadAd)
            {
                LoadAd();
            }

            GetGameInfo();
            
            PutActivePlayGame();
        }

		public void GetGameInfo()
		{
            HTTPClientMain.Instance.GET(RouterAds.GET_GAME_INFO, HTTPData.CreateData(new string[] { EncryptManager.decode(@"BA4ASyMR") },
                new string[] { Instance.gameId})
					,(callback )=>
			{
				if (callback.json != null && callback.json != string.Empty )
				{
					try
					{
						// A reply that does not parse, or that lacks data or gameConfig, throws
						// here; the exception is caught below and only logged, and no update check
						// runs.
						gameInfo = JsonUtils.ParserDataFromJsonString<GameInfoData>(callback.json).data;

						Debug.Log(gameInfo.gameConfig.version);

						CheckVersionUpdate();
					}
					catch(System.Exception)
					{
						Debug.LogError(EncryptManager.decode(@"OCksZyYoTkpMIksVRD4xOiQxExESDiUNCB8WDQ=="));
					}
				}
			});
		}

		public void ShowGooglePlus()
		{
			// Passes the game's own link once game info has loaded; otherwise it calls the
			// no-argument form.
			if (gameInfo != null)
			{
				GooglePlus2x.showGooglePlus(gameInfo.gPlus);
			}
			else
			{
				GooglePlus2x.showGooglePlus();
			}
		}

        public void CheckVersionUpdate()
        {
			// For example, gameVersion 3 with server version 4 opens the popup, while 4 with 4
			// does not.
			if ( gameInfo.gameConfig.version > gameVersion)
			{
				RoosterPopupUpdate.Instance.Show(gameInfo);
			}
        }


        public void LoadAd(System.Action callback)
        {
            //Get Game ad
            this.GetAds(callback);
        }

        public void LoadAd()
        {
            this.GetAds(null);
        }

        /// <summary>
        /// Once gameList is set, later calls skip the network and run the callback at once. Until
        /// then each call sends new requests. The callback runs only after both requests succeed;
        /// on any failure gameList stays null, so a later call tries again.
        /// </summary>
        public void GetAds(System.Action getCallback)
        {

            if (gameList != null )
            {
                if (getCallback != null)
                {
                    getCallback();
                }
                return;
            }

            HTTPClientMain.Instance.GET(RouterAds.GET_ACTIVE_GAME, HTTPData.CreateData(new string[] { EncryptManager.decode(@"FhwIXCMR"), EncryptManager.decode(@"BA4ASyMR") },
                new string[] { userId, gameId })
                    , (active) =>
                    {
                        // The try covers only the handling of the first reply; the second reply's
                        // callback runs later, outside it.
                        try
                        {
                            // An empty reply, or one specific decoded literal value, counts as no
                            // active ads, so nothing further is requested.
                            if (active.json != null && active.json != string.Empty && active.json != EncryptManager.decode(@"DRoBQg=="))
                            {
                                adConfig = JsonUtils.ParserDataFromJsonString<AdConfigData>(active.json).data;

                                if (adConfig != null)
                                {

                                    // The list request starts only after adConfig is set, because
                                    // the shuffle choice below reads adConfig.displayType.
                                    HTTPClientMain.Instance.GET(RouterAds.GET_ALL_ADS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"FhwIXCMR"), EncryptManager.decode(@"BA4ASyMR") },
                            new string[] { userId, gameId })
                            , (callback) =>
                            {
                                if (callback.json != null && callback.json != string.Empty)
                                {
                                    Debug.Log(callback.json);
                                    //Get list ad from server

                                    gameList = JsonUtils.ParserDataFromJsonString<GameAdData>(callback.json).data.ToList<GameAd>();

                                    //Random ad
                                    if (adConfig.displayType == EncryptManager.decode(@"EQ4DSgUY"))
                                    {
                                        // Sorting by fresh GUIDs gives a random order; other
                                        // display types keep the server's order.
                                        gameList = gameList.OrderBy(d => System.Guid.NewGuid()).ToList<GameAd>();
                                    }
                                    
                                    // Slots enabled before the list existed did not start in
                                    // OnEnable, so each active slot found here is started now.
                                    ItemAd[] itemAds = FindObjectsOfType<ItemAd>();

                                    if (itemAds.Length > 0)
                                    {
                                        for (int i = 0; i < itemAds.Length; i++)
                                        {
                                            itemAds[i].LoadAd();
                                            itemAds[i].ReloadAd();
                                        }
                                    }

                                    if (getCallback != null)
                                    {
                                        getCallback();
                                    }
                                }
                            });
                                }
                            }
                        }
                        catch (System.Exception)
                        {
                            Debug.LogError(EncryptManager.decode(@"OCksZyYoTkpMIksVRD4xOiQxExESDiUNCB8WDQ=="));
                        }
                    });
        }

        /// <summary>
        /// Logs one view of an ad and ignores the reply.
        /// </summary>
        public void PutViewAd(string adId)
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"BwoZTwMZ"), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
                        new string[] { LogType.GAME_AD_LOG, adId, LogType.VIEW_LOG , userId })
                            , (callback) =>
                            {
                            });
        }

		public void PutClickAd(string adId)
		{
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"BwoZTwMZ"), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
                new string[] { LogType.GAME_AD_LOG, adId, LogType.CLICK_LOG , userId })
                    , (callback) =>
                    {
                    });
		}

        /// <summary>
        /// Behaves like LoadAd: it fetches the list only if none is held yet.
        /// </summary>
        public void PingServer()
        {
            LoadAd();
        }

        public void PutActivePlayGame()
        {
            // Puts gameId in the ad-id field, so active play is recorded per game.
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"BwoZTwMZ"), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
                    new string[] { LogType.ACTIVE_IN_DAY_LOG, gameId, LogType.VIEW_LOG, userId })
                        , (callback) =>
                        {
                        });
        }

        public void PutViewExitGame()
        {
            // No ad id is sent for exit-screen and more-games-screen logs.
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
            new string[] { LogType.EXIT_GAME_LOG, LogType.VIEW_LOG, userId })
                , (callback) =>
                {
                });
        }

        public void PutClickInExitGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
            new string[] { LogType.EXIT_GAME_CLICK_LOG, LogType.CLICK_LOG, userId })
                , (callback) =>
                {
                });
        }

        public void PutViewMoreGame()
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
                new string[] { LogType.MOREGAME_LOG, LogType.VIEW_LOG ,userId })
                    , (callback) =>
                    {
                    });
        }

        public void PutClickInMoreGame(string adId)
        {
            HTTPClientMain.Instance.GET(RouterAds.AD_GAME_LOGS, HTTPData.CreateData(new string[] { EncryptManager.decode(@"DA0HSwkBOh4cAA=="), EncryptManager.decode(@"BwoZTwMZ"), EncryptManager.decode(@"FxYdSw=="), EncryptManager.decode(@"FhwIXCMR") },
                new string[] { LogType.CLICK_AD_IN_MOREGAME,adId, LogType.CLICK_LOG, userId })
                    , (callback) =>
                    {
                    });
        }

        public void GetLeaderBoard()
        {

        }

        public void PutScore(int score)
        {

        }
    }
}
