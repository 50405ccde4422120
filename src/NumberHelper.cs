/*
 * Fetches the remote number config over HTTP in a coroutine and hands JSON text to
 * NumberConfig.Init, sending analytics events when a request starts, succeeds or fails.
 * GetDownloadURL builds the path from a base, the platform folder and the file name.
 * RequestRemoteConfig appends the UTC time in milliseconds as the query string, fills in the
 * project name, and uses isRequesting to refuse overlapping calls. The callback runs after success
 * or failure, but not when a request is already in flight.
 */
using System;
using System.IO;
using IxleniaPlugins.Ixlenia;
using IxleniaPlugins.Ixlenia.RemoteConfig;
using ThirdSdk;
using UnityEngine;
using UnityEngine.Networking;
using Object = System.Object;

// 直接使用这个类，不用使用NumberConfig
public class NumberHelper : SimpleSingleton<NumberHelper>
{
    public const string ProjectName = "GuessSong";
    public static string RemoteConfigUrl = "admin/main/{ProjectName}/";

    private bool isRequesting = false;
    
    public static string GetPlatform()
    {
        return "android";
    }

    public static string GetDownloadURL(string filename, string baseUrl, bool hasSpecial)
    {
        string platformPath = GetPlatform();
        if (hasSpecial)
        {
            // With hasSpecial the path is base/android/<app identifier>/v<version>/filename;
            // otherwise it is base/android/filename.
            return Path.Combine(Path.Combine(Path.Combine(Path.Combine(baseUrl, platformPath), Application.identifier), string.Format("v{0}",Application.version)), filename);
        }
        else
        {
            return Path.Combine(Path.Combine(baseUrl, platformPath), filename);
        }
    }

    /// <summary>
    /// 请求远程配置
    /// </summary>
    /// <returns>The remote config.</returns>
    public System.Collections.IEnumerator RequestRemoteConfig(Action callback)
    {
        GameUtil.Log("Http RequestRemoteConfig");
        
        if(isRequesting){
            yield break;
        }
        isRequesting = true;
        float startTime = Time.realtimeSinceStartup;
        // REMOTE_CONFIG_SEND
        // 发送请求
        AnalyticsTool.inst.EventBuild("REMOTE_CONFIG_SEND");

        string url = GetDownloadURL("android_config.json", RemoteConfigUrl,false);
        // Using the current UTC milliseconds as the query string gives each request a different
        // URL.
        url += "?" + GameUtil.Time.GetMillisecondsByUtcNow();
        // The replacement comes after Path.Combine, so the {ProjectName} placeholder from
        // RemoteConfigUrl stays in the path until this step.
        url = url.Replace("{ProjectName}", ProjectName);

        GameUtil.Log("remote config url :" +url);
        
        // 请求超时 10 秒
        UnityWebRequest remoteConfigRequest = UnityWebRequest.Get(url);
        remoteConfigRequest.timeout = 10;
		var operation = remoteConfigRequest.SendWebRequest();
        yield return operation;

        if (string.IsNullOrEmpty(remoteConfigRequest.error))
        {
            OnSuccess(startTime, remoteConfigRequest.downloadHandler.text);
        }
        else
        {
            GameUtil.LogError("error remote config " + remoteConfigRequest.error);
            AnalyticsTool.inst.EventBuild("REMOTE_CONFIG_ERROR", "message", remoteConfigRequest.error, "useTime", (Time.realtimeSinceStartup - startTime).ToString());
        }
        remoteConfigRequest.Dispose();

        isRequesting = false;
        callback?.Invoke();
    }

    private void OnSuccess(float startTime, string netInfo)
    {
        string content = String.Empty;
        
        // Non-JSON text is only logged; Init still runs with an empty string, and the success
        // event is still sent.
        if (JsonSplit.IsJson(netInfo))
        {
            content = netInfo;
        }
        else
        {
            GameUtil.Log("remote config " + netInfo);
        }
        NumberConfig.Init(content);
        // 请求成功
        AnalyticsTool.inst.EventBuild("REMOTE_CONFIG_SUCCEED", "useTime", (Time.realtimeSinceStartup - startTime).ToString());
    }
}
