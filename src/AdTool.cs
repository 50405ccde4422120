/*
 * Fronts the AdManager format singletons (Splash, Interstitial, Reward, Native), taking every unit
 * id from ADDefine.Instance(). Request methods load a format only when it is not already
 * available. Show methods wrap the caller's callbacks so that, on close, the same format is
 * requested again after a short delay to keep one ready. Splash and interstitial shows are
 * throttled by timestamps compared with NumberConfig intervals. IsShowing records whether a splash
 * or reward ad is on screen.
 */
using System;
using IxleniaPlugins.Ixlenia.RemoteConfig;
using UnityEngine;

public sealed class AdTool
{
    #region single instance
    private static readonly AdTool _inst;
    /// <summary>
    /// The static constructor creates the shared instance once, when the type is first used; inst
    /// only returns it.
    /// </summary>
    static AdTool()
    {
        _inst = new AdTool();
    }
    public static AdTool inst
    {
        get
        {
            return _inst;
        }
    }
    #endregion

    /// <summary>
    /// Stamped with Time.realtimeSinceStartup whenever a reward video closes.
    /// </summary>
    public float LastShowVideoTime;

    bool isAdUnlock = true;
    /// <summary>
    /// The setter also writes the value to PrefsManager under "app_is_ad_unlock"; the getter reads
    /// only the field.
    /// </summary>
    public bool IsAdUnlock
    {
        set
        {
            isAdUnlock = value;
            PrefsManager.inst.SetBool("app_is_ad_unlock", isAdUnlock);
        }
        get
        {
            return isAdUnlock;
        }
    }

    public bool IsNoAd
    {
        get
        {
            return false;
        }
    }

    bool isRewardUnlock = true;
    public bool IsRewardUnlock
    {
        get
        {
            return isRewardUnlock;
        }
        set
        {
            isRewardUnlock = value;
        }
    }

    public bool IsRemovedAds
    {
        get
        {
            return false;
        }
    }

    public AdTool()
    {
        isAdUnlock = true;
        IsRewardUnlock = true;
    }

    public void Init()
    {
        Log("Init", "");
        if (IsNoAd)
        {
            Log("Init  IsNoAd", "");
            return;
        }
        SimpleSingleton<AdManager>.GetSingleton().Init();
    }

    /// <summary>
    /// Acts only on the locked-to-unlocked change, so the "FirstUnlock" preload runs once per
    /// unlock rather than on every call.
    /// </summary>
    public void UnlockAd()
    {
        if (IsNoAd)
        {
            return;
        }

        if (!IsAdUnlock)
        {
            IsAdUnlock = true;
            RequestDefault("FirstUnlock");
        }
    }

    public void UnlockRewardAd()
    {
        if (IsNoAd)
        {
            return;
        }

        if (!IsRewardUnlock)
        {
            IsRewardUnlock = true;
            RequestReward("FirstVideoUnlock");
        }
    }

    #region   bu xing

    /// <summary>
    /// Preloads reward, native card and interstitial, in that order, all tagged with the same
    /// source.
    /// </summary>
    public void RequestDefault(string source)
    {
        Log("RequestDefault ", source);

        if (IsNoAd)
        {
            return;
        }
        RequestReward(source);
        RequestNative(source);
        RequestIntDefault(source);
    }

    #endregion

    #region splash

    /// <summary>
    /// onClose is also invoked when the cooldown skips the ad, so the caller's flow continues
    /// either way.
    /// </summary>
    public void ShowSplashAD(string source, Action onClose = null,Action onShow=null)
    {
        Log("Splash", "Show Splash Call");
        // With lastShowSplashTime starting at -2147483647, the first call sees a gap of about
        // 2.1e9 seconds and always passes. Example: last shown at 100 s, now 130 s, splashAdTimeDt
        // 60 gives 30 <= 60, so the splash is skipped.
        if ((Math.Abs(lastShowSplashTime - Time.realtimeSinceStartup)) <= NumberConfig.Instance.splashAdTimeDt)
        {
            Log("Splash", "Show Splash Time Limit");
            onClose?.Invoke();
            return;
        }

        // The time is stamped before Show, so the cooldown starts even if the ad never appears.
        lastShowSplashTime = Time.realtimeSinceStartup; 
        OnAdsWatchChange(true);
        SimpleSingleton<AdManager.Splash>.GetSingleton().Show(ADDefine.Instance().AD_UNIT_SPLASH, source, () =>
        {
            OnAdsWatchChange(false);
            onClose?.Invoke();
        },onShow);
    }
    #endregion

