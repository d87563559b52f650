/*
 * Shows an update prompt when the server reports a newer version. It is shown and hidden by moving
 * its transform, and it does not open while the exit popup is showing. Download opens the
 * configured url, and cancelling quits when the update is forced.
 */
using UnityEngine;

namespace Rooster
{
	public class RoosterPopupUpdate : SingletonGame<RoosterPopupUpdate> {

		public static bool IsShow = false;
		public UILabel txtMessage;
		public GameAd GameAd{ get; set;}

		public void Show( GameAd gameAd)
		{
			if (RoosterPopupExit.IsShow)
			{
				return;
			}

			transform.position = Vector3.zero;
			GameAd = gameAd;
			IsShow = true;
			txtMessage.text = gameAd.gameConfig.message;
		}

		public void OnClickDownload()
		{
			Application.OpenURL(GameAd.gameConfig.url);
			this.Hide();
		}

		public void OnCancel( System.Action callback)
		{
			if (GameAd.gameConfig.forceUpdate)
			{
				Application.Quit();
			}

			this.Hide();

			if (callback != null)
			{
				callback();
			}
		}

		void Hide()
		{
			transform.position = Vector3.one * 1500;
			IsShow = false;
		}

		public void Custom( System.Action callback)
		{
			if (callback != null)
			{
				callback();
			}
		}
	}
}
