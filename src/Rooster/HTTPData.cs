using UnityEngine;
using System.Collections.Generic;
using System.Linq;

namespace Rooster
{
    /// <summary>
    /// Helpers for building request parameters.
    /// </summary>
    public class HTTPData
    {
        /// <summary>
        /// Creates the data.
        /// </summary>
        /// <returns>The data.</returns>
        /// <param name="keys">Keys.</param>
        /// <param name="values">Values.</param>
        public static Dictionary<string, string> CreateData(string[] keys, string[] values)
        {
            // Mismatched array lengths yield an empty dictionary rather than an error. A duplicate
            // key makes Add throw.
            if (keys.Length<values.Length || keys.Length > values.Length)
            {
                return new Dictionary<string, string>();
            }

            Dictionary<string, string> data = new Dictionary<string, string>();

            for (int i=0; i<keys.Length; i++)
            {
                data.Add(keys[i] , values[i]);
            }

            return data;
        }

        /// <summary>
        /// Builds "?k1=v1&amp;k2=v2" in dictionary order, each value URL-encoded, so a value holding
        /// &amp;, = or a space stays one value. An empty dictionary yields "?".
        /// </summary>
        public static string GenerateURL(Dictionary<string , string> data)
        {
            string dataStr = @"?" + string.Join(@"&" , data.Select(x=>x.Key + @"=" + System.Uri.EscapeDataString(x.Value ?? string.Empty)).ToArray());
            
            return dataStr;
        }
    }
}
