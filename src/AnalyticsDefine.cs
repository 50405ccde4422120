/// <summary>
/// 用于设置的值
/// </summary>
public static class AnalyticsDefine
{
    /// <summary>
    /// 设备信息
    /// </summary>
    public const string DEVICE_INFO = "Device_Info";
    /// <summary>
    /// App 启动开始
    /// vol: 启动次数
    /// </summary>
    public const string APP_LOAD_START = "APP_LOAD_START";
    /// <summary>
    /// App 启动完成
    /// loadTime: 启动完成耗时
    /// </summary>
    public const string APP_LOAD_FINISH = "APP_LOAD_FINISH";
    /// <summary>
    /// 帧率切换
    /// </summary>
    public const string SWITCH_FRAME_RATE = "Frame_Rate_Switch";
    /// <summary>
    /// 默认帧率
    /// </summary>
    public const string DEFAULT_FRAME_RATE = "Frame_Rate_Default";
    /// <summary>
    /// RED_INIT
    /// storage:弹窗的总领取次数
    /// </summary>
    public const string RED_INIT = "RED_INIT";
    /// <summary>
    /// RED_TRIGGER
    /// </summary>
    public const string RED_TRIGGER = "RED_TRIGGER";
    /// <summary>
    /// RED_GET
    /// storage:弹窗的总领取次数
    /// </summary>
    public const string RED_GET = "RED_GET";
    /// <summary>
    /// RED_OPEN_SEND
    /// </summary>
    public const string RED_OPEN_SEND = "RED_OPEN_SEND";
    /// <summary>
    /// RED_OPEN_FINISH
    /// storage:打开红包的总次数
    /// adlost: N 播放广告是否中断，N,Y
    /// reward:红包金额
    /// </summary>
    public const string RED_OPEN_FINISH = "RED_OPEN_FINISH";
    /// <summary>
    /// RED_SAVE_SEND
    /// storage:打开红包的总次数
    /// </summary>
    public const string RED_SAVE_SEND = "RED_SAVE_SEND";
    /// <summary>
    /// RED_SAVE_FINISH
    /// storage:打开红包的总次数
    /// adlost: N 播放广告是否中断，N,Y
    /// adgroup: 广告组
    /// reward: 红包金额
    /// </summary>
    public const string RED_SAVE_FINISH = "RED_SAVE_FINISH";
    /// <summary>
    /// RED_REDRAW_SEND
    /// storage: 打开红包的总次数
    /// </summary>
    public const string RED_REDRAW_SEND = "RED_REDRAW_SEND";
    /// <summary>
    /// RED_REDRAW_FINISH
    /// storage:打开红包的总次数
    /// </summary>
    public const string RED_REDRAW_FINISH = "RED_REDRAW_FINISH";
    /// <summary>
    /// RedRecieveFirst
    /// 一阶段完成，累计红包金额+前三套的需求达成
    /// </summary>
    public const string RED_RECIEVE_FIRST = "RedRecieveFirst";
    /// <summary>
    /// RedRecieveFive
    /// </summary>
    public const string RED_RECIEVE_FIVE = "RedRecieveFive";
    /// <summary>
    /// RedRecieveFifty
    /// </summary>
    public const string RED_RECIEVE_FIFTY = "RedRecieveFifty";
    /// <summary>
    /// AD_REQUEST
    /// adtype: 广告类型 Interstitial，Banner，Video
    /// adunit:填充单位
    /// adkey:1、discount：低控档；2、normal：正常档
    /// adgroup: bigo，ironsource，admob
    /// platform: AppLovin，Bigo，ProxiAd，Yandex，Admob，IronSource
    /// </summary>
    public const string AD_REQUEST = "AD_Request";
    /// <summary>
    /// AD_RESPONSE
    /// adtype: 广告类型 Interstitial，Banner，Video
    /// adkey:1、discount：低控档；2、normal：正常档
    /// network: 网络情况，有网络，无网络
    /// adunit:填充单位
    /// adgroup: bigo，ironsource，admob
    /// platform: AppLovin，Bigo，ProxiAd，Yandex，Admob，IronSource
    /// msg: 成功消息或失败原因
    /// loadTime: 加载时长
    /// adInfoStr: 广告平台返回的广告信息对象
    /// </summary>
    public const string AD_RESPONSE = "AD_Response";
    /// <summary>
    /// AD_REQUIRE
    /// type: 广告类型 Interstitial，Banner，Video
    /// level：哪一关
    /// </summary>
    public const string AD_REQUIRE = "AD_Require";
    /// <summary>
    /// AD_SHOW
    /// type: 广告类型 Interstitial，Banner，Video
    /// adkey:1、discount：低控档；2、normal：正常档
    /// network: 网络情况，有网络，无网络
    /// adgroup: bigo，ironsource，admob
    /// platform: AppLovin，Bigo，ProxiAd，Yandex，Admob，IronSource
    /// vol: 展示次数
    /// </summary>
    public const string AD_SHOW = "AD_Show";
    /// <summary>
    /// AD_SHOW_FAILED
    /// 展示失败时埋点
    /// </summary>
    public const string AD_SHOW_FAILED = "AD_ShowFailed";
    /// <summary>
    /// AD_CLICK
    /// adtype: 广告类型 Interstitial，Banner，Video
    /// adkey:1、discount：低控档；2、normal：正常档
    /// adgroup: bigo，ironsource，admob
    /// network: 网络情况，有网络，无网络
    /// type: reward
    /// platform: AppLovin，Bigo，ProxiAd，Yandex，Admob，IronSource
    /// </summary>
    public const string AD_CLICK = "AD_Click";
    /// <summary>
    /// ITEM_PRODUCE
    /// coin 金币母钱包剩余货币
    /// star 星星母钱包剩余货币
    /// diamond,钻石母钱包剩余货币
    /// ball  礼物包
    /// vitality  体力
    /// reward 获得金额
    /// page 来源
    /// 
    /// </summary>
    public const string ITEM_PRODUCE = "Item_Produce";
    /// <summary>
    /// ITEM_CONSUME
    /// page 路径枚举
    /// </summary>
    public const string ITEM_CONSUME = "Item_Consume";
    /// <summary>
    /// LEVEL_START
    /// 当前关卡
    /// spot 可复活次数
    /// star  星星数
    /// diamond,钻石数 
    /// coin 金币母钱包剩余货币
    /// life 体力
    /// extra 额外关卡限时剩余时间
    /// </summary>
    public const string LEVEL_START = "Level_Start";
    /// <summary>
    /// LEVEL_FINISH
    /// 当前关卡
    /// token 带出的buff道具
    /// type 完成状态
    /// star_win 过关奖励星星
    /// diamond_win 过关奖励钻石
    /// coin_win 过关奖励金币
    /// 
    /// </summary>
    public const string LEVEL_FINISH = "Level_Finish";
    /// <summary>
    /// LEVEL_PUNISHED
    /// token 带出的buff道具
    /// enemy 敌人Level_Punished
    /// level 等级
    /// position_x 位置
    /// position_y 位置
    /// fatal 死因枚举
    /// </summary>
    public const string LEVEL_PUNISHED = "Level_Punished";
    /// <summary>
    /// LEVEL_REVIVE
    /// payment 支付方式枚举
    /// </summary>
    public const string LEVEL_REVIVE = "Level_Revive";
    /// <summary>
    /// LEVEL_GIVEUP
    /// payment 支付方式枚举
    /// </summary>
    public const string LEVEL_GIVEUP = "Level_Giveup";
    /// <summary>
    /// LEVEL_RESTART
    /// token 带出的buff道具
    /// source 游戏枚举
    /// </summary>
    public const string LEVEL_RESTART = "Level_Restart";
    /// <summary>
    /// CHECK_UPDATE
    /// flag 游戏枚举
    /// </summary>
    public const string CHECK_UPDATE = "CHECK_UPDATE";
    /// <summary>
    /// Page_Show
    /// Page 页面名称
    /// </summary>
    public const string PAGE_SHOW = "Page_Show";
    /// <summary>
    /// Page_Close
    /// Page 页面名称
    /// </summary>
    public const string PAGE_CLOSE = "Page_Close";
    /// <summary>
    /// Button_Click
    /// 按钮按下
    /// </summary>
    public const string BUTTON_CLICK = "Button_Click";
    /// <summary>
    /// WorldMap_ChoseLevel
    /// 世界地图选择关卡
    /// </summary>
    public const string WORLDMAP_CHOSELEVEL = "WorldMap_ChoseLevel";
    /// <summary>
    /// Notification_Receive
    /// 推送通知接收
    /// </summary>
    public const string NOTIFICATION_RECEIVE = "Notification_Receive";
    /// <summary>
    ///Notification_Click
    /// 推送通知点击
    /// </summary>
    public const string NOTIFICATION_CLICK = "Notification_Click";
    /// <summary>
    ///Notification_Schedule
    /// 推送通知预定
    /// </summary>
    public const string NOTIFICATION_SCHEDULE = "Notification_Schedule";

