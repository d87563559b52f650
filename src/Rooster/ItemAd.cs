/*
 * Shows one rotating ad from RoosterAdManager's game list on a UITexture and opens the ad's link
 * when clicked. Init restores this slot's saved position in the list, shows the next ad and starts
 * a timed loop that calls LoadAd again. Each LoadAd advances the index, stores it in PlayerPrefs
 * under a key ending in idAd, logs a view and sets the image. Images are downloaded once and
 * cached on the GameAd, so slots showing the same ad share them.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Rooster
{
    public class ItemAd : MonoBehaviour
    {
        public GameAd gameAd { get; set; }

        /// <summary>
        /// Chooses whether the small or the big image is shown.
        /// </summary>
        public DisplayTypeAd displayType = DisplayTypeAd.Small;

        /// <summary>
        /// Appended to the PlayerPrefs key, so slots with different idAd values keep separate
        /// rotation positions, while slots sharing one value overwrite each other's.
        /// </summary>
        public int idAd;

        UITexture texture;
        WWW www;
        /// <summary>
        /// Position of the next ad to show in gameList.
        /// </summary>
        int indexAd;

        /// <summary>
        /// Returns the ad at indexAd, then advances and saves the index, wrapping to 0 at the end.
        /// For example, with 3 ads and indexAd 2 it returns ad 2, saves 3, then resets to 0 in
        /// memory; Init later wraps the saved 3 back to 0 as well. Returns null while the list is
        /// not loaded.
        /// </summary>
        public GameAd GetAdDisplay()
        {
            if (RoosterAdManager.Instance.gameList == null)
            {
                return null;
            }

            GameAd tmpAd = RoosterAdManager.Instance.gameList[indexAd];

            indexAd++;

            PlayerPrefs.SetInt(EncryptManager.decode(@"CgEJSxI0Cg==") + idAd, indexAd);

            if (indexAd >= RoosterAdManager.Instance.gameList.Count)
            {
                indexAd = 0;
            }

            return tmpAd;
        }

        /// <summary>
        /// Starts only when ads are already loaded; otherwise RoosterAdManager.GetAds starts each
        /// slot once the list arrives.
        /// </summary>
        void OnEnable()
        {
            if (RoosterAdManager.Instance.gameList != null && RoosterAdManager.Instance.gameList.Count > 0)
            {
                Init();
            }
        }

        void Init()
        {
            // Stops a loop left from an earlier enable, so re-enabling does not run two rotation
            // timers; it also stops any image downloads in progress.
            StopAllCoroutines();

            // A missing key reads as 0, and a saved index past the end, for example after the list
            // shrank, starts again at 0.
            indexAd = PlayerPrefs.GetInt(EncryptManager.decode(@"CgEJSxI0Cg==") + idAd);

            if (indexAd >= RoosterAdManager.Instance.gameList.Count)
            {
                indexAd = 0;
            }

            LoadAd ();

            ReloadAd();
        }

        /// <summary>
        /// Does nothing until an ad has been shown.
        /// </summary>
        void OnClick()
        {

            if (gameAd != null)
            {
                RoosterAdManager.Instance.PutClickAd(gameAd._id);
                Application.OpenURL(gameAd.url);
            }
        }

        public void LoadAd()
        {
            gameAd = GetAdDisplay();

            if (gameAd == null)
            {
                return;
            }

            // A view is logged for each display, including every timed rotation.
            RoosterAdManager.Instance.PutViewAd(gameAd._id);

            SetTexture(gameAd);
        }

        public void ReloadAd()
        {
            // Starts a coroutine by its method name; StopAllCoroutines in Init stops it.
            StartCoroutine(EncryptManager.decode(@"MQoBQQsR"));
        }

        IEnumerator Reload()
        {

            while (true)
            {
                // Waits adConfig.timeChange seconds, or 12 seconds when no config has arrived,
                // before showing the next ad; for example, timeChange 30 gives a new ad every 30
                // seconds. The delay is read again each round, so a config that loads later takes
                // effect.
                yield return new WaitForSeconds(RoosterAdManager.Instance.adConfig == null ? 12 : RoosterAdManager.Instance.adConfig.timeChange);

                LoadAd();
            }
        }

        /// <summary>
        /// Uses the cached texture when present; otherwise it downloads the wanted image to show
        /// and the other size only to cache. An ad whose URL for the chosen size is null or empty
        /// keeps the current image.
        /// </summary>
        public void SetTexture(GameAd gameAd)
        {

            if (texture == null)
            {
                // Looked up once and kept.
                texture = GetComponent<UITexture>();
            }

            if (displayType == DisplayTypeAd.Small && gameAd.smallImageUrl != string.Empty && gameAd.smallImageUrl != null)
            {
                if (gameAd.textureAdSmall != null)
                {
                    Shader shader = Shader.Find(EncryptManager.decode(@"NgEBRx5aOhUNC10RBQQAAABVMQofQREJBQ=="));
                    
                    if (shader != null )
                    {
                        texture.mainTexture = gameAd.textureAdSmall;
                    }
                }
                else
                {

                    // Shows the small image when it arrives, if this ad is still current, and
                    // prefetches the big one into the cache.
                    StartCoroutine(GetTextureSmall2D(gameAd, true));

                    if (gameAd.bigImageUrl != string.Empty && gameAd.bigImageUrl != null)
                    {
                        StartCoroutine(GetTextureFull2D(gameAd, false));
                    }
                }
            }
            else if (displayType == DisplayTypeAd.Big && gameAd.bigImageUrl != string.Empty && gameAd.bigImageUrl != null)
            {
                if (gameAd.textureAdFull != null)
                {
                    Shader shader = Shader.Find(EncryptManager.decode(@"NgEBRx5aOhUNC10RBQQAAABVMQofQREJBQ=="));

                    if (shader != null)
                    {
                        texture.mainTexture = gameAd.textureAdFull;
                    }
                }
                else
                {

                    // Mirrors the small branch: prefetches the small image and shows the big one.
                    if (gameAd.smallImageUrl != string.Empty && gameAd.smallImageUrl != null)
                    {
                        StartCoroutine(GetTextureSmall2D(gameAd, false));
                    }

                    StartCoroutine(GetTextureFull2D(gameAd, true));
                }
            }
        }

        IEnumerator GetTextureSmall2D(GameAd gameAd, bool IsShow)
        {
            WWW www = new WWW(gameAd.smallImageUrl);

            // A slot that has rotated to another ad before this finishes keeps that ad's image.
            yield return www;

            // The image is applied and cached only when this shader lookup succeeds; otherwise the
            // download is discarded.
            Shader shader = Shader.Find(EncryptManager.decode(@"NgEBRx5aOhUNC10RBQQAAABVMQofQREJBQ=="));

            if (shader != null)
            {

                // Shown only if this slot still displays the same ad; the cache is filled either
                // way.
                if (IsShow && gameAd == this.gameAd)
                {

                    if (www.error != null)
                    {
                        // A failed download shows a placeholder texture from Resources. The
                        // placeholder is cached too, so this GameAd does not request the failed
                        // URL again.
                        texture.mainTexture = Resources.Load(EncryptManager.decode(@"DQoacQ0UAwI="), typeof(Texture2D)) as Texture2D;
                    }
                    else
                    {
                        texture.mainTexture = www.texture;
                    }
                }


                if (www.error != null)
                {
                    gameAd.textureAdSmall = Resources.Load(EncryptManager.decode(@"DQoacQ0UAwI="), typeof(Texture2D)) as Texture2D;
                }
                else
                {
                    gameAd.textureAdSmall = www.texture;
                }
            }

            www.Dispose();
        }

        /// <summary>
        /// Unlike the small image, no placeholder is used: a failed download is neither shown nor
        /// cached, so it is tried again.
        /// </summary>
        IEnumerator GetTextureFull2D(GameAd gameAd, bool IsShow)
        {
            WWW www = new WWW(gameAd.bigImageUrl);
            yield return www;

            Shader shader = Shader.Find(EncryptManager.decode(@"NgEBRx5aOhUNC10RBQQAAABVMQofQREJBQ=="));

            if (shader != null)
            {
                if (IsShow && gameAd == this.gameAd)
                {
                    if (www.error == null)
                    {
                        texture.mainTexture = www.texture;
                    }
                }

                if (www.error == null)
                {
                    gameAd.textureAdFull = www.texture;
                }
            }

            www.Dispose();
        }
    }
}
