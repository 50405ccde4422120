/*
 * Connects the game to an ad SDK through a MopubWrapper singleton, with one nested singleton per
 * ad format (splash, interstitial, rewarded, banner, native). Each format forwards load and show
 * requests to the wrapper and registers itself as the wrapper's listener, so that SDK callbacks
 * return to it. Every format passes its requests and callbacks through the shared Common
 * singleton. Common records analytics events, keeps per-unit start times and request sources, and
 * queues game callbacks and messages onto the main thread. Banner and Native place the ad over a
 * UI RectTransform by converting it to a top-left-origin screen rectangle, using a UI camera
 * cached on AdManager.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


public class AdManager : SimpleSingleton<AdManager>
{

    /// <summary>
    /// Set to true only by initSuccess, which Init calls right after the wrapper's Init returns
    /// inside the same guarded action.
    /// </summary>
    public bool isInited = false;

    /// <summary>
    /// Filled lazily by Banner.Show, Native.Load and Native.Show with the first camera tagged
    /// "uiCamera". If no such camera exists it stays null and is searched for again on the next
    /// call.
    /// </summary>
    UnityEngine.Camera uiCamera;
    public void Init()
    {
        GameUtil.LogFormat("Mopub init: Start");

        GameUtil.TryCatchAction(() =>
        {
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().Init();
            initSuccess();
        });
    }

    public void initFail(string message)
    {
        GameUtil.LogWarning("Mopub sdk init failed : " + message);
    }
    public void initSuccess()
    {
        isInited = true;
        GameUtil.Log("Mopub sdk init success ! ");
    }

    /// <summary>
    /// Converts a UI element to the screen position of its top-left corner, with y measured down
    /// from the top of the screen. For example, a pivot of (0.5, 0.5), a 200x100 rect, scale (1,
    /// 1), a screen point of (500, 800) and a screen height of 1920 give x = 500 - 100 = 400, y =
    /// 800 + 50 = 850, and then 1920 - 850 = 1070.
    /// </summary>
    private Vector2 GetLeftTopPos(UnityEngine.Camera cam, RectTransform item, Vector2 scale)
    {
        var position = item.position;
        var pos = RectTransformUtility.WorldToScreenPoint(cam, position);

        pos = GetLeftTopPos(pos, item.rect, item.pivot, scale);
        // Unity screen points grow upward from the bottom-left, so y is flipped to count from the
        // top edge.
        pos.y = Screen.height - pos.y;
        return pos;
    }
    /// <summary>
    /// Shifts a pivot-based screen point to the rect's left and top edges. The x shift uses the
    /// pivot fraction of the width. For y, rect.yMax is already the top edge's offset from the
    /// pivot, so adding it works for any pivot.y.
    /// </summary>
    private Vector2 GetLeftTopPos(Vector2 pos, UnityEngine.Rect rect, Vector2 pivot, Vector2 scale)
    {
        if (pivot.x != 0)
        {
            pos.x -= rect.width * scale.x * pivot.x;
        }
        pos.y += rect.yMax * scale.y;
        return pos;
    }
    //log 输出
    public static void Log(string tag, string message)
    {
        // Every format's log line gets a shared prefix followed by the caller's tag, so the lines
        // can be filtered together.
        GameUtil.LogFormat("AD_LAB_MOPUB MopubAdManager {0} ,{1}", tag, message);
    }
    //埋点部分
    public class Common : SimpleSingleton<Common>
    {

        /// <summary>
        /// The availability flag is not forwarded; ADS_STATE_CHANGE is sent with no payload from
        /// the main thread.
        /// </summary>
        public void OnVideoStateChange(bool avaiable)
        {
            Loom.QueueOnMainThread(()=> {
                Message.Send(MsgType.ADS_STATE_CHANGE);
            });
        }
        public void OnVideoWatch(bool isPlaying)
        {
            Loom.QueueOnMainThread(()=> {
                Message.Send(MsgType.ADS_WATCH_CHANGE, isPlaying);
            });
            
        }
        /// <summary>
        /// Builds one analytics event. An empty source is sent as the string "null", and adInfoStr
        /// is added only when it is non-empty.
        /// </summary>
        public void CollectAdData(string strEvent, string unit, string reason = "", long loadMs = -1, string source = "",string adInfoStr = "")
        {
            GameUtil.LogFormat("Ixlenia AD {0} unit:{1} reason:{2} loadTime:{3} source:{4} adInfoStr:{5}", strEvent, unit, reason, loadMs, source,adInfoStr);

            Dictionary<string, object> adsDic = AnalyticsTool.inst.GetTempDic();
            adsDic.Add("adunit", unit);
            adsDic.Add("source", string.IsNullOrEmpty(source) ? "null" : source);

            // Only request and response events carry loadTime (seconds) and msg. loadMs of -1 is
            // sent as -0.001.
            if ("AD_Request".Equals(strEvent) || "AD_Response".Equals(strEvent))
            {
                adsDic.Add("loadTime", loadMs / 1000f);
                adsDic.Add("msg", reason);
            }
            if(!string.IsNullOrEmpty(adInfoStr)){
                adsDic.Add("adInfoStr", adInfoStr);
            }

            AnalyticsTool.inst.EventBuild(strEvent, adsDic);
        }

        /// <summary>
        /// Start time in UTC milliseconds for each unit. Load and Show both overwrite it, so
        /// elapsed times are measured from whichever of the two ran last.
        /// </summary>
        private Dictionary<string, long> _loadTimeDic = new Dictionary<string, long>();

        public void SetStartTime(string key)
        {
            if (_loadTimeDic.ContainsKey(key))
            {
                _loadTimeDic[key] = GameUtil.Time.GetMillisecondsByUtcNow();
            }
            else
            {
                _loadTimeDic.Add(key, GameUtil.Time.GetMillisecondsByUtcNow());
            }
        }
        /// <summary>
        /// Returns the milliseconds elapsed since the unit's last start time, or 0 for a unit that
        /// has never started. For example, a start of 10000 and a current time of 12350 give 2350,
        /// which AD_Response reports as 2.35.
        /// </summary>
        public long GetLoadTime(string key)
        {
            if (_loadTimeDic.ContainsKey(key))
            {
                return GameUtil.Time.GetMillisecondsByUtcNow() - _loadTimeDic[key];
            }

            return 0;
        }

        /// <summary>
        /// Load events (AD_Response) report the source given to Load. Show, click and show-failure
        /// events report the source kept in _showSource.
        /// </summary>
        private Dictionary<string, string> _loadSource = new Dictionary<string, string>();

        public void SetLoadSource(string key, string source)
        {
            if (_loadSource.ContainsKey(key))
            {
                _loadSource[key] = source;
            }
            else
            {
                _loadSource.Add(key, source);
            }
        }
        public string GetLoadSource(string key)
        {

            if (_loadSource.ContainsKey(key))
            {
                return _loadSource[key];
            }
            return string.Empty;
        }
        private Dictionary<string, string> _showSource = new Dictionary<string, string>();

        public void SetShowSource(string key, string source)
        {
            if (_showSource.ContainsKey(key))
            {
                _showSource[key] = source;
            }
            else
            {
                _showSource.Add(key, source);
            }
        }
        public string GetShowSource(string key)
        {

            if (_showSource.ContainsKey(key))
            {
                return _showSource[key];
            }
            return string.Empty;
        }
        /// <summary>
        /// The AD_Request event is recorded before the start time is set, with loadMs -1 because
        /// nothing has been timed yet.
        /// </summary>
        public void Load(string unitId, string source)
        {
            CollectAdData("AD_Request", unitId,  "", -1,source);
            SetStartTime(unitId);
            SetLoadSource(unitId, source);
        }
        /// <summary>
        /// Show resets the unit's start time. The loadMs passed by a later OnShow therefore
        /// measures from this call, and so does a pending OnLoaded for the same unit.
        /// </summary>
        public void Show(string unitId, string source)
        {
            CollectAdData("AD_Require", unitId, "", -1, source);
            SetShowSource(unitId, source);
            SetStartTime(unitId);
        }
        public void OnLoaded(string unitId)
        {
            long loadMs = GetLoadTime(unitId);
            string source = GetLoadSource(unitId);
            CollectAdData("AD_Response", unitId, "success", loadMs, source);
        }
        /// <summary>
        /// The error message becomes the event's msg field. The failure callback is queued for the
        /// main thread after the event is recorded.
        /// </summary>
        public void OnLoadError(string unitId, string message, System.Action onFailed = null)
        {
            long loadMs = GetLoadTime(unitId);
            string source = GetLoadSource(unitId);
            CollectAdData("AD_Response", unitId, message, loadMs, source);

            Loom.QueueOnMainThread(()=> {
                if (onFailed != null)
                    onFailed();
            });
        }
        public void OnClick(string unitId,string adInfoStr)
        {
            string source = GetShowSource(unitId);
            CollectAdData("AD_Click", unitId, "",-1,source,adInfoStr);
        }
        /// <summary>
        /// AD_Show is neither a request nor a response, so CollectAdData writes loadMs only to the
        /// log line and not to the event. The onShow callback, which may be null, runs later on the
        /// main thread.
        /// </summary>
        public void OnShow(string unitId, System.Action onShow,string adInfoStr)
        {
            long loadMs = GetLoadTime(unitId);
            string source = GetShowSource(unitId);
            CollectAdData("AD_Show", unitId, "", loadMs, source,adInfoStr);
            Loom.QueueOnMainThread(()=> {
                if (onShow != null)
                    onShow();
            });
        }
        public void OnShowFailed(string unitId, string message, System.Action onFailed = null)
        {
            long loadMs = GetLoadTime(unitId);
            string source = GetShowSource(unitId);
            // As with AD_Show, the loadMs here appears only in the log line, because CollectAdData
            // adds loadTime only for request and response events.
            CollectAdData("AD_ShowFailed", unitId, "", loadMs, source);
            Loom.QueueOnMainThread(()=> {
                if(onFailed!=null)
                    onFailed();
            });
        }
        /// <summary>
        /// Records no analytics event. Inside a single main-thread action, the reward callback
        /// receives isRewarded before the close callback runs.
        /// </summary>
        public void OnClose(string unitId, bool isRewarded = false, System.Action<bool> onRewarded = null, System.Action onClose = null)
        {
            Loom.QueueOnMainThread(()=> {
                if (onRewarded != null)
                    onRewarded(isRewarded);
                if (onClose != null)
                    onClose();

            });
           
        }
    }
    /// <summary>
    /// The constructor registers the instance as the wrapper's splash listener, so the first
    /// GetSingleton call both creates and registers it.
    /// </summary>
    public class Splash : SimpleSingleton<Splash>, MopubWrapper.SplashListener
    {
        bool isInited;
        public Splash()
        {
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetSplashListener(this);
            isInited = true;
        }
        System.Action _onClose;
        System.Action _onShow;
        /// <summary>
        /// Each Show replaces the stored callbacks, so only the latest caller's onShow and onClose
        /// fire. The AD_Require event is recorded after the wrapper's show request.
        /// </summary>
        public void Show(string key, string source, System.Action onClose, System.Action onShow)
        {
            _onClose = onClose;
            _onShow = onShow;

            GameUtil.LogFormat("Ixlenia UpAdBoker Show {0} success", key);
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().ShowSplash(key);
            SimpleSingleton<Common>.GetSingleton().Show(key, source);
        }

        public void OnSplashLoad(string unitId)
        {
            GameUtil.LogFormat("Mopub Ad Splash load , unitId:{0}.", unitId);

            SimpleSingleton<Common>.GetSingleton().OnLoaded(unitId);
        }

        public void OnSplashFail(string unitId, string errorMsg)
        {
            GameUtil.LogFormat("Mopub Ad Splash load fail , with message: {0} , unitId:{1}", errorMsg, unitId);

            SimpleSingleton<Common>.GetSingleton().OnLoadError(unitId, errorMsg);
        }

        /// <summary>
        /// Runs the stored onShow and then sends ADS_WATCH_CHANGE with true.
        /// </summary>
        public void OnSplashImpression(string unitId,string adInfoStr)
        {
            GameUtil.Log("Mopub Ad Splash showed !");

            SimpleSingleton<Common>.GetSingleton().OnShow(unitId, _onShow,adInfoStr);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(true);
        }

        public void OnSplashClick(string unitId,string adInfoStr)
        {
            GameUtil.Log("Mopub Ad Splash Click !");

            SimpleSingleton<Common>.GetSingleton().OnClick(unitId,adInfoStr);
        }

        /// <summary>
        /// Runs the stored onClose through Common.OnClose and then sends ADS_WATCH_CHANGE with
        /// false.
        /// </summary>
        public void OnSplashClose(string unitId)
        {
            GameUtil.Log("Mopub Ad Splash Close !");

            SimpleSingleton<Common>.GetSingleton().OnClose(unitId, false, null, _onClose);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(false);
        }
    }
    public class Interstitial : SimpleSingleton<Interstitial>, MopubWrapper.InterstitialListener
    {
        bool isInited;
        /// <summary>
        /// Registers this instance as the wrapper's interstitial listener. Load calls it on first
        /// use; Show does not.
        /// </summary>
        public void Init() 
        {
           
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetInterstitialListener(this);
            isInited = true;
        }
        public void Load(string key, string source)
        {
            GameUtil.Log("Mopub inter load");

            // Only the wrapper calls sit inside the guard. Common.Load below runs and records
            // AD_Request in every case.
            GameUtil.TryCatchAction(() =>
            {
                if (!isInited)
                {
                    Init();
                }
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().LoadInterstitial(key);
            });
            SimpleSingleton<Common>.GetSingleton().Load(key, source);
        }
        public bool isAvaiable(string key)
        {
            return GameUtil.TryCatchAction(() =>
            {
                return MonoBehaviourSingleton<MopubWrapper>.GetSingleton().IsInterstitialLoaded(key);
            });
        }
        System.Action _onClose;
        System.Action _onShow;
        /// <summary>
        /// The callbacks are stored in single fields, so a second Show before the first ad closes
        /// replaces them.
        /// </summary>
        public void Show(string key, string source, System.Action onClose, System.Action onShow)
        {
            _onClose = onClose;
            _onShow = onShow;
            GameUtil.LogFormat("Ixlenia UpAdBoker Show {0} success", key);
         
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().ShowInterstitial(key);
            SimpleSingleton<Common>.GetSingleton().Show(key, source);
        }

        public void OnInterstitialLoad(string unitId)
        {
            GameUtil.LogFormat("Mopub Ad Interstitial load , unitId:{0}.", unitId);

            SimpleSingleton<Common>.GetSingleton().OnLoaded(unitId);
        }

        public void OnInterstitialFail(string unitId, string errorMsg)
        {
            GameUtil.LogFormat("Mopub Ad Interstitial load fail , with message: {0} , unitId:{1}", errorMsg, unitId);

            SimpleSingleton<Common>.GetSingleton().OnLoadError(unitId, errorMsg);
        }

        public void OnInterstitialImpression(string unitId,string adInfoStr)
        {
            GameUtil.Log("OnInterstitialImpression adInfoStr:" +adInfoStr);
            SimpleSingleton<Common>.GetSingleton().OnShow(unitId, _onShow,adInfoStr);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(true);
        }

        public void OnInterstitialClick(string unitId,string adInfoStr)
        {
            GameUtil.Log("Mopub Ad Interstitial Click !");
            SimpleSingleton<Common>.GetSingleton().OnClick(unitId, adInfoStr);
        }

        public void OnInterstitialClose(string unitId)
        {
            GameUtil.Log("Mopub Ad Interstitial Close !");

            SimpleSingleton<Common>.GetSingleton().OnClose(unitId, false, null, _onClose);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(false);
        }


    }
    /// <summary>
    /// Serves one rewarded unit, whose key is read from ADDefine when the singleton is created.
    /// </summary>
    public class Reward : SimpleSingleton<Reward>, MopubWrapper.RewardAdListener
    {

        /// <summary>
        /// Null until the first Load sets it to Common.OnVideoStateChange, so CallVideoStateChange
        /// does nothing before that.
        /// </summary>
        System.Action<bool> calleeVideoStateChange;
        System.Action<bool> onRewarded;
        System.Action onClosed;
        System.Action onShow;
        System.Action onFailed;

        public string key = ADDefine.Instance().AD_UNIT_REWARD;
        public string errorText;
        bool isInited;

        public void Init()
        {
            isInited = true;
        }
        /// <summary>
        /// On each call, Load sets the state callback if needed, registers the listener, requests
        /// the ad, reports current availability and then records AD_Request.
        /// </summary>
        public void Load(string source)
        {
            if (!isInited)
            {
                Init();
            }
            if (calleeVideoStateChange == null)
            {
                calleeVideoStateChange = SimpleSingleton<Common>.GetSingleton().OnVideoStateChange;
            }

            GameUtil.TryCatchAction(() =>
            {
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetRewardAdListener(this);
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().LoadReward(key);
            });

            // Reports availability as read right after LoadReward, before the load result arrives.
            // OnRewardAdLoad later reports true, and OnRewardAdFail reports false.
            CallVideoStateChange(isAvaiable);

            SimpleSingleton<Common>.GetSingleton().Load(key, source);
        }

        public bool isAvaiable
        {
            get
            {

                // Not guarded, unlike the other formats' availability checks, so any exception
                // from the wrapper reaches the caller.
                return MonoBehaviourSingleton<MopubWrapper>.GetSingleton().IsRewardLoaded(key);
            }
        }
        /// <summary>
        /// Stores all four callbacks for the callbacks that follow. onFailed is used only by
        /// OnRewardAdFail, the load-failure handler.
        /// </summary>
        public void Show(string source, System.Action<bool> onReward, System.Action onClose, System.Action onShow, System.Action onFailed)
        {
            this.onShow = onShow;
            this.onRewarded = onReward;
            this.onClosed = onClose;
            this.onFailed = onFailed;
            SimpleSingleton<Common>.GetSingleton().Show(key, source);

            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().ShowReward(key);
            CallVideoStateChange(isAvaiable);
        }
        /// <summary>
        /// The value is captured when the method is called and delivered later on the main thread.
        /// </summary>
        public void CallVideoStateChange(bool _isAvaiable)
        {
            Loom.QueueOnMainThread(()=> {
                if (calleeVideoStateChange != null)
                    calleeVideoStateChange(_isAvaiable);
            });
           
        }
        public void OnRewardAdLoad(string unitId)
        {
            GameUtil.LogFormat("Mopub Ad Video load , unitId:{0}.", unitId);
            SimpleSingleton<Common>.GetSingleton().OnLoaded(unitId);
            CallVideoStateChange(true);
        }

        public void OnRewardAdFail(string unitId, string errorMsg)
        {
            GameUtil.LogFormat("Mopub Ad Video load fail , with message: {0} , unitId:{1}", errorMsg, unitId);

            // Passes the onFailed given to the most recent Show, or null if Show has never been
            // called, and then reports the ad as unavailable.
            SimpleSingleton<Common>.GetSingleton().OnLoadError(unitId, errorMsg, onFailed);
            CallVideoStateChange(false);
        }

        public void OnRewardAdImpression(string unitId,string adInfoStr)
        {
            GameUtil.Log("OnRewardAdImpression adInfoStr:" +adInfoStr);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(true);
            // ADS_WATCH_CHANGE is queued before OnShow queues the game's onShow callback.
            SimpleSingleton<Common>.GetSingleton().OnShow(unitId, onShow,adInfoStr);

        }

        public void OnRewardAdClick(string unitId,string adInfoStr)
        {
            SimpleSingleton<Common>.GetSingleton().OnClick(unitId,adInfoStr);
        }
        public void OnRewardAdClose(string unitId, bool isRewarded)
        {
            GameUtil.Log("Mopub HandleRewardBasedVideoClosed event received");

            // The reward result goes to the onRewarded stored by Show before onClosed runs. After
            // that, availability is reported as false and watching as stopped.
            SimpleSingleton<Common>.GetSingleton().OnClose(unitId, isRewarded, onRewarded, onClosed);
            CallVideoStateChange(false);
            SimpleSingleton<Common>.GetSingleton().OnVideoWatch(false);
        }



    }
    /// <summary>
    /// Serves one banner unit, whose key is read from ADDefine when the singleton is created.
    /// </summary>
    public class Banner : SimpleSingleton<Banner>, MopubWrapper.BannerListener
    {
        string key = ADDefine.Instance().AD_UNIT_BANNER;

        string TAG
        {
            get { return "Banner " + key; }
        }
        /// <summary>
        /// Records AD_Request and starts the timer before asking the wrapper. The listener is
        /// registered again on every Load.
        /// </summary>
        public void Load(string source)
        {
            AdManager.Log(TAG, "Load " + source);
            SimpleSingleton<Common>.GetSingleton().Load(key, source);
            GameUtil.TryCatchAction(() =>
            {
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetBannerListener(this);
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().LoadBanner(key);
            });
        }
        public bool IsAvaiable
        {
            get
            {
                var rs = MonoBehaviourSingleton<MopubWrapper>.GetSingleton().IsBannerLoaded(key);
                AdManager.Log(TAG, "IsAvaiable " + rs);
                return rs;
            }
        }
        /// <summary>
        /// Set by HideBanner and cleared by Show. While it is set, any impression that arrives
        /// hides the banner again.
        /// </summary>
        bool isClosed;
        System.Action _onClose;
        System.Action _onShow;
        /// <summary>
        /// Places the banner over nativeUI.root. The position is the top-left screen point from
        /// GetLeftTopPos, and the size is the rect size scaled by nativeUI.scale, in the same
        /// screen coordinates.
        /// </summary>
        public void Show(UGUINativeAdUI nativeUI, string source, System.Action onShow = null, System.Action onClose = null)
        {
            AdManager.Log(TAG, "Show " + source);
            _onShow = onShow;
            _onClose = onClose;
            isClosed = false;
            if (SimpleSingleton<AdManager>.GetSingleton().uiCamera == null)
            {
                SimpleSingleton<AdManager>.GetSingleton().uiCamera = UnityEngine.Camera.allCameras.ToList().Find(c => c.tag == "uiCamera");
            }

            var scale = nativeUI.scale;
            RectTransform item = nativeUI.root;
            var pos = SimpleSingleton<AdManager>.GetSingleton().GetLeftTopPos(SimpleSingleton<AdManager>.GetSingleton().uiCamera, item, scale);
            var size = GameUtil.ScaleVector(item.rect.size, scale);
            var rect = new Rect(pos, size);

            GameUtil.LogFormat("Ixlenia UpAdbanner Show {0} success", key);
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().ShowBanner(key, rect);
            SimpleSingleton<Common>.GetSingleton().Show(key, source);
        }

        public void HideBanner(string source)
        {
            AdManager.Log(TAG, "Hide " + source);
            isClosed = true;
            CloseBanner();
        }
        /// <summary>
        /// Fires the stored onClose through Common.OnClose, then asks the wrapper to hide the unit.
        /// HideBanner and late impressions both call it.
        /// </summary>
        void CloseBanner()
        {
            AdManager.Log(TAG, "CloseBanner ");
            SimpleSingleton<Common>.GetSingleton().OnClose(key, false, null, _onClose);
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().HideBanner(key);

        }
        public void OnBannerClick(string unitId,string adInfoStr)
        {
            AdManager.Log(TAG, "OnBannerClick " + unitId);
            SimpleSingleton<Common>.GetSingleton().OnClick(unitId,adInfoStr);
        }

        public void OnBannerClose(string unitId)
        {
            AdManager.Log(TAG, "OnBannerClose " + unitId);
            // Fires the close callback only; unlike CloseBanner, it does not ask the wrapper to
            // hide anything.
            SimpleSingleton<Common>.GetSingleton().OnClose(unitId, false, null, _onClose);
        }

        /// <summary>
        /// An impression that arrives after HideBanner is treated as an automatic close, not a
        /// show, so no AD_Show event is recorded for it.
        /// </summary>
        public void OnBannerImpression(string unitId,string adInfoStr)
        {

            AdManager.Log(TAG, "OnBannerImpression " + unitId);
            if (isClosed)
            {
                GameUtil.Log("Mopub HandleAdBanner auto close on impress !");
                CloseBanner();
            }
            else
            {
                SimpleSingleton<Common>.GetSingleton().OnShow(unitId, _onShow,adInfoStr);
                GameUtil.Log("Mopub HandleAdBanner on impress !");
            }
        }

        public void OnBannerLoad(string unitId)
        {
            AdManager.Log(TAG, "OnBannerLoad " + unitId);
            SimpleSingleton<Common>.GetSingleton().OnLoaded(unitId);
        }

        public void OnBannerFail(string unitId, string errorMsg)
        {
            AdManager.Log(TAG, "OnBannerFail " + unitId + " error:" + errorMsg);
            SimpleSingleton<Common>.GetSingleton().OnLoadError(unitId, errorMsg);
        }
    }
    /// <summary>
    /// Serves several native units by key. The load-finish and close callbacks are single fields,
    /// so the latest Load or Show replaces them for every key.
    /// </summary>
    public class Native : SimpleSingleton<Native>, MopubWrapper.NativeAdListener
    {
        /// <summary>
        /// Maps each shown key to the UI it was first shown with. IsShowing reads this map, and
        /// Dispose removes entries from it.
        /// </summary>
        Dictionary<string, object> _nativeAdViews = new Dictionary<string, object>();
        System.Action<string, bool> _onLoadFinish;
        System.Action _onClose;

        /// <summary>
        /// Delivers the load result for a key on the main thread, using whichever callback the most
        /// recent Load stored.
        /// </summary>
        void CallLoadFinish(string key, bool isSuccess)
        {
            Loom.QueueOnMainThread (()=> {
                if(_onLoadFinish!=null)
                    _onLoadFinish (key, isSuccess);
            });
           
        }
        public void Load(UGUINativeAdUI nativeUI, string key, string source, System.Action<string, bool> onLoadFinish = null)
        {

            if (SimpleSingleton<AdManager>.GetSingleton().uiCamera == null)
            {
                SimpleSingleton<AdManager>.GetSingleton().uiCamera = UnityEngine.Camera.allCameras.ToList().Find(c => c.tag == "uiCamera");
            }
            // The full-screen unit comes with no UI slot and loads without a size.
            Vector2 rootSize = nativeUI ? GameUtil.ScaleVector(nativeUI.root.rect.size, nativeUI.scale) : Vector2.zero;
            GameUtil.Log("Mopub native load:"+key);
            SimpleSingleton<Common>.GetSingleton().Load(key, source);
            _onLoadFinish = onLoadFinish;
            GameUtil.TryCatchAction(() =>
            {
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetNativeListener(key, this);
                MonoBehaviourSingleton<MopubWrapper>.GetSingleton().LoadNative(key, rootSize.getIntX(), rootSize.getIntY());
            });
        }
        /// <summary>
        /// Wraps the wrapper's loaded check in GameUtil.TryCatchAction and returns its result.
        /// </summary>
        public bool IsAvaiable(string key)
        {
            return GameUtil.TryCatchAction(() =>
            {
                return MonoBehaviourSingleton<MopubWrapper>.GetSingleton().IsNativeLoaded(key);
            });
        }
        /// <summary>
        /// Stays true from the first Show of a key until Dispose runs for it; HideNative leaves it
        /// unchanged.
        /// </summary>
        public bool IsShowing(string key)
        {
            return _nativeAdViews.ContainsKey(key) && _nativeAdViews[key] != null;
        }
        public void Show(UGUINativeAdUI nativeUI, string key, string source, System.Action onClose)
        {
            _onClose = onClose;
            if (SimpleSingleton<AdManager>.GetSingleton().uiCamera == null)
            {
                SimpleSingleton<AdManager>.GetSingleton().uiCamera = UnityEngine.Camera.allCameras.ToList().Find(c => c.tag == "uiCamera");
            }

            //IMPORTANT:  get the scale which may changed 
            var scale = nativeUI.scale;
            RectTransform item = nativeUI.root;

            var pos = SimpleSingleton<AdManager>.GetSingleton().GetLeftTopPos(SimpleSingleton<AdManager>.GetSingleton().uiCamera, item, scale);
            var size = GameUtil.ScaleVector(item.rect.size, scale);
            // The image area is scaled by the same factor, so the wrapper gets the image size in
            // the same units as the ad's overall size.
            var imgSize = GameUtil.ScaleVector(nativeUI.img.rect.size, scale);
            GameUtil.LogFormat("Ixlenia UpAdbanner Show {0} success", key);

            SimpleSingleton<Common>.GetSingleton().Show(key, source);

            // Only the first UI shown for a key is kept. A later Show for that key with a
            // different UI leaves the stored entry unchanged.
            if (!_nativeAdViews.ContainsKey(key))
            {
                _nativeAdViews.Add(key, nativeUI);
            }

            GameUtil.Log("ShowNative:pos:" + pos + ", size:" + size);
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().ShowNative(key, pos, size, imgSize);

        }

        /// <summary>
        /// Only asks the wrapper to hide the ad. It records no event, fires no callback and keeps
        /// the key's entry in the map.
        /// </summary>
        public void HideNative(string key, string source)
        {
            GameUtil.Log("Mopub ADBase HideNative");
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().HideNative(key);
        }

        /// <summary>
        /// Removes the key's entry, or logs that none exists, and in either case fires the stored
        /// onClose through Common.OnClose.
        /// </summary>
        public void Dispose(string key)
        {
            GameUtil.TryCatchAction(() =>
            {
                if (_nativeAdViews.ContainsKey(key))
                {
                    GameUtil.Log("Mopub HideNative--->");
                    _nativeAdViews.Remove(key);
                  }
                else
                {
                    GameUtil.Log("Mopub upArpuNativeAdView is null");
                }
                SimpleSingleton<Common>.GetSingleton().OnClose(key, false, null, _onClose);
            });
        }

        public void OnNativeLoad(string unitId)
        {
            GameUtil.Log("Mopub Native onAdLoaded:"+unitId);
            SimpleSingleton<Common>.GetSingleton().OnLoaded(unitId);

            CallLoadFinish(unitId, true);
        }
        public void OnNativeFail(string unitId, string errorMsg)
        {
            GameUtil.Log("Mopub Native onAdLoadFail:"+unitId +", error:"+errorMsg);
            SimpleSingleton<Common>.GetSingleton().OnLoadError(unitId, errorMsg);

            CallLoadFinish(unitId, false);
        }
        public void OnNativeImpression(string unitId,string adInfoStr)
        {
            GameUtil.Log("Mopub Native onAdImpressed:"+unitId);
            // No show callback is passed, so native impressions only record AD_Show. The
            // full-screen unit also reports that watching has started.
            SimpleSingleton<Common>.GetSingleton().OnShow(unitId, null,adInfoStr);



            if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == unitId)
            {
                SimpleSingleton<Common>.GetSingleton().OnVideoWatch(true);
            }
        }
        public void OnNativeClick(string unitId,string adInfoStr)
        {
            GameUtil.Log("Mopub Native onAdClicked:"+unitId);
            SimpleSingleton<Common>.GetSingleton().OnClick(unitId,adInfoStr);
            Message.Send(MsgType.AD_CLICK, MsgSubType.AD_Native);
        }
        public void OnNativeClickClose(string unitId)
        {
        }
        /// <summary>
        /// A close from the SDK goes through Dispose, so the entry is removed and onClose fires.
        /// For the full-screen unit, watching is then reported as stopped.
        /// </summary>
        public void OnNativeClose(string unitId)
        {
            Dispose(unitId);

            if (ADDefine.Instance().AD_UNIT_NATIVE_FULL == unitId)
            {
                SimpleSingleton<Common>.GetSingleton().OnVideoWatch(false);
            }
        }
        public void SetMaxNativeFullClick (int value)
        {
            // Passes the value straight to the wrapper without checking it.
            MonoBehaviourSingleton<MopubWrapper>.GetSingleton().SetMaxNativeFullClick (value);
        }

    }
}