    #region interstitial


    public bool IsNormalAvaiable()
    {
        Log("Int IsNormalAvaiable", "");
        if (IsNoAd)
        {
            return true;
        }
        return SimpleSingleton<AdManager.Interstitial>.GetSingleton().isAvaiable(ADDefine.Instance().AD_UNIT_INT_NORMAL);
    }

    public void RequestIntDefault(string source)
    {
        Log("Int Request", source);
        if (IsNoAd)
        {
            return;
        }
        if (IsRemovedAds)
        {
            return;
        }
        if (!IsNormalAvaiable())
        {
            SimpleSingleton<AdManager.Interstitial>.GetSingleton().Load(ADDefine.Instance().AD_UNIT_INT_NORMAL, source);
        }
    }

    /// <summary>
    /// The discarded read of AdConfig.inst evaluates its getter before the interval is read from
    /// NumberConfig.
    /// </summary>
    public float intLimitTime
    {
        get
        {
            _ = AdConfig.inst;
            return NumberConfig.Instance.intAdTimeDt;
        }
    }

    /// <summary>
    /// Compares TGameData.NextLevel with the level threshold for the given type, using a fresh
    /// AdConfig when none is configured. Example: Type2 with cdt45Level 10 and NextLevel 9 gives
    /// false. Types without a case count as unlocked.
    /// </summary>
    public bool IsIntUnlock(AdConfig.IntType type)
    {
        var cfg = NumberConfig.Instance.adConfig;
        if (cfg == null)
        {
            cfg = new AdConfig();
        }

        var curLevel = TGameData.NextLevel;
        bool isIntUnlock = true;

        switch (type)
        {
            case AdConfig.IntType.Type1:
                isIntUnlock = curLevel >= cfg.cdt123Level;
                break;
            case AdConfig.IntType.Type2:
                isIntUnlock = curLevel >= cfg.cdt45Level;
                break;
            case AdConfig.IntType.Type3:
                isIntUnlock = curLevel >= cfg.cdt6Level;
                break;
            default:
                break;
        }

        return isIntUnlock;
    }

    /// <summary>
    /// Returns true, meaning blocked, when the type is not yet unlocked by level. Otherwise it is
    /// blocked while the time since the last interstitial closed is within intLimitTime, such as 30
    /// s elapsed against a 60 s limit.
    /// </summary>
    public bool IsTimeLimit(AdConfig.IntType type)
    {
        var isIntUnlock = IsIntUnlock(type);
        if (!isIntUnlock)
        {
            return true;
        }

        return (Time.realtimeSinceStartup - lastShowIntTime) <= intLimitTime;
    }

    public float lastShowSplashTime = -System.Int32.MaxValue;
    public float lastShowIntTime = -System.Int32.MaxValue;
    
    /// <summary>
    /// When no interstitial is loaded, onClose runs at once and nothing is shown.
    /// </summary>
    public void ShowIntAd(AdConfig.IntType intType, string source, Action onClose = null,Action onShow=null)
    {
Log("Int Show", source);
        IsTimeLimit(intType);

        Debug.Log("sNormalAvaiable()=" + IsNormalAvaiable());
        if (!IsNormalAvaiable())
        {
            onClose?.Invoke();
            return;
        }

        SimpleSingleton<AdManager.Interstitial>.GetSingleton().Show(ADDefine.Instance().AD_UNIT_INT_NORMAL, source, () =>
        {
            onClose?.Invoke();
            // The time is stamped after the caller's onClose has run, so the interstitial cooldown
            // counts from the close.
            lastShowIntTime = Time.realtimeSinceStartup;
            Loom.QueueOnMainThread(() =>
            {
                RequestIntDefault("IntAdClosed");
            }, 0.1f);
        },onShow);
    }
    #endregion

