/*
 * Holds the log event names that RoosterAdManager sends as query values. Some name what was seen
 * or clicked, while VIEW_LOG and CLICK_LOG name the action. Each value is decoded once, when the
 * class is first used.
 */
using UnityEngine;

namespace Rooster
{
	public class LogType {

		public static string MOREGAME_LOG = EncryptManager.decode(@"DgAfSw0UAwI=");
		
		public static string GAME_AD_LOG = EncryptManager.decode(@"BA4ASysR");
		
		public static string ACTIVE_IN_DAY_LOG = EncryptManager.decode(@"AgwZRxwQJwkoBFc=");		//Active in day
		
		public static string INSTALL_IN_DAY_LOG = EncryptManager.decode(@"CgEeWgsZAi4CIU8Y");	//Install in day
		
		public static string CLICK_LOG = EncryptManager.decode(@"AAMETQE=");
		
		public static string CLICK_AD_IN_MOREGAME = EncryptManager.decode(@"AAMETQE0Ci4CKEETATEEAxE=");
		
		public static string VIEW_LOG = EncryptManager.decode(@"FQYIWQ==");
		
		public static string INSTALL_LOG = EncryptManager.decode(@"CgEeWgsZAg==");

		public static string EXIT_GAME_LOG = EncryptManager.decode(@"BhcEWi0UAwI=");

		public static string EXIT_GAME_CLICK_LOG = EncryptManager.decode(@"AAMETQE8ACIUDFomBRsA");
	}
}
