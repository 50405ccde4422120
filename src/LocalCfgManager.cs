/*
 * Singleton that reads two text assets from Resources when it is built and exposes their raw text
 * as read-only properties.
 */
using UnityEngine;

public sealed class LocalCfgManager : SimpleSingleton<LocalCfgManager>
{
    public LocalCfgManager()
    {
        Initialize();
    }

    private string _keyConfig;
    /// <summary>
    /// 载入配置
    /// </summary>
    private void Initialize()
    {
        // Runs from the constructor, so both assets must exist when the singleton is first
        // created.
        _keyConfig = Resources.Load<TextAsset>("keyConfig").text;
        this.GetTestCfg = Resources.Load<TextAsset>("textCfg").text;
    }

    public string GetTestCfg { get; private set; }

    public string GetConfigCfg
    {
        get { return _keyConfig; }
    }
}
