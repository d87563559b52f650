/*
 * Holds one more server route, decoded once when the class is first used.
 */
using UnityEngine;

namespace Rooster {
	public class HTTPRoutes {
		public static string GET_FRIEND_LIST = EncryptManager.decode(@"FhwIXBlaCAUACkkICg==");
	}
}
