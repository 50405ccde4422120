/*
 * Places and shows a native ad inside a UGUI view, scaling it from the 1080x1920 reference to the
 * screen. InitAd runs once, on enable or on the first availability change, to compute the scale
 * and view rect and to subscribe to UI open and close messages. Show and Hide take the owning
 * BaseView's safe area and source and route through SetAvaiable. SetAvaiable asks AdTool to show
 * or hide the LevelComplete ad and uses the result to toggle the placeholder, the background and
 * the banner's safe-area offset. While IsCheck is set and no ad shows, Update retries about once
 * per second.
 */
using IxleniaPlugins.Ixlenia;
using ThirdSdk;
using UI;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 基于UGUI的原生广告，自定义样式
/// </summary>
public class UGUINativeAdUI : MonoBehaviour
{
    public GameObject adbgRoot;
    public GameObject unReadyView;
    public RectTransform bg;
    public RectTransform root;
    public RectTransform icon;
    public RectTransform btn;
    public RectTransform desc;
    public RectTransform title;
    public RectTransform img;
    public NativeAdType nativeAdType = NativeAdType.None;
    [SerializeField]
    private bool isShow = false;
    private float time = 0;
    private const float IntervalCheckTime = 1f;
    public string source;

    public bool IsCheck;
    public CutoutSafeArea safeArea;

    public Color btnBgColor = Color.white;
    public Color titleColor = Color.white;
    public Color descTextColor = Color.white;
    public Color imgBgColor = Color.white;
    public Color bgColor = Color.white;

    private bool isExitAd = false;

    //启动app是否有显示过广告如果有的话，就不需要提示用户了
    private bool isFreeHint = false;

    public Vector2 scale;
    public Vector2 rootPos;
    public Vector2 rootSize;

    private bool isInitAd;
    private float height;
    public Rect viewRect;

    public bool active;
    private bool isShowWhenPause;

    private void OnEnable()
    {
        this.InitAd();
    }

    private void OnDisable()
    {
        SetAvaiable(false);
        Message.RemoveListener(MsgType.CLOSE_UI, OnUIClose);
        Message.RemoveListener(MsgType.OPEN_UI, OnUIOpen);
    }

    private void OnDestroy()
    {
        SetAvaiable(false);
    }

    private void Update()
    {
        if(this.nativeAdType != NativeAdType.None)
        {
            if (!isShow && IsCheck)
            {
                // time starts at 0, so the first frame only counts it below zero and the next
                // frame retries; after that, retries come about every IntervalCheckTime (1) second
                // until isShow turns true.
                if (time < 0)
                {
                    time = IntervalCheckTime;
                    SetAvaiable(true);
                }
                else
                {
                    time -= Time.deltaTime;
                }
            }
        }
    }

    public bool isPadScreen()
    {
        // An aspect of 0.75 or wider counts as a pad; for example, 1536x2048 gives exactly 0.75,
        // while 1080x1920 gives 0.5625.
        return (float)Screen.width / Screen.height >= 0.75f;
    }
    public void InitAd()
    {
        //只会初始化一次
        if (!isInitAd)
        {
            isInitAd = true;
            Vector2 rootRectSize = root.rect.size;
            // The unscaled root height is kept here and later used as the banner's bottom
            // safe-area offset in SetAvaiable.
            height = rootRectSize.y;
            //适配所有手机，设置广告为1080x1920
            scale = new Vector2(Screen.width / LocalGlobalSetting.SCENE_WIDTH, Screen.height / LocalGlobalSetting.SCENE_HEIGHT);
            if (nativeAdType == NativeAdType.LevelComplete)
            {
                float width = LocalGlobalSetting.SCENE_WIDTH;
                float height = LocalGlobalSetting.SCENE_HEIGHT;
                
                bool isPad = isPadScreen();
                if (isPad)
                {
                    width = LocalGlobalSetting.SCENE_HEIGHT;
                    height = LocalGlobalSetting.SCENE_HEIGHT;
                    // A pad scales both axes by the same factor. For example, a 2048-high screen
                    // gives 2048 / 1920 = 1.0667.
                    scale = new Vector2(Screen.height / width, Screen.height / height);
                }
                else
                {
                    // Non-pads scale each axis on its own; for example, 1080x2340 gives (1.0,
                    // 1.21875).
                    scale = new Vector2(Screen.width / width, Screen.height / height);
                }
                

                // This multiplies the existing local scale, so it must run only once; the isInitAd
                // guard ensures that.
                transform.localScale = (Vector2)transform.localScale * this.scale;
            }
            else
            {
                transform.localScale = (Vector2)transform.localScale * this.scale;
            }
            // rootSize is the root's unscaled size times the scale; rootPos comes from the
            // inspector field, is not changed here, and with rootSize forms viewRect.
            rootSize = GameUtil.ScaleVector(rootRectSize, scale);
            if(nativeAdType == NativeAdType.Banner)
            {
                root.anchoredPosition = new Vector2(rootPos.x, -rootPos.y + GameUtil.GetSafeArea().y);
            }
            viewRect = new Rect(rootPos, rootSize);
            // Polling stays off until Show or SetAvaiable(value, isCheck) turns it on.
            IsCheck = false;
            if(unReadyView)
            {
                this.unReadyView.SetActive(false);
            }

            if (adbgRoot)
            {
                this.adbgRoot.SetActive(false);
            }

            Message.AddListener(MsgType.CLOSE_UI, OnUIClose);
            Message.AddListener(MsgType.OPEN_UI, OnUIOpen);
        }
    }

