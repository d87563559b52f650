/*
 * Lists the server route paths, each decoded once on first use, that HTTPClientMain appends to its
 * base url. RoosterAdManager and MoreGameManager use them to request ads, game info and the game
 * list, and to send logs.
 */
using UnityEngine;

namespace Rooster
{
	public class RouterAds {

		public static string GET_ALL_ADS = EncryptManager.decode(@"TAgIWisZAiYIFgE=");
		public static string GET_ACTIVE_GAME = EncryptManager.decode(@"TAgIWisWGg4aAGkACRNK");


		public static string AD_GAME_LOGS = EncryptManager.decode(@"TA4JSiYaCRRD");


		public static string GET_ADMOB_CONFIG = EncryptManager.decode(@"TAgIWisRAwgOJkEPAh8CQQ==");

		public static string GET_MOREGAMES = EncryptManager.decode(@"TAgIWicaHAIrBEMEF1k=");

        public static string GET_AD_SERVER_CONFIG = EncryptManager.decode(@"TAgIWisRPQIeE0sTJxkLCB0SXQ==");

        public static string GET_GAME_INFO = EncryptManager.decode(@"TAgIWi0UAwIlC0gOSw==");
	}
}
