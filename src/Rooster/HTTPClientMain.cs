/*
 * Runs HTTP GET and POST requests as coroutines on a scene object and hands each reply to a
 * callback. The public methods only start a coroutine; the coroutine builds the request, waits for
 * it, then passes the body text in an HTTPResponseCallback, or null if there was an error.
 * Relative routes are appended to the url field, while the FullUrl variants send the given address
 * as is. GET variants that take a dictionary append a query string built by HTTPData.GenerateURL.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

namespace Rooster
{
    public class HTTPClientMain : MonoBehaviour
    {
    #region ***INSTANCE***

    /// <summary>
    /// Caches the instance, which is looked up in the scene on first access.
    /// </summary>
    private static HTTPClientMain ins;

    /// <summary>
    /// Returns null when no HTTPClientMain exists in the loaded scenes; the scene lookup is
    /// repeated on each access until one is found.
    /// </summary>
    public static HTTPClientMain Instance {
        get 
        {
            if ( ins == null ) 
            {
                ins = FindObjectOfType(typeof(HTTPClientMain)) as HTTPClientMain;
                
            }
            
            return ins;
        }
    }

    #endregion

    /// <summary>
    /// Base address placed in front of every relative route. The two strings are joined directly
    /// with no separator, so base B and route /ads give B/ads.
    /// </summary>
    public string url;

    /// <summary>
    /// When set, each reply is logged as a warning together with its route.
    /// </summary>
    public bool debugLevel = false;

    public void POST( string urlPost , Dictionary<string , string> data , Action<HTTPResponseCallback> callback)
    {
        StartCoroutine( GetDataPost(urlPost , data , callback));
    }

    public void POSTFullUrl (string urlPost , Dictionary<string, string> data, Action<HTTPResponseCallback> callback)
    {
        StartCoroutine (GetDataPost (urlPost , data , callback , true));
    }

    public void GET( string urlPost , Action<HTTPResponseCallback> callback)
    {
        StartCoroutine( GetDataGet(urlPost , callback));
    }

    public void GET( string urlPost ,Dictionary<string , string> data  , Action<HTTPResponseCallback> callback)
    {
        StartCoroutine(GetDataGet(urlPost , data ,callback));
    }

    public void GETFullUrl (string urlPost , Action<HTTPResponseCallback> callback)
    {
        StartCoroutine (GetDataGet (urlPost,callback, true));
    }

    public void GETFullUrl (string urlPost ,Dictionary<string , string> data  , Action<HTTPResponseCallback> callback)
    {
        StartCoroutine (GetDataGet (urlPost,data,callback, true));
    }


    IEnumerator GetDataPost(string urlPost , Dictionary<string , string> data , Action<HTTPResponseCallback> callback , bool IsFullUrl = false)
    {
        // Each dictionary entry becomes a form field; a null dictionary adds no fields.
        WWWForm form = new UnityEngine.WWWForm ();

        if( data != null)
        {
            foreach( KeyValuePair<string, string> item in data)
            {
                form.AddField (item.Key , item.Value);
            }
        }

        WWW download = new WWW ((IsFullUrl ?  urlPost : url + urlPost) , form);

        // Suspends the coroutine until the download finishes or fails.
        yield return download;

        // The callback runs even when the request failed. Its json is then null, so callers check
        // for null or empty text.
        if (callback != null) 
        {
            HTTPResponseCallback res = new HTTPResponseCallback ();

            res.json = download.error == null ? download.text : null;

            if (debugLevel) 
            {
                Debug.LogWarning (@"[" + urlPost + EncryptManager.decode(@"Pk9X") + res.json);
            }

            callback (res);
        }

        // The WWW object is released only after the callback has run; the callback receives only
        // the text string, not the WWW object.
        download.Dispose();
    }

    /// <summary>
    /// Follows the same flow as GetDataPost but sends no body.
    /// </summary>
    IEnumerator GetDataGet(string urlPost , Action<HTTPResponseCallback> callback, bool IsFullUrl = false)
    {
        WWW download = new WWW (IsFullUrl ? urlPost : url + urlPost);

        yield return download;

        if (callback != null) 
        {
            HTTPResponseCallback res = new HTTPResponseCallback ();
			
            res.json = download.error == null ? download.text : null;
			
            if (debugLevel) 
            {
                Debug.LogWarning (@"[" + urlPost + EncryptManager.decode(@"Pk9X") + res.json);
            }
			
            callback (res);
        }

        download.Dispose();
    }

    IEnumerator GetDataGet(string urlPost, Dictionary<string , string> data , Action<HTTPResponseCallback> callback, bool IsFullUrl = false)
    {
        // The query string is added before the base url is prepended, so it applies to full URLs
        // too; for example, route R with {a:1, b:2} becomes R?a=1&b=2.
        urlPost += HTTPData.GenerateURL (data);

        WWW download = new WWW (IsFullUrl ? urlPost : url + urlPost);

        yield return download;

        if (callback != null) 
        {
            HTTPResponseCallback res = new HTTPResponseCallback ();
			
            res.json = download.error == null ? download.text : null;
			
            if (debugLevel) 
            {
                Debug.LogWarning (@"[" + urlPost + EncryptManager.decode(@"Pk9X") + res.json);
            }
			
            callback (res);
        }

        download.Dispose();
    }
    }
}
