/*
 * Represents one entry in the more-games list; a click logs it by ad id and opens its url.
 */
using UnityEngine;

namespace Rooster
{
	public class MoreGameItem : MonoBehaviour {
		
		public UILabel txtName;
		public UITexture image;
		public string url;
		public string adId;
		void OnClick()
		{
			RoosterAdManager.Instance.PutClickInMoreGame (adId);
			Application.OpenURL(url);
		}
	}
}
