// Stand-in for Unity's engine (the host, not available here): a web request that completes in its
// constructor, so runs repeat exactly.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string url { get; }
        public string text { get; private set; } = "";
        public string error { get; }
        public byte[] bytes { get; private set; } = new byte[0];

        public WWW(string url) : this(url, null)
        {
        }

        public WWW(string url, WWWForm form)
        {
            this.url = url;
            try
            {
                var request = new HttpRequestMessage(form == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (form != null)
                {
                    request.Content = new FormUrlEncodedContent(form.fields);
                }
                using (var response = client.Send(request))
                {
                    bytes = response.Content.ReadAsByteArrayAsync().Result;
                    text = Encoding.UTF8.GetString(bytes);
                    if (!response.IsSuccessStatusCode)
                    {
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        /// <summary>
        /// The downloaded bytes as a texture named after the url; a PNG gives its own size.
        /// </summary>
        public Texture2D texture
        {
            get
            {
                bool png = bytes.Length >= 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                int w = png ? (bytes[18] << 8) | bytes[19] : 8, h = png ? (bytes[22] << 8) | bytes[23] : 8;
                return new Texture2D(w, h) { name = url, data = bytes };
            }
        }

        /// <summary>
        /// Lets go of the downloaded data; a texture already taken keeps its own.
        /// </summary>
        public void Dispose()
        {
            bytes = new byte[0];
            text = "";
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));

        public void AddField(string fieldName, int value) => AddField(fieldName, value.ToString());
    }
}
