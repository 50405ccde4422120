using System;
using System.Collections;
using UnityEngine.Networking;

namespace IxleniaPlugins.Runtime.Tool.Utils
{
    public class NetworkUtils : MonoBehaviourSingleton<NetworkUtils>
    {
        /// <summary>
        /// GETs url; the callback gets true and the body, or false and the error.
        /// </summary>
        public IEnumerator HttpGet(string url, Action<bool, string> callback)
        {
            UnityWebRequest request = UnityWebRequest.Get(url);
            yield return request.SendWebRequest();
            if (request.isNetworkError || request.isHttpError)
            {
                callback(false, request.error);
            }
            else
            {
                callback(true, request.downloadHandler.text);
            }
        }
    }
}
