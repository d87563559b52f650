/*
 * Holds the server reply with banner and interstitial ad settings; the settings class is marked
 * serializable so Unity can store it.
 */
using System;

namespace Rooster
{
	public class AdmobConfigData
	{
		public bool status;

		public AdmobConfig data;
	}

	[Serializable]
	public class AdmobConfig
	{
		public bool bannerShow;

		public bool interShow;

		public int showType;

		public int interNumberShow;

		public int interTimeShow;

		public string bannerId;

		public string interId;
	}
}
