using System;
using System.Collections.Generic;
using ThirdSdk;

/// <summary>
/// 统计数据
/// </summary>

public class AnalyticsTool
{
    #region 单例

    private static readonly AnalyticsTool _inst;

    static AnalyticsTool()
    {
        _inst = new AnalyticsTool();
    }

    private AnalyticsTool()
    {

    }

    public static AnalyticsTool inst
    {
        get { return _inst; }
    }

    #endregion

    #region 获取详细信息参数字典

    private Dictionary<string, object> tempDictionary = new Dictionary<string, object>();

    public Dictionary<string, object> GetTempDic()
    {
        tempDictionary.Clear();
        return tempDictionary;
    }
    #endregion
    #region 新的统计接口
    /// <summary>
    /// 要求参数为奇数个，参数由eventType开始，依次为key,value,key, value...
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="eventParams"></param>
    public void EventBuild(string eventType, params object[] eventParams)
    {
        Dictionary<string, object> eventParameter = GetTempDic();
        if (eventParams.Length % 2 == 0)
        {
            for (int i = 0; i < eventParams.Length; i += 2)
            {
                object eventKey = eventParams[i];
                object eventValue = eventParams[i + 1];
                eventParameter.Add(Convert.ToString(eventKey), eventValue);
            }
            EventBuild(eventType, eventParameter);
        }
    }

    public void EventBuild(string eventType, Dictionary<string, object> eventParameter)
    {
#if ENABLE_LOG
        if (UnityEngine.Debug.unityLogger.logEnabled)
        {
            string logText = string.Format("\nEventMap: {0}\n----------------\n", eventType);
            string eventParameterStr = "";
            if (eventParameter.Count > 0)
            {
                foreach (var pair in eventParameter)
                {
                    string key = pair.Key;
                    object value = pair.Value;

                    if (!String.IsNullOrEmpty(eventParameterStr))
                        eventParameterStr += "\n";
                    eventParameterStr += key + ":" + value.ToString();
                }
                logText += string.Format("{0}\n----------------\n", eventParameterStr);
            }
            GameUtil.Log(logText);
        }
#endif
        Dictionary<string, object> umparams = new Dictionary<string, object>();
        if (eventParameter != null)
        {
            foreach (var item in eventParameter)
            {
                umparams.Add(item.Key, item.Value.ToString());
            }
        }
        
        ThirdSDK.inst.SendAnalyticsEvent(eventType , umparams);
    }

    public void EventBuild(string eventType)
    {
        ThirdSDK.inst.SendAnalyticsEvent(eventType, null);
    }
    #endregion

    #region 设备信息

    public void CheckSendDeviceInfo()
    {
    }

    public Dictionary<string, object> GetDeviceInfo()
    {
        string DeviceId = UnityEngine.SystemInfo.deviceUniqueIdentifier;
        string DeviceName = UnityEngine.SystemInfo.deviceName;
        string DeviceModel = UnityEngine.SystemInfo.deviceModel;
        string ProcessorType = UnityEngine.SystemInfo.processorType;
        string ProcessorCount = UnityEngine.SystemInfo.processorCount.ToString();
        string MemorySize = UnityEngine.SystemInfo.systemMemorySize.ToString();
        string OperatingSystem = UnityEngine.SystemInfo.operatingSystem;

        string IOSGeneration = string.Empty;
        string IOSSystemVersion = string.Empty;
        string IOSVendorIdentifier = string.Empty;


        string version = UnityEngine.Application.version;
        string Platform = UnityEngine.Application.platform.ToString();
        string systemLanguage = UnityEngine.Application.systemLanguage.ToString();
        string UnityVersion = UnityEngine.Application.unityVersion;
        string InstallMode = UnityEngine.Application.installMode.ToString();
        string SandboxType = UnityEngine.Application.sandboxType.ToString();

        string ScreenWidth = UnityEngine.Screen.width.ToString();
        string ScreenHeight = UnityEngine.Screen.height.ToString();
        string ScreenDPI = UnityEngine.Screen.dpi.ToString();
        string ScreenOrientation = UnityEngine.Screen.orientation.ToString();
        string ScreenResolution = string.Format("{0} x {1} @ {2}Hz",
                UnityEngine.Screen.currentResolution.width.ToString(),
                UnityEngine.Screen.currentResolution.height.ToString(),
                UnityEngine.Screen.currentResolution.refreshRate.ToString());
        
        string UseWifi  = (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.ReachableViaLocalAreaNetwork).ToString();

        string GraphicsDeviceID = UnityEngine.SystemInfo.graphicsDeviceID.ToString();
        string GraphicsDeviceName = UnityEngine.SystemInfo.graphicsDeviceName;
        string GraphicsDeviceType = UnityEngine.SystemInfo.graphicsDeviceType.ToString();
        string GraphicsDeviceVendor = UnityEngine.SystemInfo.graphicsDeviceVendor;
        string GraphicsDeviceVendorID = UnityEngine.SystemInfo.graphicsDeviceVendorID.ToString();
        string GraphicsDeviceVersion = UnityEngine.SystemInfo.graphicsDeviceVersion;
        string GraphicsMemorySize = UnityEngine.SystemInfo.graphicsMemorySize.ToString();

        Dictionary<string, object> deviceInfo = GetTempDic();

        deviceInfo["DeviceId"] = DeviceId;
        deviceInfo["DeviceName"] = DeviceName;
        deviceInfo["DeviceModel"] = DeviceModel;
        deviceInfo["ProcessorType"] = ProcessorType;
        deviceInfo["ProcessorCount"] = ProcessorCount;
        deviceInfo["MemorySize"] = MemorySize;
        deviceInfo["OperatingSystem"] = OperatingSystem;

        deviceInfo["IOSGeneration"] = IOSGeneration;
        deviceInfo["IOSSystemVersion"] = IOSSystemVersion;
        deviceInfo["IOSVendorIdentifier"] = IOSVendorIdentifier;

        deviceInfo["version"] = version;
        deviceInfo["Platform"] = Platform;
        deviceInfo["systemLanguage"] = systemLanguage;
        deviceInfo["UnityVersion"] = UnityVersion;
        deviceInfo["InstallMode"] = InstallMode;
        deviceInfo["SandboxType"] = SandboxType;

        deviceInfo["ScreenWidth"] = ScreenWidth;
        deviceInfo["ScreenHeight"] = ScreenHeight;
        deviceInfo["ScreenDPI"] = ScreenDPI;
        deviceInfo["ScreenOrientation"] = ScreenOrientation;
        deviceInfo["ScreenResolution"] = ScreenResolution;

        deviceInfo["UseWifi"] = UseWifi;

        deviceInfo["GraphicsDeviceID"] = GraphicsDeviceID;
        deviceInfo["GraphicsDeviceName"] = GraphicsDeviceName;
        deviceInfo["GraphicsDeviceType"] = GraphicsDeviceType;
        deviceInfo["GraphicsDeviceVendor"] = GraphicsDeviceVendor;
        deviceInfo["GraphicsDeviceVendorID"] = GraphicsDeviceVendorID;
        deviceInfo["GraphicsDeviceVersion"] = GraphicsDeviceVersion;
        deviceInfo["GraphicsMemorySize"] = GraphicsMemorySize;

        return deviceInfo;
    }

    #endregion
}
