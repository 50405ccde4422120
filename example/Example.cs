// README's example: the library jobs that no farm screen calls, each called once, with what comes back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ixlenia;
using ProtoBuf;
using ThirdSdk;
using UI;
using UnityEngine;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Every result is printed after half a second of engine time, so callbacks and coroutines that
    /// the call started have run first.
    /// </summary>
    static void Print(string what, object result)
    {
        EngineHost.Run(0.5f);
        Console.WriteLine("==> " + what + ": " + result);
    }

    // The active flag, texts, slider values and toggle states that the start's `show` prints of a view, on one line.
    static string Shown(string name)
    {
        // Standard output goes to a buffer only while the start's show command runs, and is put
        // back before the buffer is read.
        var output = Console.Out;
        var shown = new StringWriter();
        Console.SetOut(shown);
        Program.Command("show " + name);
        Console.SetOut(output);
        var lines = shown.ToString().Split('\n');
        // Keeps the view's own first line, which carries [on] or [off], plus the child lines with
        // text, slider or toggle values.
        return string.Join(" ", lines.Where(l => l == lines[0] || l.Contains("text=") || l.Contains("slider=") || l.Contains("toggle=")).Select(l => l.Trim()));
    }

    public static void Main()
    {
        // A fresh prefs file in the temp folder, deleted first, so every run starts with no saved
        // values; File.Delete does nothing when the file is absent.
        PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "farm-example-prefs.json");
        File.Delete(PlayerPrefs.FilePath);
        // Scenes and prefabs are registered before anything below pushes a view or loads a scene.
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

        AdTool.inst.RequestNative("Example");
        Print("native card loaded", AdTool.inst.IsNativeAvaiable());
        Print("native card shown", AdTool.inst.ShowNativeDefault(UGUINativeAdRoot.GetNativeUI(NativeAdType.LevelComplete), "Example"));
        AdTool.inst.HideNativeDefault("Example");
        AdTool.inst.RequestNativeFull("Example");
        Print("native full loaded", AdTool.inst.IsNativeFullAvaiable());

        Print("rate prompt", RateModel.inst.ShowRate());
        RateModel.inst.GotoRate("Example");
        Print("rate, rating", RateModel.inst.isRating);

        foreach (var type in new[] { typeof(Image), typeof(Text), typeof(Renderer) })
        {
            // The object stays inactive while its components are added, so UIGray only starts once
            // grayType has been set.
            var go = new GameObject(type.Name);
            go.SetActive(false);
            go.AddComponent(type);
            var gray = go.AddComponent<UIGray>();
            gray.grayType = type == typeof(Image) ? UIGray.GrayType.Image : type == typeof(Text) ? UIGray.GrayType.Graphic : UIGray.GrayType.Renderer;
            go.SetActive(true);
            gray.SetGray(true);
            // The material is read while gray is on, so the printed shader name is the gray one.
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

        // The UI framework's views, over the texts the launcher loads.
        LangProxy.Instance.Init(() => Console.WriteLine("==> texts loaded: " + LangProxy.Instance.isInited));
        // A known starting value, so the avatar_selected printed after the girl click shows what
        // the click stored.
        PrefsManager.SetValue("avatar_selected", 1);
        ContextManager.Instance.Push(new SettingContext());
        Print("setting view", Shown("SettingView(Clone)"));
        Program.Command("click SettingView(Clone) SettingView.OnGirlAvatarSelected");
        Print("girl avatar chosen, avatar_selected", PrefsManager.GetValue<int>("avatar_selected"));
        Program.Command("press SettingView.closeBtn");
        Print("setting view closed", Shown("SettingView(Clone)"));
        // The same BeginLoad/EndLoad bracket that Scenes.Register puts around its prefabs; btn,
        // openGo and closeGo are wired inside it.
        EngineHost.BeginLoad();
        var toggle = new GameObject("AutoToggle").AddComponent<AutoToggle>();
        toggle.btn = toggle.gameObject.AddComponent<Button>();
        toggle.openGo = new GameObject();
        toggle.closeGo = new GameObject();
        EngineHost.EndLoad();
        Program.Command("wait 0.1");
        Program.Command("press AutoToggle");
        Print("sound toggle flipped, muted", toggle.IsMuted + ", on picture shown " + toggle.openGo.activeSelf);

        // Each button closes the pause view, so a new one is pushed before every press.
        ContextManager.Instance.Push(new PauseContext(42, 1234));
        Print("pause view", Shown("PauseView(Clone)"));
        Program.Command("press PauseView.continueBtn");
        Program.Command("wait 0.2");
        Print("continue, pause view", Shown("PauseView(Clone)"));
        ContextManager.Instance.Push(new PauseContext(42, 1234));
        Program.Command("press PauseView.homeBtn");
        Print("home, dialog view", Shown("DialogView(Clone)"));
        Program.Command("press DialogView.okBtn");
        Print("confirmed, dialog view", Shown("DialogView(Clone)"));
        ContextManager.Instance.Push(new PauseContext(42, 1234));
        Program.Command("press PauseView.restartBtn");
        Program.Command("wait 0.2");
        // 脚本载体 is the object that holds every farm script in the farm scene; Unity's bool
        // conversion gives false when it is absent.
        Print("restart, farm loaded", (bool)GameObject.Find("脚本载体"));

        ContextManager.Instance.Push(new SceneLoadingContext());
        Print("loading view", Shown("SceneLoadingView(Clone)"));
        // The 0.4 sent here should come back as the loading bar's fill amount.
        Message.Send(MsgType.LOADING_PROCESS, 0.4f);
        Print("loading progress", Program.Find("SceneLoadingView.process").GetComponent<Image>().fillAmount);
        SceneLoadingContext.Pop();
        Print("loading view popped", Shown("SceneLoadingView(Clone)"));

        Print("MD5 of abc", GameUtil.MD5Util.GetMD5Hash("abc"));
        string des = GameUtil.StringSecurity.DESEncrypt("farm");
        Print("DES of farm", des + ", decrypted " + GameUtil.StringSecurity.DESDecrypt(des));
        Print("XOR of 1,2,3 with FF", BitConverter.ToString(GameUtil.Encryption.GetXorBytes(new byte[] { 1, 2, 3 }, new byte[] { 0xFF })));
        Print("Base64 of farm", GameUtil.Base64Encode("farm") + ", decoded " + GameUtil.Base64Decode(GameUtil.Base64Encode("farm")));
        // 3599 s is one second under an hour; 754 s is 12 minutes 34 seconds.
        Print("time strings of 3599 and 754 s", GameUtil.Time.GetTimeStr(3599) + ", " + GameUtil.Time.GetTimeStrToMMSS(754));
        // Index 5 is past the end of a two-element array; a null result prints as "null".
        Print("arrays combined, index 5 of 2", string.Join(",", GameUtil.CombineArray2List(new[] { 1, 2 }, new[] { 2, 3 })) + ", " + (GameUtil.GetIndex(new[] { "a", "b" }, 5) ?? "null"));
        string json = JsonUtlis.DicToJson(new Dictionary<int, string> { { 1, "a" }, { 20, "b" } });
        Print("JsonUtlis", json + ", read back " + string.Join(",", JsonUtlis.JsonToDic<int, string>(json)));
        var table = new MultiKeyDictionary<int, string, int>();
        // A single key on the indexer reaches the inner table for key 1; the second check asks for
        // a pair that was never set.
        table[1]["a"] = 5;
        Print("MultiKeyDictionary has 1,a and 1,b", table.ContainsKey(1, "a") + ", " + table.ContainsKey(1, "b"));
        var config = new MemoryStream();
        Serializer.Serialize(config, new GameConfigAll { constants = new GameConfigConstant { ITEM_COIN = 5, LB_FREE = "免费" } });
        // Serialize leaves the stream at its end, so it is rewound before reading back.
        config.Position = 0;
        var back = Serializer.Deserialize<GameConfigAll>(config);
        Print("GameConfig protobuf round trip", back.constants.ITEM_COIN + ", " + back.constants.LB_FREE);
    }
}
