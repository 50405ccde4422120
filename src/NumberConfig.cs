/*
 * Holds game settings as a lazily created singleton that Init replaces by deserializing a JSON
 * string with LitJson. Empty input or any parse failure leaves a fresh default instance instead,
 * and only a successful parse sets isInited and passes a present keyConfig to ADDefine.SaveData.
 */
using LitJson;
using ThirdSdk;
using UnityEngine;

[System.Serializable]
public class NumberConfig
{
    public const string KEY_REMOTE_CONFIG = "KEY_REMOTE_CONFIG";

    //配置文件是否已经加载
    public bool isInited;

    private static NumberConfig _Instance;

    public static NumberConfig Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new NumberConfig();
            }

            return _Instance;
        }

        private set { _Instance = value; }
    }

    public MonkeyConfig monkeyConfig;
    public AdConfig adConfig;
    public RateConfig rateConfig;
    public GameConfig gameConfig;
    public BattleConfig battleConfig;
    public ADDefine keyConfig;

    public float APP_RESUME_TIME_AD = 5; // 回到前台恢复时间
    public string blockAB = "";
    public int levelLimitFinishLevelRed = 50;
    public int intAdTimeDt = 120;
    public int splashAdTimeDt = 20;

    public static void Init(string json)
    {
        try
        {
            if (!string.IsNullOrEmpty(json))
            {
                _Instance = JsonMapper.ToObject<NumberConfig>(json);
                // Instances built by the getter or by the fallbacks keep isInited false, so it
                // distinguishes JSON-loaded settings from defaults.
                _Instance.isInited = true;
                if (_Instance.keyConfig != null)
                {
                    ADDefine.SaveData(_Instance.keyConfig);
                }
            }
            else
            {
                _Instance = new NumberConfig();
            }
        }
        catch (System.Exception e)
        {
            Debug.LogError(e.Message + "\n" + e.StackTrace);
            // The instance is reset here because the failure may come after _Instance was already
            // reassigned.
            _Instance = new NumberConfig();
            ThirdSDK.inst.RecordException(e);
        }
    }
}