    /// <summary>
    ///来源
    /// </summary>
    public const string SOURCE = "source";
    //展示次数
    public const string VOL = "vol";
    //本地存储问题次数
    public const string STORAGE = "storage";
    //关卡
    public const string LEVEL = "level";
    //复活次数
    public const string SPOT = "spot";
    //token用没用
    public const string TOKEN = "token";
    //奖励金多少
    public const string REWARD = "reward";
    //广告组
    public const string AD_GROUP = "adgroup";
    //广告单元
    public const string AD_UNIT = "adunit";
    //广告密钥
    public const string AD_KEY = "adkey";
    //广告类型
    public const string AD_TYPE = "adtype";
    //广告平台
    public const string PLATFORM = "platform";
    //广告加载时间
    public const string AD_LOAD_TIME = "loadTime";
    //有无网络
    public const string AD_NETWORK = "network";
    //广告状态具体信息
    public const string AD_MSG = "msg";
    //广告信息对象
    public const string AD_INFO = "adInfoStr";
    /// <summary>
    /// Parameter keys are case-sensitive strings and must match what the analytics backend expects.
    /// </summary>
    public const string MAXLV = "maxlv";
    public const string LIFE = "life";
    public const string COIN = "coin";
    public const string STAR = "star";
    public const string DIAMOND = "diamond";
    public const string BALL = "ball";
    public const string VITALITY = "vitality";
    public const string EXTRA = "extra";
    /// <summary>
    /// These are reward keys for LEVEL_FINISH, alongside TYPE for the finish state.
    /// </summary>
    public const string COIN_WIN = "coin_win";
    public const string STAR_WIN = "star_win";
    public const string DIAMOND_WIN = "diamond_win";
    //状态
    public const string TYPE = "type";
    //敌人
    public const string ENEMY = "enemy";
    /// <summary>
    /// This is the position pair for LEVEL_PUNISHED.
    /// </summary>
    public const string POSITION_X = "position_x";
    public const string POSITION_Y = "position_y";
    //死因
    public const string FATAL = "fatal";
    /// <summary>
    /// This is the key for CHECK_UPDATE.
    /// </summary>
    public const string FLAG = "flag";
    public const string PAYMENT = "payment";
    /// <summary>
    /// This is the same string as SOURCE. Passing both keys in one EventBuild call adds "source"
    /// twice, and Dictionary.Add throws.
    /// </summary>
    public const string RESTART_SOURCE = "source";

