using UnityEngine;

namespace Rooster
{
	/// <summary>
	/// Exit confirmation popup, opened and closed by the Escape key. It is shown and hidden by moving
	/// it on or off screen, not by deactivation.
	/// </summary>
	public class RoosterPopupExit : SingletonGame<RoosterPopupExit> {

		public ItemAd itemAd;

		/// <summary>
		/// Static so RoosterPopupUpdate can check it, keeping the two popups from showing together.
		/// </summary>
		public static bool IsShow = false;

		public void Show(System.Action callback)
		{
			IsShow = true;

			RoosterAdManager.Instance.PutViewExitGame();

			// Enabling the slot triggers ItemAd.OnEnable, which starts its rotation when the list
			// is loaded.
			itemAd.gameObject.SetActive(true);
			transform.localPosition = Vector3.zero ;
			if (callback != null)
			{
				callback();
			}
		}

		public void Hide(System.Action callback)
		{
			itemAd.gameObject.SetActive(false);
			// Moves the popup far off-screen instead of deactivating it, so Update keeps listening
			// for Escape.
			transform.localPosition = Vector3.one * 2000 ;
			IsShow = false;
			if (callback != null)
			{
				callback();
			}
		}

		public void OnClickTry()
		{
			if (itemAd.gameAd == null)
			{
				return;
			}

			RoosterAdManager.Instance.PutClickInExitGame();
			RoosterAdManager.Instance.PutClickAd(itemAd.gameAd._id);
			Application.OpenURL(itemAd.gameAd.url);
		}

		public void OnClickExit()
		{
			Application.Quit();
		}

		public void OnClickCancel()
		{
			Hide(null);
		}

		/// <summary>
		/// Escape opens the popup and logs a view, or closes it when it is already shown.
		/// </summary>
		void Update()
		{
			if (Input.GetKeyDown(KeyCode.Escape))
			{
				if (RoosterPopupUpdate.IsShow)
				{
					return;
				}
				if (IsShow)
				{
					Hide(null);
					return;
				}
				Show(null);
			}
		}
	}
}
