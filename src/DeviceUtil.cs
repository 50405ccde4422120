/*
 * Gets the device country from a native Android helper, falling back to the runtime's current
 * region, and keeps a settable fake country. Both Java handles are created during static
 * initialization, so first use needs the Android player.
 */
using System;
using UnityEngine;

public static class DeviceUtil
{

    public static AndroidJavaClass androidHelper = new AndroidJavaClass("com.ixlenia.utils.helper.Helper");

    public static AndroidJavaObject androidContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
        .GetStatic<AndroidJavaObject>("currentActivity");


    /// <summary>
    /// 获取实际国家信息，用于排除指定国家
    /// </summary>
    public static string GetCountry()
    {
        string country = androidHelper.CallStatic<string>("GetCountry",androidContext);
        // Only a null or empty native result triggers the fallback, which alone is lowercased.
        if (string.IsNullOrEmpty(country))
        {
            country = System.Globalization.RegionInfo.CurrentRegion.Name.ToLower();
        }
        return country;
    }

    // 方便测试做模拟国家过滤使用
    public static string _fakeCountry;
    public static string FakeCountry
    {
        get { return _fakeCountry; }
        set
        {
            _fakeCountry = value;
            // The setter persists and saves at once, but the getter returns only the field and
            // GetCountry never reads it.
            UnityEngine.PlayerPrefs.SetString("FAKE_COUNTRY", value);
            UnityEngine.PlayerPrefs.Save();
        }
    }
}