    private void OnAdsWatchChange(object obj)
    {
        // The message payload must be a bool; it is passed on as the pause flag.
        bool isWatchVideo = (bool)obj;
        OnApplicationPause(isWatchVideo);
    }

    private void OnUIOpen(object arg)
    {

    }

    private void OnUIClose(object arg)
    {

    }

    /// <summary>
    /// 设置是否显示广告
    /// </summary>
    /// <param name="value"></param>
    private void SetAvaiable(bool value)
    {
        // Ads of type None skip everything, including InitAd.
        if(nativeAdType == NativeAdType.None)
        {
            return;
        }
        InitAd();
        // isShow is true only when AdTool actually showed the LevelComplete ad; for Banner, and
        // whenever value is false, it is false.
        this.isShow = SetAdAvaiable(value);
        if (nativeAdType == NativeAdType.Banner && safeArea)
        {
            // The offset equals the unscaled root height only while the ad is both requested and
            // shown; otherwise it is 0.
            safeArea.OfficeBottom = value && this.isShow ? height : 0;//设置安全区域
        }
        if (this.unReadyView)
        {
            // The placeholder appears only when showing was asked for but no ad came up.
            this.unReadyView.SetActive(value && !this.isShow);
        }
        if (adbgRoot)
        {
            adbgRoot.SetActive(value);
        }
        if (bg)
        {
            bg.gameObject.SetActive(this.isShow);
        }
    }

    public void SetAvaiable(bool value, bool isCheck , BaseView baseView = null , string _source = "")
    {
        Debug.LogFormat("SetAvaiable value:{0} , isCheck:{1} , view:{2} , type:{3} , source:{4}", value, isCheck, baseView, nativeAdType, _source);
        if(baseView != null)
        {
            // A BaseView replaces the safe area and the source that is passed to AdTool.
            this.safeArea = baseView.safeArea;
            this.source = baseView.source;
        }
        this.IsCheck = isCheck;
        this.SetAvaiable(value);
    }


    public void Show(BaseView baseView)
    {
        this.active = true;
        this.SetAvaiable(true , true ,baseView);
    }

    public void Hide(BaseView baseView, bool needUnReady = false)
    {
        this.active = false;
        this.SetAvaiable(false , false, baseView);
        
        // needUnReady turns the placeholder and backdrop back on after SetAvaiable(false) has
        // hidden them.
        if(needUnReady)
        {
            if (this.unReadyView)
            {
                this.unReadyView.SetActive(true);
            }
            if (adbgRoot)
            {
                adbgRoot.SetActive(true);
            }
        }
    }

    /// <summary>
    /// 检测原生广告是否有数据
    /// </summary>
    /// <returns></returns>
    private bool IsAdAvaiable()
    {
        // Only LevelComplete is checked with AdTool; Banner and None report false.
        switch(nativeAdType)
        {
            case NativeAdType.Banner:
                return false;
            case NativeAdType.LevelComplete:
                return AdTool.inst.IsNativeAvaiable();
        }
        return false;
    }

    /// <summary>
    /// 设置原生广告对应的显示接口
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    private bool SetAdAvaiable(bool value)
    {
        bool isShow = false;
        switch (nativeAdType)
        {
            case NativeAdType.Banner:
                if (value)
                {
                }
                else
                {
                }

                break;
            case NativeAdType.LevelComplete:
                if (value)
                {
                    // The callback is empty, so the show result comes only from the return value.
                    isShow = AdTool.inst.ShowNativeDefault(this , this.source , ()=>{});
                }
                else
                {
                    AdTool.inst.HideNativeDefault(this.source);
                }
                break;
        }
        return isShow;
    }

    /// 监测是否暂停广告
    private void OnApplicationPause(bool pause)
    {
    }
}