    #region rewardvideo
    /// <summary>
    /// The query runs through GameUtil.TryCatchAction. With isTip set and no video ready, a tip is
    /// pushed for 2 seconds.
    /// </summary>
    public bool IsRewardAvaiable(bool isTip = false)
    {
        bool ret = false;
        if (IsNoAd)
        {
            return false;
        }

        ret = GameUtil.TryCatchAction<bool>(() =>
        {
            return SimpleSingleton<AdManager.Reward>.GetSingleton().isAvaiable;
        });
        Log("RewardVideo IsAvaiable", "-" + ret);

        if (isTip && !ret)
        {
            UI.ContextManager.PushTip("正在加载视频，请稍等。", 2f);
        }

        return ret;
    }

    public void RequestReward(string source)
    {
        Log("RewardVideo Request", source);

        if (IsNoAd)
        {
            return;
        }
        // Reads the field directly; while rewards are locked nothing is loaded.
        if (!isRewardUnlock)
        {
            return;
        }
        if (!IsRewardAvaiable(false))
        {
            GameUtil.TryCatchAction(() =>
            {
                SimpleSingleton<AdManager.Reward>.GetSingleton().Load(source);
            });
        }
    }

    /// <summary>
    /// Returns true once the show request is handed to AdManager.Reward, not when a video actually
    /// plays. It returns false, with no callback fired, when rewards are locked.
    /// </summary>
    public bool ShowVideo(string source, Action onReward, Action onClosedOrFail = null, Action onShow = null,Action onFailed=null, bool isResume = true)
    {
Log("RewardVideo Show", source);

        if (IsNoAd)
        {
            return false;
        }
        if (!IsRewardUnlock)
        {
            return false;
        }

        SimpleSingleton<AdManager.Reward>.GetSingleton().Show(source, (isReward) =>
        {
            Debug.Log("show video 222");
            // onReward fires only when the reward callback reports the video earned its reward,
            // independent of the close callback.
            if (isReward)
            {
                if (onReward != null)
                {
                    Log("Reward OnReward", source);
                    onReward();
                }
            }
        }, () =>
        {
            // The close path stamps LastShowVideoTime, sends GAME_RESUME when isResume is set,
            // clears IsShowing and calls onClosedOrFail. It then schedules the next reward load.
            LastShowVideoTime = Time.realtimeSinceStartup;

            if (isResume)
            {
                Message.Send(MsgType.GAME_PLAY_STATE, MsgSubType.GAME_RESUME);
            }
            OnAdsWatchChange(false);
            if (onClosedOrFail != null)
            {
                Log("Reward onClosedOrFail", source);
                onClosedOrFail();
            }
            
            // The reload waits 0.1 s on a Timer and is then queued onto the main thread through
            // Loom.
            Timer.Register(0.1f, () =>
            {
                Loom.QueueOnMainThread(() =>
                {
                    RequestReward("RewardAdClosed");
                });
            });
            
            

        }, onShow, () =>
        {
            // The failure path resumes play but does not call onClosedOrFail or clear IsShowing.
            if (isResume)
            {
                Message.Send(MsgType.GAME_PLAY_STATE, MsgSubType.GAME_RESUME);
            }
            Log("RewardVideo Show Failed", source);
            if (onFailed != null)
            {
                onFailed();
                // Clearing the captured parameter means a repeated failure callback from this same
                // show does not call onFailed again.
                onFailed = null;
            }

        });
        return true;
    }
    #endregion

    #region native

    public bool IsNativeAvaiable()
    {
        Log("NativeDefault IsAvaiable", "");
        if (IsNoAd)
        {
            return true;
        }
        return GameUtil.TryCatchAction<bool>(()=>SimpleSingleton<AdManager.Native>.GetSingleton().IsAvaiable(ADDefine.Instance().AD_UNIT_NATIVE_CARD));
    }

    public void RequestNative(string source)
    {
        // The LevelComplete native UI is fetched before the guards and handed to Load, so the card
        // unit loads into that view.
        var nativeAdUI = UGUINativeAdRoot.GetNativeUI(NativeAdType.LevelComplete);
        Log("NativeDefault Request", source);

        if (IsNoAd)
        {
            return;
        }
        if (IsRemovedAds)
        {
            return;
        }

        Debug.Log("IsNativeAvaiable=" + IsNativeAvaiable());
        

        if (!IsNativeAvaiable())
        {
            GameUtil.TryCatchAction(() =>
            {
                SimpleSingleton<AdManager.Native>.GetSingleton().Load(nativeAdUI, ADDefine.Instance().AD_UNIT_NATIVE_CARD, source, null);
            });
        }
    }

