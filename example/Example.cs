// README's example: the library jobs that no farm screen calls, each called once, with what comes back.
using System;
using System.IO;
using System.Linq;
using ThirdSdk;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    static void Print(string what, object result)
    {
        EngineHost.Run(0.5f);
        Console.WriteLine("==> " + what + ": " + result);
    }

    public static void Main()
    {
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "farm-example-prefs.json");
        File.Delete(PlayerPrefs.FilePath);
        Scenes.Register();
        ThirdSDK.inst.Init();
        AdTool.inst.Init();

        AdTool.inst.RequestIntDefault("Example");
        Print("interstitial loaded", AdTool.inst.IsNormalAvaiable());
        AdTool.inst.ShowIntAd(AdConfig.IntType.Type1, "Example", () => Console.WriteLine("==> interstitial closed"));
        Print("interstitial time-limited", AdTool.inst.IsTimeLimit(AdConfig.IntType.Type1));

        AdTool.inst.RequestReward("Example");
        Print("video loaded", AdTool.inst.IsRewardAvaiable());
        Print("video shown", AdTool.inst.ShowVideo("Example", () => Console.WriteLine("==> video rewarded")));

        AdTool.inst.ShowSplashAD("Example", () => Console.WriteLine("==> splash closed"));
        Print("splash", "shown");

        AdTool.inst.RequestNative("Example");
        Print("native card loaded", AdTool.inst.IsNativeAvaiable());
        Print("native card shown", AdTool.inst.ShowNativeDefault(UGUINativeAdRoot.GetNativeUI(NativeAdType.LevelComplete), "Example"));
        AdTool.inst.HideNativeDefault("Example");
        AdTool.inst.RequestNativeFull("Example");
        Print("native full loaded", AdTool.inst.IsNativeFullAvaiable());

        Print("rate prompt", RateModel.inst.ShowRate());
        RateModel.inst.GotoRate("Example");
        Print("rate", "store opened");

        foreach (var type in new[] { typeof(Image), typeof(Text), typeof(Renderer) })
        {
            var go = new GameObject(type.Name);
            go.SetActive(false);
            go.AddComponent(type);
            var gray = go.AddComponent<UIGray>();
            gray.grayType = type == typeof(Image) ? UIGray.GrayType.Image : type == typeof(Text) ? UIGray.GrayType.Graphic : UIGray.GrayType.Renderer;
            go.SetActive(true);
            gray.SetGray(true);
            var on = go.GetComponent<Renderer>() ? go.GetComponent<Renderer>().material : go.GetComponent<Graphic>().material;
            gray.SetGray(false);
            Print("gray " + type.Name, on.shader.name);
        }

        var notification = new AndroidNotification();
        notification.Register(1, "harvest", "Farm", "Your crops are ripe", DateTime.Now.AddHours(1), false);
        notification.ClearAll();

        NumberConfig.Init("{\"intAdTimeDt\":60,\"adConfig\":{\"cdt123Level\":0}}");
        Print("remote config", "inited " + NumberConfig.Instance.isInited + ", intAdTimeDt " + NumberConfig.Instance.intAdTimeDt);
        Print("device", string.Join(", ", AnalyticsTool.inst.GetDeviceInfo().Take(6).Select(p => p.Key + "=" + p.Value)));
    }
}
