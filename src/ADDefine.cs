/*
 * Holds the app's ad and analytics identifiers as one JSON-mapped object. Instance() builds it
 * lazily from a copy saved in PlayerPrefs by SaveData, or from the local config string when no
 * copy exists. GetAdType maps a unit id back to a format label.
 */
using LitJson;
using UnityEngine;
using IxleniaPlugins.Ixlenia.RemoteConfig;

public class ADDefine
{
    public string UMENG_APPKEY = "UMENG_APPKEY";
    public string REYUN_APPKEY = "REYUN_APPKEY";
    public string TKDATA_APPID = "TKDATA_APPID";
    public string THINK_APPID = "THINK_APPID";
    public string THINK_APPCODE = "THINK_APPCODE";
    public string THINK_URL = "THINK_URL";

    public string FacebookAppID = "FacebookAppID";
    public string GADApplicationIdentifier = "GADApplicationIdentifier";
    public string APPSFLYER_DEV_KEY = "APPSFLYER_DEV_KEY";

    public string APP_STORE_ID = "APP_STORE_ID";
    public string AD_APPID = "AD_APPID";
    public string AD_APPKEY = "AD_APPKEY";
    public string AD_UNIT_INT_NORMAL = "AD_UNIT_INT_NORMAL";
    public string AD_UNIT_INT_RESUME = "AD_UNIT_INT_RESUME";
    public string AD_UNIT_REWARD = "AD_UNIT_REWARD";
    public string AD_UNIT_BANNER = "AD_UNIT_BANNER";
    public string AD_UNIT_NATIVE_CARD = "AD_UNIT_NATIVE_CARD";
    public string AD_UNIT_NATIVE_BANNER = "AD_UNIT_NATIVE_BANNER";
    public string AD_UNIT_NATIVE_FULL = "AD_UNIT_NATIVE_FULL";
    public string AD_UNIT_SPLASH = "AD_UNIT_SPLASH";
    public string FULL_LAYOUT_TYPE = "FULL_LAYOUT_TYPE";

    public string BuglyAppID = "BuglyAppID";
    public string WX_APP_ID = "YOUR_WX_APP_ID";
    public string WX_APP_SECRET = "YOUR_WX_APP_SECRET";
    public string WX_DOMAIN = "snsapi_userinfo";

    public bool EnableThinkSDK = false;

    static ADDefine _inst;
    public static ADDefine Instance()
    {
        if (_inst == null)
        {
            // A copy stored under "ADDefineSave" wins over the local config, which is used only
            // when that key is missing or empty.
            var str = PlayerPrefs.GetString("ADDefineSave");
            if (string.IsNullOrEmpty(str))
            {
                str = SimpleSingleton<LocalCfgManager>.GetSingleton().GetConfigCfg;
            }
            // LitJson sets only the fields named by JSON keys, so a key absent from the JSON
            // leaves that field at its initializer value.
            _inst = JsonMapper.ToObject<ADDefine>(str);
            GameUtil.Log(string.Format("load addefine:{0}", _inst));
        }
        return _inst;
    }

    /// <summary>
    /// Leaves the cached _inst unchanged, so the saved JSON is read only when Instance() next
    /// builds an instance, as in a later run.
    /// </summary>
    static public void SaveData(ADDefine data) {
        string saveData = LitJson.JsonMapper.ToJson(data);
        GameUtil.Log($"save addefine:{data}");
        PlayerPrefs.SetString("ADDefineSave", saveData);
        PlayerPrefs.Save();

    }

    /// <summary>
    /// Checks the unit fields in a fixed order and returns the first match, so if two fields hold
    /// the same id the earlier check wins. Ids matching no checked field, including
    /// AD_UNIT_INT_RESUME and AD_UNIT_NATIVE_FULL, give "NONE". Example: an id equal to
    /// AD_UNIT_NATIVE_CARD returns "NATIVE_BIGCARD".
    /// </summary>
    public string GetAdType(string unitId)
    {
        if (unitId == AD_UNIT_INT_NORMAL)
        {
            return "INT_NORMAL";
        }
        if (unitId == AD_UNIT_REWARD)
        {
            return "REWARD";
        }
        if (unitId == AD_UNIT_NATIVE_BANNER)
        {
            return "NATIVE_BANNER";
        }
        if (unitId == AD_UNIT_NATIVE_CARD)
        {
            return "NATIVE_BIGCARD";
        }
        if (unitId == AD_UNIT_SPLASH)
        {
            return "SPLASH";
        }
        if (unitId == AD_UNIT_BANNER)
        {
            return "BANNER";
        }
        return "NONE";
    }

    public override string ToString()
    {
        return JsonSplit.ConvertStringToJson(JsonMapper.ToJson(this));
    }
}
