/*
 * Handles a UI click by logging a click on the exit-game ad through RoosterAdManager.
 */
using UnityEngine;

namespace Rooster
{
	public class AdExitClick : MonoBehaviour {

		void OnClick()
		{
			RoosterAdManager.Instance.PutClickInExitGame ();
		}

	}
}
