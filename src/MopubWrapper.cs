using System;
using UnityEngine;
using LitJson;

/// <summary>
/// Android implementation: each call goes to a static method on a Java helper class. Loads, shows
/// and hides are queued onto the main thread through Loom, while the IsXLoaded queries run
/// synchronously on the caller's thread and return at once.
/// </summary>
public class AndroidWrapper : IMopubWrapper
{
    /// <summary>
    /// Each field opens a JNI handle to a Java class while the wrapper is being constructed. The
    /// class names must match the Android plugin, or construction throws.
    /// </summary>
    AndroidJavaObject m_javaAdManagerObj = new AndroidJavaObject("com.ixlenia.utils.mopub.AdManager");
    AndroidJavaObject m_javaNativeVideoAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.NativeVideoAd");
    AndroidJavaObject m_javaNativeBannerAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.NativeBannerAd");
    AndroidJavaObject m_javaBannerAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.BannerAD");
    AndroidJavaObject m_javaNativeCardAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.NativeCardAd");
    AndroidJavaObject m_javaRewardVideoAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.RewardVideoAD");
    AndroidJavaObject m_javaInterstitialAdObj = new AndroidJavaObject("com.ixlenia.utils.mopub.InterstitialAD");

    public void Init(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            // The key carries app key and app id joined with "|" (see MopubWrapper.Init), so the
            // Java side must split it on that character.
            m_javaAdManagerObj.CallStatic("Init", key);
        });

    }

    public void ShowSplashAD(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaAdManagerObj.CallStatic("ShowSplashAD", key);
        });
    }

    /// <summary>
    /// This check is not queued, so it can report false if the Load queued just before it has not
    /// yet run.
    /// </summary>
    public bool IsInterstitialLoaded(string key)
    {
        return m_javaInterstitialAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void LoadInterstitial(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaInterstitialAdObj.CallStatic("Load", key);
        });
    }

    public void ShowInterstitial(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaInterstitialAdObj.CallStatic("Show", key);
        });
    }

    public bool IsRewardVideoLoaded(string key)
    {
        return m_javaRewardVideoAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void LoadRewardVideo(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaRewardVideoAdObj.CallStatic("Load", key);
        });
    }

    public void ShowRewardVideo(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaRewardVideoAdObj.CallStatic("Show", key);
        });
    }

    public bool IsNativeBannerLoaded(string key)
    {
        return m_javaNativeBannerAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void HideNativeBanner(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            // Hiding native banners, full-screen natives and cards goes through AdManager, not
            // through the ad-type objects that load and show them.
            m_javaAdManagerObj.CallStatic("HideNativeBanner", key);
        });
    }

    public void LoadNativeBanner(string key, int width, int height)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaNativeBannerAdObj.CallStatic("Load", key, width, height);
        });
    }

    public void ShowNativeBanner(string key, Rect rect)
    {
        Loom.QueueOnMainThread(() =>
        {
            var jsonContent = ToJson(rect);
            m_javaNativeBannerAdObj.CallStatic("Show", key, jsonContent);
        });
    }

    public bool IsBannerLoaded(string key)
    {
        return m_javaBannerAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void LoadBanner(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaBannerAdObj.CallStatic("Load", key);
        });
    }

    public void ShowBanner(string key, Rect rect)
    {
        Loom.QueueOnMainThread(() =>
        {
            var jsonContent = ToJson(rect);
            m_javaBannerAdObj.CallStatic("Show", key, jsonContent);
        });
    }

    public void HideBanner(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaBannerAdObj.CallStatic("Hide", key);
        });
    }

    public bool IsNativeFullLoaded(string key)
    {
        return m_javaNativeVideoAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void LoadNativeFull(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaNativeVideoAdObj.CallStatic("Load", key);
        });
    }

    public void HideNativeFull(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaAdManagerObj.CallStatic("HideNativeFull", key);
        });
    }

    public void ShowNativeFull(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            // The layout type is packed into the key after "|", e.g. "unit|2". Show therefore
            // takes one string here, where the other Show calls take a key plus JSON.
            m_javaNativeVideoAdObj.CallStatic("Show", key + "|" + ADDefine.Instance().FULL_LAYOUT_TYPE);
        });
    }

    public void SetMaxNativeFullClick(int value)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaNativeVideoAdObj.CallStatic("SetMaxClickCnt", value);
        });
    }

    public bool IsNativeCardLoaded(string key)
    {
        return m_javaNativeCardAdObj.CallStatic<bool>("IsLoaded", key);
    }

    public void HideNativeCard(string key)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaAdManagerObj.CallStatic("HideNativeCard", key);
        });
    }

    public void ShowNativeCard(string key, Rect rect, Vector2 ImageSize)
    {
        Loom.QueueOnMainThread(() =>
        {
            var jsonContent = ToJson(rect, ImageSize);
            m_javaNativeCardAdObj.CallStatic("Show", key, jsonContent);
        });
    }

    public void LoadNativeCard(string key, int width, int height)
    {
        Loom.QueueOnMainThread(() =>
        {
            m_javaNativeCardAdObj.CallStatic("Load", key, width, height);
        });
    }

    /// <summary>
    /// Serialises the rect as integer JSON fields. Convert.ToInt32 rounds halves to even, so 10.5
    /// becomes 10 and 11.5 becomes 12.
    /// </summary>
    string ToJson(Rect rect)
    {
        return GameUtil.ConvertKeyValue2Json(new string[]{
            "posX", Convert.ToInt32(rect.xMin).ToString(),
            "posY", Convert.ToInt32(rect.yMin).ToString(),
            "sizeX", Convert.ToInt32(rect.width).ToString(),
            "sizeY", Convert.ToInt32(rect.height).ToString()
        });
    }

    /// <summary>
    /// Same as ToJson(Rect), with the native card's image size added as imgSizeX and imgSizeY.
    /// </summary>
    string ToJson(Rect rect, Vector2 imgSize)
    {
        return GameUtil.ConvertKeyValue2Json(new string[]{
            "posX", Convert.ToInt32(rect.xMin).ToString(),
            "posY", Convert.ToInt32(rect.yMin).ToString(),
            "sizeX", Convert.ToInt32(rect.width).ToString(),
            "sizeY", Convert.ToInt32(rect.height).ToString(),
            "imgSizeX", Convert.ToInt32(imgSize.x).ToString(),
            "imgSizeY", Convert.ToInt32(imgSize.y).ToString()
        });
    }
}
public class DefaultWrapper : IMopubWrapper
{
    bool isInterstitialLoaded = false;
    bool isNativeCardLoaded = false;
    bool isRewardLoaded = false;
    public void HideBanner(string key)
    {

    }