    /// <summary>
    /// Gated by IsAdUnlock rather than the reward flag. Returns true when a card was available and
    /// the show was dispatched.
    /// </summary>
    public bool ShowNativeDefault(UGUINativeAdUI nativeAd, string source, Action onClose = null)
    {
        Log("NativeDefault Show", source);
        if (!IsAdUnlock)
        {
            return false;
        }
        bool ret = false;
        Debug.Log("IsNativeAvaiable=" + IsNativeAvaiable());
        if (IsNativeAvaiable())
        {
            GameUtil.TryCatchAction(() =>
            {
                SimpleSingleton<AdManager.Native>.GetSingleton().Show(nativeAd, ADDefine.Instance().AD_UNIT_NATIVE_CARD, source, onClose);
            });
            ret = true;
        }

        return ret;
    }

    /// <summary>
    /// After hiding, a fresh card request is queued 0.1 s later on the main thread.
    /// </summary>
    public void HideNativeDefault(string source)
    {
        Log("NativeDefault Hide", source);
        GameUtil.TryCatchAction(() =>
        {
            SimpleSingleton<AdManager.Native>.GetSingleton().HideNative(ADDefine.Instance().AD_UNIT_NATIVE_CARD, source);
        });
        Loom.QueueOnMainThread(() =>
        {
            RequestNative(source);
        }, 0.1f);
    }
    #endregion

    #region nativefull
    public bool IsNativeFullAvaiable()
    {
        Log("NativeFull isAvaiable", "");
		
        if (IsNoAd)
        {
            return true;
        }
        return GameUtil.TryCatchAction<bool>(()=>SimpleSingleton<AdManager.Native>.GetSingleton().IsAvaiable(ADDefine.Instance().AD_UNIT_NATIVE_FULL));
    }

    public bool IsNativeFullShowing()
    {
        Log("NativeFull isShowing", "");
        if (IsNoAd)
        {
            return true;
        }

        return GameUtil.TryCatchAction<bool>(()=>SimpleSingleton<AdManager.Native>.GetSingleton().IsShowing(ADDefine.Instance().AD_UNIT_NATIVE_FULL));
    }



    public void RequestNativeFull(string source)
    {
Log("NativeFull request", source);
        if (IsNoAd)
        {
            return;
        }
        if (IsRemovedAds)
        {
            return;
        }
        if (!IsNativeFullAvaiable())
        {
            // Loads with no UI view. If the full-screen unit reports a failed load, an
            // interstitial is requested with the same source as a fallback.
            SimpleSingleton<AdManager.Native>.GetSingleton().Load(null, ADDefine.Instance().AD_UNIT_NATIVE_FULL, source, (key, isSuccess) =>
            {
                if (key == ADDefine.Instance().AD_UNIT_NATIVE_FULL && !isSuccess)
                {
                    RequestIntDefault(source);
                }
            });
        }
        GameUtil.Log("RequestNativeFull");
    }

    #endregion

    /// <summary>
    /// The Conditional attribute removes calls to ShowTip unless ENABLE_AD_LOG is defined; Log
    /// below has no such condition.
    /// </summary>
    [System.Diagnostics.Conditional("ENABLE_AD_LOG")]
    public void ShowTip(string hint)
    {
        GameUtil.Log(hint);
    }

    public void Log(string tag, string source)
    {
        UnityEngine.Debug.LogFormat("AdTool tag:{0} , source:{1}.", tag, source);
    }

    //---Event---------------------------------------------------------

    public void SendEventAD(string type, string adUnit, string platform, string source)
    {
    }

    #region 广告状态监听
    private bool _isShowing;
    public bool IsShowing
    {
        get
        {
            return _isShowing;
        }
        set
        {
            GameUtil.Log("Ixlenia set IsShowing:" + value);
            _isShowing = value;
        }
    }
    /// <summary>
    /// Takes an object and casts it to bool, so it must be called with a bool value or the cast
    /// throws.
    /// </summary>
    private void OnAdsWatchChange(object obj)
    {
        var isAdOpen = (bool)obj;
        IsShowing = isAdOpen;
    }
    #endregion

}
