/*
 * Holds game-wide settings: level cap, rating thresholds, reference scene size, scene and layer
 * names, a cached scale factor, a shared end-of-frame wait and default item counts; ItemChange
 * records one item's old value and its change.
 */
using UnityEngine;
using System.Collections.Generic;

// 主程实现
public class LocalGlobalSetting
{
    /// <summary>
    /// 是否是调试模式
    /// </summary>
    public const bool IS_GAME_DEBUG = false;

    /// <summary>
    /// 左右菜单栏默认是隐藏的，改为True的话就会默认显示菜单栏
    /// </summary>
    public static bool IS_DEBUG_AUTO_RUNTIME = false;
    /// <summary>
    /// 游戏总共关卡数目
    /// </summary>
    public const int MAX_LEVEL = 450;
    public const int INT_AD_APP_START_CNT=int.MaxValue;
    public const int RATE_APP_START_CNT = 3;
    public const int APP_RATE_WEEK_PARAMT = 3;
    public const int APP_RATE_UNLOCK_PARAMT = 7;

    /// <summary>
    /// Reference resolution of 1080x1920; UGUINativeAdUI divides the screen size by these to get
    /// its scale.
    /// </summary>
    public const float SCENE_HEIGHT = 1920f;
    public const float SCENE_WIDTH = 1080f;
    
    public const string SCENE_LAUNCHER = "GameLauncher";
    public const string SCENE_HOME = "SampleScene";
    public const string SCENE_GAME = "GameScene";
    public const string SCENE_LEVEL = "LevelScene";
    public const string SCENE_LOADING = "Loading";

    /// <summary>
    /// -1 marks the factor as not yet computed; AppScaleFactor fills it from
    /// GameUtil.GetScaleFactor on first read and returns the cached value after that.
    /// </summary>
    private static float _AppScaleFactor = -1;

    public static float AppScaleFactor
    {
        get{ 
            if (_AppScaleFactor == -1)
            {
                _AppScaleFactor = GameUtil.GetScaleFactor ();
            }
            return _AppScaleFactor; 
        }
    }

    /// <summary>
    /// 邮件反馈的接收地址
    /// </summary>
    public static string EAMIL_FEEFBACE_DIR = "feedback@mail.example";

    public const string LAYER_FORWARD_UI = "ForwardUI";
    public const string DIALOG_UI = "DialogUI";
    public const string DEFAULT = "Default";
    public const string OUT_UI = "OutUI";
    public const string FORWARD_EFFECT = "ForwardEffect";

    /// <summary>
    /// One shared WaitForEndOfFrame, so coroutines can yield it without creating a new object each
    /// time.
    /// </summary>
    public static WaitForEndOfFrame Wait1FPS = new WaitForEndOfFrame();

    public static Dictionary<int ,int> defalutItems = new Dictionary<int, int>();
    public static int maxLuckyCount = 10;
}

public class ItemChange
{
    public ItemType itemType;
    public float addValue;
    public float oldValue;
}
