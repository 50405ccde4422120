/// <summary>
/// Defines config groups for game timing, app rating, ad control, a step-based rate set and battle
/// timing, each with default field values. Every group's inst property reads its slot on
/// NumberConfig.Instance, creates a default object only when that slot is null, and returns the
/// slot. Callers therefore see whatever object the slot holds.
/// </summary>
public class GameConfig
{
    public static GameConfig inst
    {
        get
        {
            if (NumberConfig.Instance.gameConfig == null)
            {
                NumberConfig.Instance.gameConfig = new GameConfig();
            }
            return NumberConfig.Instance.gameConfig;
        }
    }
    
    public int levelStartFloat = 25;
    public int taskTimeDt = 1000*60;//战斗任务的时间间隔
    public int MaxSpinTimeDt = 120;//每次的转盘最大间隔
}

public class RateConfig
{
    public static RateConfig inst
    {
        get
        {
            if (NumberConfig.Instance.rateConfig == null)
            {
                NumberConfig.Instance.rateConfig = new RateConfig();
            }
            return NumberConfig.Instance.rateConfig;
        }
    }

    public bool isEnable = true;
    /// <summary>
    /// Instance copies of the LocalGlobalSetting constants with the same defaults, 3 and 7, so they
    /// can differ from the constants once the slot holds another object.
    /// </summary>
    public int APP_RATE_WEEK_PARAMT = 3;
    public int APP_RATE_UNLOCK_PARAMT = 7;
}

public class AdConfig
{
    
    public enum IntType
    {
        Type1,
        Type2,
        Type3,
    }

    public static AdConfig inst
    {
        get
        {
            if (NumberConfig.Instance.adConfig == null)
            {
                NumberConfig.Instance.adConfig = new AdConfig();
            }
            return NumberConfig.Instance.adConfig;
        }
    }
    
    //广告控制
    public int ControlStep1Lv = 90;
    /// <summary>
    /// Level thresholds pair with values by step number: 90 with 60, 95 with 30, and 98 with 0.
    /// </summary>
    public int ControlStep1Value = 60;
    public int ControlStep2Lv = 95;
    public int ControlStep2Value = 30;
    public int ControlStep3Lv = 98;
    public int ControlStep3Value = 0;

    public int cdt123Level = 3;
    public int cdt45Level = 50;
    public int cdt6Level = 80;
    public int NextLevelIntAfterLastVideoTimeDt = 10;

    public int ContinueCloseRedCnt = 5;//连续关红包次数

}

public class MonkeyConfig
{

    public static MonkeyConfig inst
    {
        get 
        {
            if(NumberConfig.Instance.monkeyConfig == null)
            {
                NumberConfig.Instance.monkeyConfig = new MonkeyConfig();
            }
            return NumberConfig.Instance.monkeyConfig;
        }
    }

    /// <summary>
    /// Every step value starts equal to defaultRate (0.25); only the level thresholds 90, 96, 98
    /// and 99 differ.
    /// </summary>
    public double defaultRate = 0.25;

    public int ControlStep1Lv = 90;
    public double ControlStep1Value = 0.25;
    public int ControlStep1Number = 6;

    public int ControlStep2Lv = 96;
    public double ControlStep2Value = 0.25;

    public int ControlStep3Lv = 98;
    public double ControlStep3Value = 0.25;

    public int ControlStep4Lv = 99;
    public double ControlStep4Value = 0.25;
    public bool ActiveNotice = true;

    public double RedPackMinValue = 100;
    public double RedPackMaxValue = 150;
}

public class BattleConfig
{
    public static BattleConfig inst
    {
        get
        {
            if (NumberConfig.Instance.battleConfig == null)
            {
                NumberConfig.Instance.battleConfig = new BattleConfig();
            }
            return NumberConfig.Instance.battleConfig;
        }
    }
    
    public int changeGroupTimeDt = 20 * 60 * 1000;//战斗分组的时间间隔
    
    /// <summary>
    /// 60 * 9 = 540 and 60 * 11 = 660, so the heart interval range is 540 to 660, nine to eleven
    /// minutes if counted in seconds.
    /// </summary>
    public int HEART_DT_MIN = 60 * 9;//体力心的最小间隔
    public int HEART_DT_MAX = 60 * 11;//体力心的最大间隔
}