    public void HideNativeBanner(string key)
    {

    }

    public void HideNativeCard(string key)
    {

    }

    public void HideNativeFull(string key)
    {

    }

    public void Init(string key)
    {

    }

    public void ShowSplashAD(string key)
    {
        // A splash closes at once without firing load or impression, so listeners waiting on
        // OnSplashClose can go ahead immediately.
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key);
        MopubWrapper.GetSingleton().OnSplashClose(jsonMsg);
    }

    public bool IsBannerLoaded(string key)
    {
        return true;
    }

    public bool IsInterstitialLoaded(string key)
    {
        return isInterstitialLoaded;
    }

    public bool IsNativeBannerLoaded(string key)
    {
        return false;
    }

    public bool IsNativeCardLoaded(string key)
    {
        return isNativeCardLoaded;
    }

    public bool IsNativeFullLoaded(string key)
    {
        return false;
    }

    public bool IsRewardVideoLoaded(string key)
    {
        return isRewardLoaded;
    }

    public void LoadBanner(string key)
    {

    }

    public void LoadInterstitial(string key)
    {
        // The flag is set before the callback fires, so a listener that calls IsInterstitialLoaded
        // from OnInterstitialLoad sees true.
        isInterstitialLoaded = true;
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key);
        Loom.QueueOnMainThread(() => MopubWrapper.GetSingleton().OnInterstitialLoad(jsonMsg));

    }

    public void LoadNativeBanner(string key, int width, int height)
    {

    }

    public void LoadNativeCard(string key, int width, int height)
    {
        isNativeCardLoaded = true;
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key);
        // Routes through the native proxy's onNativeLoad. The message carries only unitId, which
        // is the only field that handler reads.
        MopubWrapper.GetSingleton().onNativeLoad(jsonMsg);
    }

    public void LoadNativeFull(string key)
    {
        // There is no full-screen native ad here, so its load fails.
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key, "errorMsg", "no fill");
        Loom.QueueOnMainThread(() => MopubWrapper.GetSingleton().onNativeFail(jsonMsg));
    }

    public void LoadRewardVideo(string key)
    {
        isRewardLoaded = true;
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key);
        Loom.QueueOnMainThread(() => MopubWrapper.GetSingleton().OnRewardAdLoad(jsonMsg));

    }

    public void SetMaxNativeFullClick(int value)
    {

    }

    public void ShowBanner(string key, Rect rect)
    {

    }

    public void ShowInterstitial(string key)
    {
        // adInfoStr is filled from a local test config so that listeners receive a non-empty ad
        // info payload.
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key, "adInfoStr", SimpleSingleton<LocalCfgManager>.GetSingleton().GetTestCfg);
        // Impression fires before close, matching the order the listeners expect from a real show.
        // Click is never simulated.
        Loom.QueueOnMainThread(() => MopubWrapper.GetSingleton().OnInterstitialImpression(jsonMsg));
        Loom.QueueOnMainThread(() => MopubWrapper.GetSingleton().OnInterstitialClose(jsonMsg));
        isInterstitialLoaded = false;

    }

    public void ShowNativeBanner(string key, Rect rect)
    {

    }

    public void ShowNativeCard(string key, Rect rect, Vector2 ImageSize)
    {
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key, "adInfoStr", SimpleSingleton<LocalCfgManager>.GetSingleton().GetTestCfg);
        MopubWrapper.GetSingleton().onNativeImpression(jsonMsg);
    }

    public void ShowNativeFull(string key)
    {

    }

    public void ShowRewardVideo(string key)
    {
        // isRewarded is the string "true". OnRewardAdClose parses it with Convert.ToBoolean, so
        // the fake show always grants the reward. No impression callback is sent.
        var jsonMsg = GameUtil.ConvertKeyValue2Json("unitId", key, "isRewarded", "true", "adInfoStr", SimpleSingleton<LocalCfgManager>.GetSingleton().GetTestCfg);
        // Cleared before the close callback, so a reload started inside OnRewardAdClose stands.
        isRewardLoaded = false;
        MopubWrapper.GetSingleton().OnRewardAdClose(jsonMsg);
    }
}
/// <summary>
/// Game-facing facade. It forwards requests to an IMopubWrapper and turns SDK callback messages
/// (JSON strings with a "unitId" field) into typed listener calls. The callback methods are looked
/// up by name from the Java side, so renaming them breaks delivery.
/// </summary>
public class MopubWrapper : MonoBehaviourSingleton<MopubWrapper>
{
    IMopubWrapper wrapper;
    public MopubWrapper()
    {
#if UNITY_ANDROID && !UNITY_EDITOR
        wrapper = new AndroidWrapper();      
#else
        wrapper = new DefaultWrapper();
#endif
    }

