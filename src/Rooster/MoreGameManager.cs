/*
 * Builds the more-games screen. On start it requests the game list for this user and game, logs a
 * screen view when a non-empty reply arrives, and adds one grid item per game with its name, link
 * and a downloaded icon. The banner is hidden as soon as the screen starts, without waiting for
 * the reply.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Rooster
{
	public class MoreGameManager : Singleton<MoreGameManager> {

		public MoreGameItem item;

		public MoreGameItem itemP;

		public UIGrid grid;

		public ScreenType screenType;

		void Start()
		{
            HTTPClientMain.Instance.GET(RouterAds.GET_MOREGAMES , HTTPData.CreateData(new string[] {EncryptManager.decode(@"FhwIXCMR"), EncryptManager.decode(@"BA4ASyMR")},
                new string[] {RoosterAdManager.Instance.userId , RoosterAdManager.Instance.gameId})
					, (callback)=>
			{
				if (callback.json != null && callback.json != string.Empty)
				{
					RoosterAdManager.Instance.PutViewMoreGame();
					
					GameAdData data = JsonUtils.ParserDataFromJsonString<GameAdData>(callback.json);
					
					ShowMoreGame(data.data.ToList());
				}
			});

			AdmobManager.Instance.HideBanner ();
		}
		
		public void ShowMoreGame(List<GameAd> list)
		{
			for (int i=0;i< list.Count; i++)
			{
				// The prefab is chosen by screenType: item for Horizontal, itemP otherwise.
				GameObject item = NGUITools.AddChild(grid.gameObject,screenType == ScreenType.Horizontal ? this.item.gameObject : this.itemP.gameObject);

                MoreGameItem mg = item.GetComponent<MoreGameItem>();

                mg.url = list[i].url;
                mg.adId = list[i]._id;
				mg.txtName.text = list[i].gameName;
				
				StartCoroutine(DownloadIcon(mg.image,list[i].icon));
			}
			
			// Laid out once after all items are added; icons fill in later as they download.
			grid.Reposition();
		}

		IEnumerator DownloadIcon(UITexture icon, string url)
		{
			WWW www = new WWW(url);
			
			yield return www;
			
			Shader shader = Shader.Find(EncryptManager.decode(@"NgEBRx5aOhUNC10RBQQAAABVMQofQREJBQ=="));

			if (shader != null)
			{
				icon.mainTexture = www.texture;
			}

			www.Dispose();
		}

		public void OnClickBack()
		{
			// Returns to the scene named by RoosterAdManager.moregamebackScene.
			Application.LoadLevel(RoosterAdManager.Instance.moregamebackScene);
		}
	}
}
