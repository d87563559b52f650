using UnityEngine;

namespace Rooster{
	public class HTTPResponseCallback  {
		/// <summary>
		/// Holds a JSON string as a plain public field, with no behavior.
		/// </summary>
		public string json;
	}

	

}