    public void Init()
    {
        // App key and app id are joined with "|" into one string, because IMopubWrapper.Init takes
        // a single key.
        wrapper.Init(ADDefine.Instance().AD_APPKEY + "|" + ADDefine.Instance().AD_APPID);
        GameUtil.Log("MopubWrapper init " + wrapper);

    }
    public void OnInitFinish(string isSuccess)
    {
        Debug.Log("Mopub Init Result:" + isSuccess);
    }

    /// <summary>
    /// Dispatches on the unit id. A key that matches none of the three native unit constants
    /// returns false.
    /// </summary>
    public bool IsNativeLoaded(string key)
    {
        if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == key)
            return wrapper.IsNativeFullLoaded(key);

        if (ADDefine.Instance().AD_UNIT_NATIVE_BANNER == key)
            return wrapper.IsNativeBannerLoaded(key);

        if (ADDefine.Instance().AD_UNIT_NATIVE_CARD == key)
            return wrapper.IsNativeCardLoaded(key);
        return false;
    }

    #region NativeProxy
    public interface NativeAdListener
    {
        void OnNativeLoad(string unitId);
        void OnNativeFail(string unitId, string errorMsg);
        void OnNativeImpression(string unitId, string adInfoStr);
        void OnNativeClick(string unitId, string adInfoStr);
        void OnNativeClickClose(string unitId);
        void OnNativeClose(string unitId);
    }

    NativeAdListener _nativeAdListener;
    /// <summary>
    /// Only the first listener is ever kept, and later calls are ignored. The key argument is
    /// unused, so one listener serves every native unit.
    /// </summary>
    public void SetNativeListener(string key, NativeAdListener nativeAdListener)
    {
        if (_nativeAdListener == null)
        {
            _nativeAdListener = nativeAdListener;
        }
    }

    /// <summary>
    /// Separate ifs rather than else-if: if two unit constants hold the same id, each matching
    /// native type is loaded. width and height are not passed for native full.
    /// </summary>
    public void LoadNative(string key,int width,int height)
    {
        if (ADDefine.Instance().AD_UNIT_NATIVE_CARD == key)
        {
            wrapper.LoadNativeCard(key, width, height);
        }
        if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == key)
        {
            wrapper.LoadNativeFull(key);
        }
        if (ADDefine.Instance().AD_UNIT_NATIVE_BANNER == key)
        {
            wrapper.LoadNativeBanner(key, width, height);
        }
    }
    public void ShowNative(string key, Vector2 rootPos, Vector2 rootSize, Vector2 ImageSize)
    {
        // rootPos becomes the rect's min corner, which is sent as posX and posY. Native full
        // ignores the rect entirely.
        Rect rect = new Rect(rootPos, rootSize);
        if (ADDefine.Instance().AD_UNIT_NATIVE_CARD == key)
        {
            wrapper.ShowNativeCard(key, rect, ImageSize);
        }
        if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == key)
        {
            wrapper.ShowNativeFull(key);
        }

        if (ADDefine.Instance().AD_UNIT_NATIVE_BANNER == key)
        {
            wrapper.ShowNativeBanner(key, rect);
        }
    }

    /// <summary>
    /// Returns the single shared listener whatever the key, so callers must tell units apart by the
    /// unitId passed to each callback.
    /// </summary>
    public NativeAdListener getNativeListener(string key)
    {

        return _nativeAdListener;
    }

    public void onNativeLoad(string msg)
    {
        // The (string) cast on a JsonData entry throws if the field is missing or is not a string.
        // Each handler therefore requires every field it reads.
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeLoad(adunitid);
        }
    }

    public void onNativeFail(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var errorMsg = (string)jsonData["errorMsg"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeFail(adunitid, errorMsg);
        }
    }

    public void onNativeImpression(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeImpression(adunitid, adInfo);
        }
    }

    public void onNativeClick(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeClick(adunitid, adInfo);
        }
    }

    public void onNativeClickClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeClickClose(adunitid);
        }
    }
    public void onNativeClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        NativeAdListener listener = getNativeListener(adunitid);
        if (listener != null)
        {
            listener.OnNativeClose(adunitid);
        }
    }

    public void HideNative(string key)
    {
        if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == key)
        {
            wrapper.HideNativeFull(key);
        }

        if (ADDefine.Instance().AD_UNIT_NATIVE_BANNER == key)
        {
            wrapper.HideNativeBanner(key);
        }
        if (ADDefine.Instance().AD_UNIT_NATIVE_CARD == key)
        {
            wrapper.HideNativeCard(key);
        }
    }

    internal void SetMaxNativeFullClick(int value)
    {
        wrapper.SetMaxNativeFullClick(value);
    }
    #endregion

    #region RewardAdProxy
    public interface RewardAdListener
    {
        void OnRewardAdLoad(string unitId);
        void OnRewardAdFail(string unitId, string errorMsg);
        void OnRewardAdImpression(string unitId, string adInfoStr);
        void OnRewardAdClick(string unitId, string adInfoStr);
        void OnRewardAdClose(string unitId, bool isRewarded);
    }

    RewardAdListener _rewardAdListener;
    /// <summary>
    /// Replaces any previous listener, unlike SetNativeListener, which keeps the first one.
    /// </summary>
    public void SetRewardAdListener(RewardAdListener listener)
    {
        _rewardAdListener = listener;
    }

    public void OnRewardAdLoad(string msg)
    {

        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_rewardAdListener != null)
        {
            _rewardAdListener.OnRewardAdLoad(adunitid);
        }
    }

    public void OnRewardAdFail(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var errorMsg = (string)jsonData["errorMsg"];

        if (_rewardAdListener != null)
        {
            _rewardAdListener.OnRewardAdFail(adunitid, errorMsg);
        }
    }

    public void OnRewardAdImpression(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_rewardAdListener != null)
        {
            _rewardAdListener.OnRewardAdImpression(adunitid, adInfo);
        }
    }

    public void OnRewardAdClick(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_rewardAdListener != null)
        {
            _rewardAdListener.OnRewardAdClick(adunitid, adInfo);
        }
    }

    public void OnRewardAdClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        // Convert.ToBoolean accepts only "true" or "false" (case-insensitive) and throws on
        // anything else, including an empty string.
        var bRewarded = Convert.ToBoolean((string)jsonData["isRewarded"]);

        if (_rewardAdListener != null)
        {
            _rewardAdListener.OnRewardAdClose(adunitid, bRewarded);
        }
    }
    
    internal void LoadReward(string key)
    { 
        wrapper.LoadRewardVideo(key);
    }

    internal void ShowReward(string key)
    {
        wrapper.ShowRewardVideo(key);
    }

    internal bool IsRewardLoaded(string key)
    {
        return wrapper.IsRewardVideoLoaded(key);
    }
    #endregion

    #region InterstitialProxy
    public interface InterstitialListener
    {
        void OnInterstitialLoad(string unitId);
        void OnInterstitialFail(string unitId, string errorMsg);

        void OnInterstitialImpression(string unitId, string adInfoStr);

        void OnInterstitialClick(string unitId, string adInfoStr);
        void OnInterstitialClose(string unitId);
    }

    InterstitialListener _interstitialListener;
    public void SetInterstitialListener(InterstitialListener listener)
    {
        _interstitialListener = listener;
    }

    public void OnInterstitialLoad(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_interstitialListener != null)
        {
            _interstitialListener.OnInterstitialLoad(adunitid);
        }
    }

    public void OnInterstitialFail(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var errorMsg = (string)jsonData["errorMsg"];

        if (_interstitialListener != null)
        {
            _interstitialListener.OnInterstitialFail(adunitid, errorMsg);
        }
    }

    public void OnInterstitialImpression(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_interstitialListener != null)
        {
            _interstitialListener.OnInterstitialImpression(adunitid, adInfo);
        }
    }

    public void OnInterstitialClick(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_interstitialListener != null)
        {
            _interstitialListener.OnInterstitialClick(adunitid, adInfo);
        }
    }

    public void OnInterstitialClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_interstitialListener != null)
        {
            _interstitialListener.OnInterstitialClose(adunitid);
        }
    }
    internal void LoadInterstitial(string key)
    {
        wrapper.LoadInterstitial(key);
    }

    internal void ShowInterstitial(string key)
    {
        wrapper.ShowInterstitial(key);
    }

    internal bool IsInterstitialLoaded(string key)
    {
        return wrapper.IsInterstitialLoaded(key);
    }

    #endregion

    #region BannerAdProxy
    public interface BannerListener
    {
        void OnBannerLoad(string unitId);
        void OnBannerFail(string unitId, string errorMsg);
        void OnBannerImpression(string unitId, string adInfoStr);
        void OnBannerClick(string unitId, string adInfoStr);
        void OnBannerClose(string unitId);
    }

    BannerListener _BannerListener;
    public void SetBannerListener(BannerListener listener)
    {
        _BannerListener = listener;
    }

    /// <summary>
    /// Private, unlike the other proxies' callbacks. It is still reachable by name-based message
    /// dispatch, but not by direct calls from C# code such as DefaultWrapper, which never calls it
    /// anyway.
    /// </summary>
    void OnBannerLoad(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_BannerListener != null)
        {
            _BannerListener.OnBannerLoad(adunitid);
        }
    }

    void OnBannerFail(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var errorMsg = (string)jsonData["errorMsg"];

        if (_BannerListener != null)
        {
            _BannerListener.OnBannerFail(adunitid, errorMsg);
        }
    }

    void OnBannerImpression(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_BannerListener != null)
        {
            _BannerListener.OnBannerImpression(adunitid, adInfo);
        }
    }

    void OnBannerClick(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_BannerListener != null)
        {
            _BannerListener.OnBannerClick(adunitid, adInfo);
        }
    }

    void OnBannerClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];


        if (_BannerListener != null)
        {
            _BannerListener.OnBannerClose(adunitid);
        }
    }
    public void LoadBanner(string key) {
        wrapper.LoadBanner(key);
    }

    public void ShowBanner(string key, Rect rect) {
        wrapper.ShowBanner(key, rect);
    }

    public void HideBanner(string key) {
        wrapper.HideBanner(key);
    }

    public bool IsBannerLoaded(string key) {
        return wrapper.IsBannerLoaded(key);
    }
    #endregion

    #region SplashAdProxy
    public interface SplashListener
    {
        void OnSplashLoad(string unitId);
        void OnSplashFail(string unitId, string errorMsg);

        void OnSplashImpression(string unitId, string adInfoStr);

        void OnSplashClick(string unitId, string adInfoStr);
        void OnSplashClose(string unitId);
    }

    SplashListener _SplashListener;
    public void SetSplashListener(SplashListener listener)
    {
        _SplashListener = listener;
    }

    public void OnSplashLoad(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_SplashListener != null)
        {
            _SplashListener.OnSplashLoad(adunitid);
        }
    }

    public void OnSplashFail(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var errorMsg = (string)jsonData["errorMsg"];

        if (_SplashListener != null)
        {
            _SplashListener.OnSplashFail(adunitid, errorMsg);
        }
    }

    public void OnSplashImpression(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_SplashListener != null)
        {
            _SplashListener.OnSplashImpression(adunitid, adInfo);
        }
    }

    public void OnSplashClick(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];
        var adInfo = (string)jsonData["adInfoStr"];

        if (_SplashListener != null)
        {
            _SplashListener.OnSplashClick(adunitid, adInfo);
        }
    }

    public void OnSplashClose(string msg)
    {
        JsonData jsonData = JsonMapper.ToObject(msg);
        var adunitid = (string)jsonData["unitId"];

        if (_SplashListener != null)
        {
            _SplashListener.OnSplashClose(adunitid);
        }
    }

    internal void ShowSplash(string key)
    {
        wrapper.ShowSplashAD(key);
    }
    #endregion
}