    /// <summary>
    /// This is capitalized, unlike the other keys, so "page" would be a different parameter.
    /// </summary>
    public const string PAGE = "Page";
    /// <summary>
    /// These are values for the FATAL key, not keys themselves. PUNISHED_ENEMY shares its text with
    /// the ENEMY key.
    /// </summary>
    public const string PUNISHED_FALL = "fall";
    public const string PUNISHED_ENEMY = "enemy";
    public const string PUNISHED_TIME = "tiime";
    /// <summary>
    /// These are values for PAYMENT in LEVEL_REVIVE and LEVEL_GIVEUP.
    /// </summary>
    public const string REVIVE_PAYMENT_COIN = "coin";
    public const string REVIVE_PAYMENT_VIDEOADS = "videoads";
    /// <summary>
    /// These are values for RESTART_SOURCE in LEVEL_RESTART.
    /// </summary>
    public const string RESTART_SOURCE_REVIVE = "revive";
    public const string RESTART_SOURCE_PAUSE = "pause";

    /// <summary>
    /// This is static rather than const, so it can be reassigned at runtime and cannot be used as a
    /// case label.
    /// </summary>
    public static string LEVEL_TIME = "level_time";
    #region A平台事件埋点

    ///<summary>
    ///收集到星星：collect_star
    ///</summary>
    public const string COLLECT_STAR = "collect_star";
    ///<summary>
    ///关卡开始： GameStart
    ///</summary>

    public const string GAME_START = "GameStart";
    ///<summary>
    ///关卡结束： GameFinish
    ///</summary>
    public const string GAME_FINISh = "GameFinish";
    ///<summary>
    ///游戏开始获得复活次数：GameResurrection
    ///</summary>
    public const string GAME_Resurrection = "GameResurrection";
    ///<summary>
    ///游戏重开：GameRestart
    ///</summary>
    public const string GAME_RESTART = "GameRestart";


    #endregion

}
