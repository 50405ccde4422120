using System;
using System.Collections.Generic;
using ThirdSdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests
{
    /// <summary>
    /// Splitting on the phrase gives one more piece than there are matches, hence the minus one:
    /// "a,b,a" split on "a" gives three pieces, so two matches. Overlapping matches count once.
    /// </summary>
    static int Count(string text) => Game.Log.Split(text).Length - 1;

    static int At(string text)
    {
        // Ordinal matching compares characters exactly, so culture settings cannot move or hide a
        // match.
        int i = Game.Log.IndexOf(text, StringComparison.Ordinal);
        Assert.True(i >= 0, "missing: " + text);
        return i;
    }

    static ADDefine Keys => ADDefine.Instance();

    /// <summary>
    /// The analytics test shows that ThinkingAnalytics Track lines appear only after
    /// ThirdSDK.inst.Init, so ads set up here also log those lines.
    /// </summary>
    static void StartAds()
    {
        Game.Start();
        ThirdSDK.inst.Init();
        AdTool.inst.Init();
    }

    [Fact]
    public void LauncherStartsSdkConfigTextsAndAds_ShowsTheSplashAndOpensTheFarm()
    {
        Game.Start("GameLauncher");
        // Three seconds cover the remote-config request, the splash ad and the switch into the
        // game.
        Game.Run("wait 3");

        Assert.NotNull(Game.Get<TestWeb>());
        Assert.Contains("ThinkingAnalytics Track: APP_Open {}", Game.Log);
        // The config request event has to be logged before its success event.
        Assert.True(At("TKData SendAnalyticsEvent: REMOTE_CONFIG_SEND") < At("EventMap: REMOTE_CONFIG_SUCCEED"));
        Assert.True(NumberConfig.Instance.isInited);
        Assert.Equal(30, NumberConfig.Instance.intAdTimeDt);
        Assert.True(LangProxy.Instance.hasInit);
        Assert.True(SimpleSingleton<AdManager>.GetSingleton().isInited);
        Assert.True(AdTool.inst.IsNormalAvaiable() && AdTool.inst.IsRewardAvaiable() && AdTool.inst.IsNativeAvaiable());
        Assert.Contains("AD_Require unit:placeholder-unit-splash reason: loadTime:-1 source:Launcher", Game.Log);
        // The splash close must be logged before the game's own start-up line, so the game waits
        // for the splash to be dismissed.
        Assert.True(At("Mopub Ad Splash Close !") < At("第一次进入游戏"));
        Assert.False(AdTool.inst.IsShowing);

        // A second splash inside splashAdTimeDt closes at once without showing.
        int closed = 0;
        // This call falls inside splashAdTimeDt of the launcher splash, so the callback runs at
        // once and no second splash load is required.
        AdTool.inst.ShowSplashAD("Again", () => closed++);
        Assert.Equal(1, closed);
        Assert.Equal(1, Count("AD_Require unit:placeholder-unit-splash"));

        // With the server down the config request fails: the defaults stay and the farm still opens.
        Game.Start("GameLauncher", withServer: false);
        Game.Run("wait 3");
        Assert.Contains("EventMap: REMOTE_CONFIG_ERROR", Game.Log);
        // With the request failed, isInited stays false and the default values remain.
        Assert.False(NumberConfig.Instance.isInited);
        Assert.Equal(120, NumberConfig.Instance.intAdTimeDt);
        Assert.NotNull(Game.Get<TestWeb>());

        // A request with a callback calls it back when it ends, on the error branch and on success.
        int done = 0;
        // RequestRemoteConfig is a coroutine, so it needs a MonoBehaviour to run on; TestWeb in
        // the scene hosts it. The server is still down here, so this run takes the error branch.
        Game.Get<TestWeb>().StartCoroutine(NumberHelper.GetSingleton().RequestRemoteConfig(() => done++));
        Game.Run("wait 1");
        Assert.Equal(1, done);
        // With the server up, the second request succeeds, calls back and marks the config as
        // inited.
        Game.server.Start();
        Game.Get<TestWeb>().StartCoroutine(NumberHelper.GetSingleton().RequestRemoteConfig(() => done++));
        Game.Run("wait 1");
        Assert.Equal(2, done);
        Assert.True(NumberConfig.Instance.isInited);
    }

    [Fact]
    public void Interstitial_LoadsShowsClosesAndReloads_NothingLoadedClosesAtOnce()
    {
        StartAds();
        int closed = 0;
        // No interstitial is loaded yet, so the close callback runs immediately and no AD_Require
        // is logged.
        AdTool.inst.ShowIntAd(AdConfig.IntType.Type1, "Early", () => closed++);
        Assert.Equal(1, closed);
        Assert.Equal(0, Count("AD_Require"));

        AdTool.inst.RequestIntDefault("Pause");
        Game.Run("wait 0.1");
        Assert.True(AdTool.inst.IsNormalAvaiable());
        // Once an ad is loaded, the callback waits for the ad to close, so closed stays at 1 until
        // about 0.05 s later.
        AdTool.inst.ShowIntAd(AdConfig.IntType.Type1, "Pause", () => closed++);
        Assert.Equal(1, closed);
        Game.Run("wait 0.06");
        Assert.Equal(2, closed);
        // lastShowIntTime is stamped within 0.05 s of the close; it feeds the interval check in
        // IsTimeLimit.
        Assert.Equal(Time.realtimeSinceStartup, AdTool.inst.lastShowIntTime, 0.05f);
        // Showing uses up the loaded ad, and the close starts a new load, tagged with the source
        // IntAdClosed.
        Assert.False(AdTool.inst.IsNormalAvaiable());
        Game.Run("wait 0.1");
        Assert.True(AdTool.inst.IsNormalAvaiable());

        // Every step reaches AnalyticsTool in order, with its source; only the show goes on to ThinkingAnalytics.
        Assert.True(At("AD_Request unit:placeholder-unit-int-normal") < At("AD_Response unit:placeholder-unit-int-normal"));
        Assert.True(At("AD_Require unit:placeholder-unit-int-normal") < At("AD_Show unit:placeholder-unit-int-normal"));
        Assert.Contains("EventMap: AD_Response\n----------------\nadunit:placeholder-unit-int-normal\nsource:Pause", Game.Log);
        Assert.Contains("ThinkingAnalytics Track: AD_Show_INT_NORMAL {adunit=placeholder-unit-int-normal, source=Pause, adInfoStr={\"network\":\"default\"}}", Game.Log);
        Assert.Contains("AD_Request unit:placeholder-unit-int-normal reason: loadTime:-1 source:IntAdClosed", Game.Log);
        // "Track: AD_Re" covers AD_Request, AD_Response and AD_Require at once, so none of them
        // reaches ThinkingAnalytics.
        Assert.DoesNotContain("Track: AD_Re", Game.Log);
    }

    [Fact]
    public void IntUnlockAndTimeLimit_FollowAdConfigLevelsAndInterval()
    {
        Game.Start();
        // intAdTimeDt of 1 s makes the interval check short enough to test. At next level 3, Type1
        // is unlocked and Type2 is not, so the types follow different level thresholds from
        // adConfig.
        NumberConfig.Init("{\"intAdTimeDt\":1,\"adConfig\":{\"cdt123Level\":2,\"cdt45Level\":4,\"cdt6Level\":6}}");
        TGameData.NextLevel = 3;
        Assert.True(AdTool.inst.IsIntUnlock(AdConfig.IntType.Type1));
        Assert.False(AdTool.inst.IsIntUnlock(AdConfig.IntType.Type2));
        Assert.False(AdTool.inst.IsTimeLimit(AdConfig.IntType.Type1));
        Assert.True(AdTool.inst.IsTimeLimit(AdConfig.IntType.Type2));
        TGameData.NextLevel = 6;
        Assert.True(AdTool.inst.IsIntUnlock(AdConfig.IntType.Type3));

        // With the last show stamped now and a 1 s interval, the check still blocks at 0.9 s and
        // is clear at 1.1 s.
        AdTool.inst.lastShowIntTime = Time.realtimeSinceStartup;
        Game.Run("wait 0.9");
        Assert.True(AdTool.inst.IsTimeLimit(AdConfig.IntType.Type3));
        Game.Run("wait 0.2");
        Assert.False(AdTool.inst.IsTimeLimit(AdConfig.IntType.Type3));

        // Without a configured adConfig the defaults apply: level 3 unlocks Type1 only.
        NumberConfig.Init("{}");
        TGameData.NextLevel = 3;
        Assert.True(AdTool.inst.IsIntUnlock(AdConfig.IntType.Type1));
        Assert.False(AdTool.inst.IsIntUnlock(AdConfig.IntType.Type2));
    }

    [Fact]
    public void RewardVideo_RewardsThenClosesResumesAndReloads_LockedReturnsFalse()
    {
        StartAds();
        var got = new List<object>();
        Action<object> onState = got.Add;
        // The listener collects every GAME_PLAY_STATE message sent during the show. The finally
        // block removes it so later tests do not feed this list.
        Message.AddListener(MsgType.GAME_PLAY_STATE, onState);
        try
        {
            AdTool.inst.RequestReward("Shop");
            Game.Run("wait 0.1");
            Assert.True(AdTool.inst.IsRewardAvaiable());
            Assert.Contains("EventMap: AD_Response\n----------------\nadunit:placeholder-unit-reward\nsource:Shop", Game.Log);
            var order = new List<string>();
            // ShowVideo returns true when it shows an ad; the reward callback runs before the
            // close callback.
            Assert.True(AdTool.inst.ShowVideo("Shop", () => order.Add("reward"), () => order.Add("close")));
            Game.Run("wait 0.06");
            Assert.Equal(new[] { "reward", "close" }, order);
            // The close sends exactly one play-state message, GAME_RESUME.
            Assert.Equal(new object[] { MsgSubType.GAME_RESUME }, got);
            Assert.False(AdTool.inst.IsRewardAvaiable());
            Game.Run("wait 0.2");
            Assert.True(AdTool.inst.IsRewardAvaiable());
            // The reward close starts the next load, tagged with the source RewardAdClosed.
            Assert.Contains("AD_Request unit:placeholder-unit-reward reason: loadTime:-1 source:RewardAdClosed", Game.Log);

            // With rewards locked, ShowVideo returns false, runs neither callback and requires no
            // ad, so the order list and the require count stay the same.
            AdTool.inst.IsRewardUnlock = false;
            Assert.False(AdTool.inst.ShowVideo("Shop", () => order.Add("reward"), () => order.Add("close")));
            Game.Run("wait 0.2");
            Assert.Equal(2, order.Count);
            Assert.Equal(1, Count("AD_Require unit:placeholder-unit-reward"));
        }
        finally
        {
            Message.RemoveListener(MsgType.GAME_PLAY_STATE, onState);
        }
    }

    [Fact]
    public void NativeCard_FillsShowsHidesAndRequestsAgain_FullFallsBackToInterstitial()
    {
        StartAds();
        AdTool.inst.RequestNative("Level");
        // GetNativeUI builds the card under a spawned NativeAd root, set up for the requested card
        // type.
        var card = UGUINativeAdRoot.GetNativeUI(NativeAdType.LevelComplete);
        Assert.Equal("NativeAd(Clone)", card.transform.parent.name);
        Assert.Equal(NativeAdType.LevelComplete, card.nativeAdType);
        Game.Run("wait 0.1");
        Assert.True(AdTool.inst.IsNativeAvaiable());
        Assert.Contains("AD_Response unit:placeholder-unit-native-card reason:success loadTime:", Game.Log);

        // The source is set before Show because Hide logs it.
        card.source = "Level";
        card.Show(null);
        Assert.True(card.bg.gameObject.activeSelf);
        Assert.True(SimpleSingleton<AdManager.Native>.GetSingleton().IsShowing(Keys.AD_UNIT_NATIVE_CARD));
        Game.Run("wait 0.06");
        Assert.Contains("ThinkingAnalytics Track: AD_Show_NATIVE_BIGCARD {adunit=placeholder-unit-native-card, source=Level", Game.Log);

        card.Hide(null);
        Assert.False(card.bg.gameObject.activeSelf);
        Assert.Contains("NativeDefault Hide , source:Level", Game.Log);
        // Hiding starts another request; together with the first from RequestNative, two requests
        // are logged with source Level.
        Game.Run("wait 0.15");
        Assert.Equal(2, Count("NativeDefault Request , source:Level"));

        // The full-screen unit finds no ad here; its failed load requests an interstitial instead.
        AdTool.inst.RequestNativeFull("Win");
        Game.Run("wait 0.1");
        // The no-fill response leaves the full-screen unit empty, and the fallback interstitial is
        // loaded under the same source, Win.
        Assert.False(AdTool.inst.IsNativeFullAvaiable());
        Assert.Contains("AD_Response unit:placeholder-unit-native-full reason:no fill", Game.Log);
        Assert.Contains("AD_Request unit:placeholder-unit-int-normal reason: loadTime:-1 source:Win", Game.Log);
        Assert.True(AdTool.inst.IsNormalAvaiable());
    }

    [Fact]
    public void Analytics_OnlyListedEventsReachThinkingAnalytics_RenamedByUnit_WhileEnabled()
    {
        Game.Start();
        // Before ThirdSDK.inst.Init the event reaches TKData but is not tracked.
        AnalyticsTool.inst.EventBuild("AD_Show", "adunit", Keys.AD_UNIT_REWARD);
        Assert.Contains("TKData SendAnalyticsEvent: AD_Show", Game.Log);
        Assert.DoesNotContain("Track:", Game.Log);

        ThirdSDK.inst.Init();
        // Once ThirdSDK is started, listed events are tracked with a suffix taken from GetAdType
        // of the adunit: the reward unit gives AD_Show_REWARD, an unknown unit gives
        // AD_Click_NONE. An event with no parameters tracks as {}. AD_Request is not listed and is
        // not tracked.
        AnalyticsTool.inst.EventBuild("AD_Show", "adunit", Keys.AD_UNIT_REWARD);
        AnalyticsTool.inst.EventBuild("AD_Click", "adunit", "unknown");
        AnalyticsTool.inst.EventBuild("AD_Request", "adunit", Keys.AD_UNIT_REWARD);
        AnalyticsTool.inst.EventBuild("Level_Finish");
        Assert.Contains("ThinkingAnalytics Track: AD_Show_REWARD {adunit=placeholder-unit-reward}", Game.Log);
        Assert.Contains("ThinkingAnalytics Track: AD_Click_NONE {adunit=unknown}", Game.Log);
        Assert.Contains("ThinkingAnalytics Track: Level_Finish {}", Game.Log);
        Assert.DoesNotContain("Track: AD_Request", Game.Log);

        // Turning EnableThinkSDK off stops tracking but not TKData: the three AD_Show sends from
        // this test are still counted.
        Keys.EnableThinkSDK = false;
        AnalyticsTool.inst.EventBuild("AD_Show", "adunit", Keys.AD_UNIT_SPLASH);
        Assert.Equal(3, Count("TKData SendAnalyticsEvent: AD_Show"));
        Assert.DoesNotContain("AD_Show_SPLASH", Game.Log);
    }

    [Fact]
    public void RemoteConfig_InitSetsAndSavesKeys_BadJsonFallsBack_SavedKeysWin()
    {
        Game.Start();
        Assert.Equal("placeholder-unit-splash", Keys.AD_UNIT_SPLASH);
        // keyConfig overrides ADDefine keys and is saved under ADDefineSave; the PlayerPrefs file
        // on disk holds it too.
        NumberConfig.Init("{\"intAdTimeDt\":30,\"splashAdTimeDt\":5,\"keyConfig\":{\"AD_UNIT_REWARD\":\"remote-reward\",\"EnableThinkSDK\":true}}");
        Assert.True(NumberConfig.Instance.isInited);
        Assert.Equal(30, NumberConfig.Instance.intAdTimeDt);
        Assert.Equal(5, NumberConfig.Instance.splashAdTimeDt);
        Assert.Contains("\"AD_UNIT_REWARD\":\"remote-reward\"", PlayerPrefs.GetString("ADDefineSave"));
        Assert.Contains("remote-reward", System.IO.File.ReadAllText(PlayerPrefs.FilePath));

        // A later start reads the saved keys rather than keyConfig.json; fields the save lacks keep their names.
        Game.Start(keepPrefs: true);
        Assert.Equal("remote-reward", Keys.AD_UNIT_REWARD);
        Assert.Equal("AD_UNIT_SPLASH", Keys.AD_UNIT_SPLASH);
        // GetAdType matches against the current key values, so the old default reward unit now
        // gives NONE.
        Assert.Equal("REWARD", Keys.GetAdType("remote-reward"));
        Assert.Equal("SPLASH", Keys.GetAdType("AD_UNIT_SPLASH"));
        Assert.Equal("NONE", Keys.GetAdType(Keys.AD_UNIT_NATIVE_FULL));
        Assert.Equal("NONE", Keys.GetAdType("placeholder-unit-reward"));

        // Truncated JSON makes LitJson throw. The error is logged, and the config falls back to
        // its defaults even though an earlier Init had set 30.
        NumberConfig.Init("{\"intAdTimeDt\":");
        Assert.False(NumberConfig.Instance.isInited);
        Assert.Equal(120, NumberConfig.Instance.intAdTimeDt);
        Assert.Contains("Error: LitJson.JsonException", Game.Log);
    }

    [Fact]
    public void RatePrompt_FirstTimeOnly_NeverOnceRated_BackHomeUnlocksInANewWeek_GotoRateOpensTheStore()
    {
        Game.Start();
        // RateModel has no public constructor, so Activator is called with nonPublic true. Each
        // New() builds a fresh model that reads the saved prefs again.
        RateModel New() => (RateModel)Activator.CreateInstance(typeof(RateModel), true);
        var rate = New();
        // The first prompt shows and stores the current time; a second call on the same model
        // declines.
        Assert.True(rate.ShowRate());
        Assert.False(rate.ShowRate());
        long now = GameUtil.Time.GetTimeStampByUtcNow();
        // The stored time is in seconds and within two seconds of now.
        Assert.InRange(PrefsManager.inst.GetUint("app_last_rate_time", 0), now - 2, now);

        // Prompted eight days ago: a new week, yet no week's levels are counted, so no new prompt.
        PrefsManager.inst.SetUint("app_last_rate_time", (uint)(now - 8 * 86400));
        rate = New();
        rate.IsUnlockRate = false;
        Assert.False(rate.ShowRate());
        // BACK_HOME after an eight-day gap unlocks the prompt and saves the unlock flag.
        Message.Send(MsgType.BACK_HOME);
        Assert.True(rate.IsUnlockRate);
        Assert.True(PrefsManager.inst.GetBool("app_is_rate_unlock", false));

        // A prompt stored at the current time is still in the same week, so BACK_HOME leaves the
        // prompt locked.
        PrefsManager.inst.SetUint("app_last_rate_time", (uint)now);
        rate = New();
        rate.IsUnlockRate = false;
        Message.Send(MsgType.BACK_HOME);
        Assert.False(rate.IsUnlockRate);

        PrefsManager.inst.SetUint("app_last_rate_time", 0);
        rate = New();
        // Once HasRated is saved, a new model declines even with the last prompt time reset to 0.
        rate.HasRated();
        Assert.False(New().ShowRate());

        // GotoRate marks the model as rating, opens the store page and logs GotoRate with its
        // source.
        rate.GotoRate("Setting");
        Assert.True(rate.isRating);
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=com.DefaultCompany.Game", Game.Log);
        Assert.Contains("EventMap: GotoRate\n----------------\nsource:Setting", Game.Log);
    }

    [Fact]
    public void UIGray_SwapsTheGrayMaterialOnAndOff_ForImageGraphicRenderer_AndNotificationRegisters()
    {
        Game.Start();
        // Each component kind is paired with the GrayType that UIGray uses to reach its material.
        foreach (var (type, grayType) in new[] { (typeof(Image), UIGray.GrayType.Image), (typeof(Text), UIGray.GrayType.Graphic), (typeof(Renderer), UIGray.GrayType.Renderer) })
        {
            var go = new GameObject(type.Name);
            // The object is inactive while it is configured, so Unity delays UIGray's Awake until
            // SetActive(true), by which time isAwakeGray is already set.
            go.SetActive(false);
            var c = go.AddComponent(type);
            // A distinct material instance lets Assert.Same check that turning gray off restores
            // exactly the original material.
            var normal = new Material(null);
            Func<Material> mat = () => c is Renderer r ? r.material : ((Graphic)c).material;
            if (c is Renderer rr) rr.material = normal; else ((Graphic)c).material = normal;
            var gray = go.AddComponent<UIGray>();
            gray.grayType = grayType;
            gray.isAwakeGray = true;
            go.SetActive(true);
            Assert.Equal("Ixlenia/Sprites/Gray", mat().shader.name);
            gray.SetGray(false);
            Assert.Same(normal, mat());
            gray.SetGray(true);
            Assert.Equal("Ixlenia/Sprites/Gray", mat().shader.name);
        }
        var root = new GameObject("root");
        var leaf = new GameObject("leaf");
        leaf.transform.parent = root.transform;
        var r = leaf.AddComponent<Renderer>();
        // AddAllChild finds the leaf renderer below root even though nothing has been added to it
        // here, and hands back UIGray components to switch.
        foreach (var g in UIGray.AddAllChild(root.transform))
            g.SetGray(true);
        Assert.Equal("Ixlenia/Sprites/Gray", r.material.shader.name);

        var n = new AndroidNotification();
        // The log line records the id, name, title, content and the time as formatted by
        // DateTime.ToString; ClearAll must not remove that record.
        n.Register(3, "ripe", "Farm", "Crops are ripe", new DateTime(2030, 1, 2, 8, 0, 0), false);
        n.ClearAll();
        Assert.Contains("AndroidNotification:id:3,name:ripe,title:Farm,content:Crops are ripe,time:" + new DateTime(2030, 1, 2, 8, 0, 0), Game.Log);
    }
}
