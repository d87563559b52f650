/*
 * Static helpers around Newtonsoft JSON. Two of them load a TextAsset from Resources by path: one
 * deserializes its text into T and the other returns the raw text. The rest serialize or
 * deserialize strings directly.
 */
using UnityEngine;
using Newtonsoft.Json;


public class JsonUtils
{
		public static T ParserDataFromTxtFile<T> (string  from_file_txt)
		{
				
				TextAsset t = Resources.Load (from_file_txt, typeof(TextAsset)) as TextAsset;
				return JsonConvert.DeserializeObject<T> (t.text);
				
		}

		public static string ExportDataString<T> (T inputDataObj)
		{
				
				return JsonConvert.SerializeObject (inputDataObj);
		}

		public static T ParserDataFromJsonString<T> (string json)
		{
				
				return JsonConvert.DeserializeObject<T> (json);
				
		}

		public static string ParserContentDataToText (string txtFile)
		{
				TextAsset t = Resources.Load (txtFile, typeof(TextAsset)) as TextAsset;
				return t.text;
		}
	

}
