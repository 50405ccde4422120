using System.Collections;
using ThirdSdk;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Launcher scene: starts the SDKs, remote config, texts and ads, shows the splash ad, then opens
/// the farm.
/// </summary>
public class GameLauncher : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(Launch());
    }

    IEnumerator Launch()
    {
        LaunchView.SetProgress("", 10);
        ThirdSDK.inst.Init();
        LaunchView.SetProgress("", 30);
        // Waits for the answer or the request's timeout; a failure keeps the default config.
        yield return NumberHelper.GetSingleton().RequestRemoteConfig(null);
        LaunchView.SetProgress("", 60);
        LangProxy.Instance.Init(OnLangInit);
    }

    void OnLangInit()
    {
        LaunchView.SetProgress("", 80);
        AdTool.inst.Init();
        AdTool.inst.RequestDefault("Launcher");
        LaunchView.SetProgress("", 100);
        AdTool.inst.ShowSplashAD("Launcher", () => SceneManager.LoadScene(LocalGlobalSetting.SCENE_HOME));
    }
}
