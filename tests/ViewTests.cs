// The language table and the pop-up views, opened as the game opens them (ContextManager.Push over the start's farm).
using System.Collections.Generic;
using System.Linq;
using Ixlenia;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewTests
{
    /// <summary>
    /// Every payload Record receives; it is static and shared by all tests, so Listen clears it
    /// each time.
    /// </summary>
    static readonly List<object> sent = new List<object>();
    static void Record(object o) => sent.Add(o);

    static void Listen(MsgType type)
    {
        // Removing before adding keeps Record registered once even when an earlier test left it
        // listening; twice would record each message twice.
        Message.RemoveListener(type, Record);
        Message.AddListener(type, Record);
        sent.Clear();
    }

    // The farm reached through the launcher, which loads the texts and the ads.
    static void Farm()
    {
        Game.Start(LocalGlobalSetting.SCENE_LAUNCHER);
        // Twelve seconds of frames give the launcher time to load the texts and reach the farm.
        Game.Run("wait 12");
    }

    /// <summary>
    /// Views are found by their type name plus "(Clone)", the name of an instantiated prefab.
    /// </summary>
    static T View<T>() where T : BaseView => Game.Find(typeof(T).Name + "(Clone)").GetComponent<T>();

    /// <summary>
    /// Turns a shown "37%" into 37.
    /// </summary>
    static int Shown(Text t) => int.Parse(t.text.TrimEnd('%'));

    [Fact]
    public void LangProxy_LoadsTheTableAtLaunch_AndLooksTextsUp()
    {
        Game.Start();
        // Before the table is loaded a key comes back as itself and a list key gives an empty
        // list.
        Assert.Equal(LangProxy.LB_GAME_TIP, LangProxy.Instance.getText(LangProxy.LB_GAME_TIP));   // not loaded yet
        Assert.Empty(LangProxy.Instance.getTexts("LB_LOADING_TIPS"));

        Farm();
        var lang = LangProxy.Instance;
        Assert.DoesNotContain("Lang Asset is null!", Game.Log);
        Assert.True(lang.isInited);
        // The dictionary supplies the count value, so the text reads 今天还能抽奖3次.
        Assert.Equal("今天还能抽奖3次", lang.getText(LangProxy.LB_TODAY_LUCKY_COUNT_OF_LESS, new Dictionary<string, string> { { "count", "3" } }));
        Assert.Equal("确定完成了任务", lang.getText(LangProxy.LB_COMPLETED_NOTICE_CONTEXT, "name", LangProxy.DIALOG_EXITAFFIRM_BTN_OK));
        // A string that is not a key comes back unchanged.
        Assert.Equal("微信未安装", lang.getText("微信未安装"));
        Assert.Equal(new[] { "加载中...", "作物成熟后记得收获", "施肥能让作物长得更快" }, lang.getTexts("LB_LOADING_TIPS"));
        Assert.True(lang.IsLangKey(LangProxy.DIALOG_EXITAFFIRM_TITLE));
        Assert.False(lang.IsLangKey("LB_NO_SUCH_KEY"));

        Listen(MsgType.CHANGE_LANGUAGE);
        // Switching stores the choice under "lang" and sends exactly one CHANGE_LANGUAGE message.
        lang.ChangeLanguage("ENGLISH");
        Assert.Equal("ENGLISH", PrefsManager.GetValue<string>("lang"));
        Assert.Single(sent);
        Assert.Equal("提示", lang.getText(LangProxy.DIALOG_EXITAFFIRM_TITLE));   // no English table: the default one

        Game.Start(LocalGlobalSetting.SCENE_LAUNCHER, keepPrefs: true);
        Game.Run("wait 12");
        Assert.Equal("ENGLISH", LangProxy.Instance.currentLang);   // the choice outlives a restart
    }

    [Fact]
    public void Singleton_PlacedInTheSceneAndReadBeforeItWakes_IsKeptAcrossLoads()
    {
        Game.Start();
        // Objects made between BeginLoad and EndLoad are treated as part of a scene being loaded;
        // Instance is read before the component's Awake has run.
        EngineHost.BeginLoad();
        var lang = new GameObject("LangProxy").AddComponent<LangProxy>();
        Assert.Same(lang, LangProxy.Instance);
        EngineHost.EndLoad();
        UnityEngine.SceneManagement.SceneManager.LoadScene("SampleScene");
        Game.Run("wait 0.1");
        // The bool operator of a Unity object is false once destroyed, so this checks the object
        // outlived the scene load.
        Assert.True(lang);
    }

    [Fact]
    public void TipView_ShowsTheTextAndPopsItselfAfterItsDuration()
    {
        Farm();
        bool done = false;
        // A tip shown for 1 s whose completed callback sets done.
        ContextManager.Instance.Push(new TipContext(LangProxy.LB_GAME_TIP, 1f, UIType.TipView) { completed = () => done = true });
        var tip = View<TipView>();
        Assert.True(tip.gameObject.activeSelf);
        Assert.Equal("点击土地种下作物", tip.contextTxt.text);

        // At 0.9 s the tip is still open; at 1.1 s it has closed and called back.
        Game.Run("wait 0.9");
        Assert.True(tip.gameObject.activeSelf);
        Assert.False(done);
        Game.Run("wait 0.2");
        Assert.False(tip.gameObject.activeSelf);
        Assert.True(done);

        ContextManager.Instance.Push(new TipContext(LangProxy.LB_GAME_TIP, 1f, UIType.TipView));
        Game.Run("wait 0.5");
        // The second tip arrives 0.5 s into the first and replaces its text; at 1.1 s it has run
        // only 0.6 s of its own second, so it stays, and closes 0.5 s later.
        ContextManager.Instance.Push(new TipContext(LangProxy.LB_GAME_OVER_TIP, 1f, UIType.TipView));
        Game.Run("wait 0.6");
        Assert.True(tip.gameObject.activeSelf);   // the first tip's time does not close the second
        Assert.Equal("本局结束", tip.contextTxt.text);
        Game.Run("wait 0.5");
        Assert.False(tip.gameObject.activeSelf);
    }

    [Fact]
    public void SettingView_ShowsAndStoresTheChoices()
    {
        Farm();
        // Avatar 1 turns on the Boy toggle; muted music shows the music slider at 0 while sound
        // stays at 1.
        PrefsManager.SetValue("avatar_selected", 1);
        AudioManager.IsMusicMuted = true;
        ContextManager.Instance.Push(new SettingContext());
        var sound = Game.Find("SettingView.soundSlider").GetComponent<Slider>();
        var music = Game.Find("SettingView.musicSlider").GetComponent<Slider>();
        Assert.False(Game.Find("SettingView.Girl").GetComponent<Toggle>().isOn);
        Assert.True(Game.Find("SettingView.Boy").GetComponent<Toggle>().isOn);
        Assert.Equal(1f, sound.value);
        Assert.Equal(0f, music.value);

        Listen(MsgType.CHANGE_AVATAR);
        // Each choice is saved under "avatar_selected" (girl 0, boy 1) and sent as a CHANGE_AVATAR
        // message in click order.
        Game.Run("click SettingView(Clone) SettingView.OnGirlAvatarSelected");
        Assert.Equal(0, PlayerPrefs.GetInt("avatar_selected"));
        Game.Run("click SettingView(Clone) SettingView.OnBoyAvatarSelected");
        Assert.Equal(1, PlayerPrefs.GetInt("avatar_selected"));
        Assert.Equal(new object[] { MsgSubType.AvatarGirl, MsgSubType.AvatarBoy }, sent);

        // The sliders are set directly and their handlers called by hand: sound at 0 mutes it,
        // music at 1 unmutes it.
        sound.value = 0;
        music.value = 1;
        Game.Run("click SettingView(Clone) SettingView.OnSoundSliderValueChanged", "click SettingView(Clone) SettingView.OnMusicSliderValueChanged");
        Assert.True(AudioManager.IsSoundMuted);
        Assert.False(AudioManager.IsMusicMuted);

        Game.Run("press SettingView.closeBtn");
        Assert.False(View<SettingView>().gameObject.activeSelf);
    }

    [Fact]
    public void AutoToggle_FlipsItsSettingAndPicture()
    {
        Game.Start();
        AudioManager.IsSoundMuted = true;
        // Three toggles, one per type, are built as if loaded with a scene, then given one frame
        // to show their state.
        EngineHost.BeginLoad();
        var toggles = new[] { AutoToggle.Type.SoundEffect, AutoToggle.Type.Music, AutoToggle.Type.Push }.Select(t =>
        {
            var a = new GameObject(t.ToString()).AddComponent<AutoToggle>();
            a.type = t;
            a.btn = a.gameObject.AddComponent<Button>();
            a.openGo = new GameObject();
            a.closeGo = new GameObject();
            return a;
        }).ToArray();
        EngineHost.EndLoad();
        Game.Run("wait 0.1");
        // Sound starts muted, so its closed picture shows while music and push show open.
        Assert.Equal(new[] { false, true, true }, toggles.Select(a => a.openGo.activeSelf));
        Assert.Equal(new[] { true, false, false }, toggles.Select(a => a.closeGo.activeSelf));

        foreach (var a in toggles)
            a.btn.onClick.Invoke();
        Assert.False(AudioManager.IsSoundMuted);
        Assert.True(AudioManager.IsMusicMuted);
        Assert.False(PrefsManager.GetValue<bool>("enable_push"));   // muted: push off
        Assert.Equal(new[] { true, false, false }, toggles.Select(a => a.openGo.activeSelf));
        Assert.Equal(new[] { false, true, true }, toggles.Select(a => a.closeGo.activeSelf));

        // Muting while the toggle is inactive is picked up when it is enabled again.
        toggles[0].gameObject.SetActive(false);
        AudioManager.IsSoundMuted = true;
        toggles[0].gameObject.SetActive(true);
        Assert.True(toggles[0].closeGo.activeSelf);
    }

    [Fact]
    public void PauseView_ResumesRestartsOrAsksToLeave()
    {
        Farm();
        Listen(MsgType.GAME_PLAY_STATE);
        // Scores 42 and 1234: the score text carries four trailing spaces, and opening sends
        // GAME_PAUSE.
        ContextManager.Instance.Push(new PauseContext(42, 1234));
        var pause = View<PauseView>();
        Assert.Equal("42    ", pause.scoreTxt.text);
        Assert.Equal("1234", pause.scoreHightTxt.text);
        Assert.Equal(new object[] { MsgSubType.GAME_PAUSE }, sent);

        pause.continueBtn.onClick.Invoke();
        // Continue waits for the interstitial; 0.2 s later the view closes and GAME_RESUME is
        // sent.
        Assert.True(pause.gameObject.activeSelf);   // until the interstitial closes
        Game.Run("wait 0.2");
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal(MsgSubType.GAME_RESUME, sent.Last());

        // Pushing again reuses the same view object with the new scores.
        ContextManager.Instance.Push(new PauseContext(100, 5));
        Assert.Equal("5    ", pause.scoreHightTxt.text);
        var farm = Game.Find("脚本载体");
        pause.restartBtn.onClick.Invoke();
        Assert.True(pause.gameObject.activeSelf);
        Game.Run("wait 0.2");
        Assert.False(pause.gameObject.activeSelf);
        Assert.Equal(MsgSubType.GAME_RESUME, sent.Last());
        // Restart reloads the scene: the farm object is a new one and the login window is back.
        Assert.NotSame(farm, Game.Find("脚本载体"));
        Assert.True(Game.Find("LoginWin").activeSelf);

        ContextManager.Instance.Push(new PauseContext(1, 1));
        pause.homeBtn.onClick.Invoke();
        Game.Run("wait 0.1");
        Assert.False(pause.gameObject.activeSelf);
        var dialog = View<DialogView>();
        Assert.True(dialog.gameObject.activeSelf);
        Assert.Equal("确定要退出吗？", dialog.contextTxt.text);
        dialog.okBtn.onClick.Invoke();
        Assert.False(dialog.gameObject.activeSelf);
        // The first four messages came from the two earlier pauses and resumes; the home button
        // pauses again and OK on the dialog resumes.
        Assert.Equal(new object[] { MsgSubType.GAME_PAUSE, MsgSubType.GAME_RESUME }, sent.Skip(4));
    }

    [Fact]
    public void SceneLoadingView_ShowsAHintAndFollowsTheProgress()
    {
        Farm();
        ContextManager.Instance.Push(new SceneLoadingContext());
        var view = View<SceneLoadingView>();
        var tips = LangProxy.Instance.getTexts("LB_LOADING_TIPS");
        Assert.Contains(view.hintTxt.text, tips);
        // The hint text and its icon come from the same index.
        Assert.Equal(tips.IndexOf(view.hintTxt.text), view.hintIcons.IndexOf(view.hintIcon.sprite));
        Message.Send(MsgType.LOADING_PROCESS, 0.4f);
        Assert.Equal(0.4f, view.process.fillAmount);

        // After Pop, progress messages no longer reach the view, and opening it again starts the
        // fill at 0.
        SceneLoadingContext.Pop();
        Assert.False(view.gameObject.activeSelf);
        Message.Send(MsgType.LOADING_PROCESS, 0.9f);
        Assert.Equal(0.4f, view.process.fillAmount);
        ContextManager.Instance.Push(new SceneLoadingContext());
        Assert.Equal(0f, view.process.fillAmount);
        SceneLoadingContext.Pop();
    }

    [Fact]
    public void LaunchView_CountsUpToEachTargetAndStopsWhenRemoved()
    {
        Game.Start();
        EngineHost.BeginLoad();
        var go = new GameObject("LaunchView");
        var launch = go.AddComponent<LaunchView>();
        launch.contextTxt = new GameObject().AddComponent<Text>();
        launch.progressTxt = new GameObject().AddComponent<Text>();
        EngineHost.EndLoad();

        LaunchView.SetProgress("加载中", 50);
        // The number counts up over about a second: after 0.5 s it is between 1 and 49, after 1 s
        // it shows 50%.
        Game.Run("wait 0.5");
        Assert.InRange(Shown(launch.progressTxt), 1, 49);
        Game.Run("wait 0.5");
        Assert.Equal("50%", launch.progressTxt.text);
        Assert.Equal("加载中", launch.contextTxt.text);
        // An empty text leaves the earlier one shown, as the last check after removal also
        // expects.
        LaunchView.SetProgress("", 100);
        Game.Run("wait 0.02");
        Assert.InRange(Shown(launch.progressTxt), 51, 99);   // from the number shown, not from 0
        Game.Run("wait 1");
        Assert.Equal("100%", launch.progressTxt.text);

        // Removing the view destroys its object within a frame; later SetProgress calls leave its
        // last texts as they were.
        LaunchView.SetActive(false);
        Game.Run("wait 0.02");
        Assert.False(go);
        LaunchView.SetProgress("再次", 10);
        Game.Run("wait 1");
        Assert.Equal("100%", launch.progressTxt.text);
        Assert.Equal("", launch.contextTxt.text);
    }
}
