/*
 * Drives the farm scene through the Game host, checking both UI state and the state that outlives
 * a restart. Click turns each name into a click on the shared click target and passes "wait" steps
 * through unchanged. Restart saves PlayerPrefs and restarts the host with them kept, which stands
 * for relaunching the app. Drawn writes saved lottery state (num plus rad1…radN fragment indexes),
 * and Stock reads product quantities from the host's server. The tests seed Random before each
 * draw so results can be predicted.
 */
using System.Linq;
using System.Text.RegularExpressions;
using ThirdInnerSdk;
using UnityEngine;
using Xunit;

public class FarmScreenTests
{
    static bool On(string name) => Game.Find(name).activeSelf;
    static void Click(params string[] m) => Game.Run(m.Select(x => x.StartsWith("wait") ? x : "click 脚本载体 " + x).ToArray());
    static void Restart() { PlayerPrefs.Save(); Game.Start(keepPrefs: true); }
    /// <summary>
    /// Joins every run of digits in the server reply for product type 1 with commas, for example
    /// "7,0,0,0,0,0,0,0,0".
    /// </summary>
    static string Stock() => string.Join(",", Regex.Matches(Game.Server("game_playerProduct", "&productType=1"), @"\d+").Select(m => m.Value));
    static void Drawn(params int[] rad)
    {
        // The rad keys are numbered from 1, so fragment k of the list is saved as rad(k+1).
        PlayerPrefs.SetInt("num", rad.Length);
        for (int k = 0; k < rad.Length; k++)
            PlayerPrefs.SetInt("rad" + (k + 1), rad[k]);
    }

    [Fact]
    public void LotteryDrawsTwentyDistinctFragmentsThenShowsTheHint()
    {
        Game.Start();
        Game.Login();
        var d = Game.Get<Debris>();
        var sets = new[] { d.baicai, d.huluobo, d.xihongshi, d.qiezi, d.nangua, d.yvmi, d.ji, d.yang, d.yu };
        // A fixed seed makes the 20 draws the same on every run.
        Random.InitState(7);
        Click("Debris.Test");
        int first = PlayerPrefs.GetInt("rad1");
        // The set shown is the number of thresholds at or below the first fragment: a first
        // fragment of 4 passes only 3, so the set at index 1 is shown.
        Assert.Equal(new[] { new[] { 3, 6, 10, 13, 17, 21, 28, 35, 42 }.Count(b => b <= first) }, Enumerable.Range(0, 9).Where(i => sets[i].activeSelf));
        Assert.True(d.suiPian[first].activeSelf);
        Click(Enumerable.Repeat("Debris.Test", 19).ToArray());
        // After 20 draws, the collection shows exactly the drawn fragments and no remaining draws
        // are left.
        Assert.Equal(d.randomShuZu.OrderBy(i => i), Enumerable.Range(0, 42).Where(i => d.tujiansuiPian[i].activeSelf));
        Assert.Equal(0, PlayerPrefs.GetInt("choujiangshengyucishu"));

        // A 21st draw shows the insufficient-draws hint instead, leaves num at 20, and the hint
        // hides within 0.6 s.
        Click("Debris.Test");
        Assert.True(On("Jump.choujiangInsufficient"));
        Assert.Equal(20, PlayerPrefs.GetInt("num"));
        Game.Run("wait 0.6");
        Assert.False(On("Jump.choujiangInsufficient"));
    }

    [Fact]
    public void RestartKeepsDrawnFragments_ACompleteCabbageSetLimitsDrawsToTenUp()
    {
        Random.InitState(1);
        // The same seed is used here and after the restart, so the first draw would repeat the
        // fragment saved as already drawn; the draw skips it, and the remaining count goes from 3
        // to 2.
        int first = Random.Range(0, 42);
        Game.Start();
        Drawn(first);
        PlayerPrefs.SetInt("choujiangshengyucishu", 3);
        Restart();
        Random.InitState(1);
        Click("Debris.Test");
        Assert.True(Game.Get<Debris>().tujiansuiPian[first].activeSelf);
        Assert.NotEqual(first, PlayerPrefs.GetInt("rad2"));
        Assert.Equal(2, PlayerPrefs.GetInt("choujiangshengyucishu"));

        Drawn(0, 1, 2);
        PlayerPrefs.SetInt("choujiangshengyucishu", 20);
        Restart();
        // With fragments 0–2 held, 15 more draws give 18 distinct fragments, and every new one
        // falls in 10–41.
        Click(Enumerable.Repeat("Debris.Test", 15).ToArray());
        var d = Game.Get<Debris>();
        Assert.Equal(18, d.randomShuZu.Distinct().Count());
        Assert.All(d.randomShuZu.Skip(3), i => Assert.InRange(i, 10, 41));
    }

    [Fact]
    public void ANewDayDrawsAgainFromRad1WithAnEmptyCollection()
    {
        Game.Start();
        Drawn(0, 1, 2);
        PlayerPrefs.SetInt("choujiangshengyucishu", 0);
        Restart();
        var d = Game.Get<Debris>();
        // Setting the saved day to yesterday makes the next draw start a new day: num resets to 1,
        // and only rad1 is shown.
        PlayerPrefs.SetInt("day", System.DateTime.Now.Day - 1);
        Random.InitState(1);
        // The short wait lets the scene read the saved day before the click.
        Click("wait 0.1", "Debris.Test");
        int rad1 = PlayerPrefs.GetInt("rad1");
        Assert.Equal(1, PlayerPrefs.GetInt("num"));
        Assert.Equal(new[] { rad1 }, d.randomShuZu);
        Assert.Equal(new[] { rad1 }, Enumerable.Range(0, 42).Where(i => d.tujiansuiPian[i].activeSelf));
    }

    [Fact]
    public void FirstExchangeSpendsFiveAndShowsTheWithdrawalPanel()
    {
        Game.Start();
        // Posting stock before Login lets the login load 12 of product 1.
        Game.Post("game_playerProduct", "productId=1&quantity=12");
        Game.Login();
        var s = Game.Get<Selling>();
        Assert.Equal("Selling.sprite3", s.buttonBaiCai.image.sprite.name);

        // The first exchange spends 5 (12 to 7) and opens the withdrawal panel.
        Click("Selling.ButtonBaiCai", "wait 0.5");
        Assert.True(s.tiXian.activeSelf);
        Assert.Equal("7,0,0,0,0,0,0,0,0", Stock());
        Assert.Equal("7", s.textBaiCai.text);
        Assert.Equal("Selling.sprite1", s.buttonBaiCai.image.sprite.name);
        Assert.False(s.suiPianImage[0].activeSelf);

        s.tiXian.SetActive(false);
        // With 7 left, a second click opens no panel and spends nothing.
        Click("Selling.ButtonBaiCai", "wait 0.5");
        Assert.False(s.tiXian.activeSelf || s.suiPian.activeSelf);
        Assert.Equal("7,0,0,0,0,0,0,0,0", Stock());
    }

    [Fact]
    public void LaterExchangesNeedTenAndTheSet_OtherwiseTheFragmentPanelOpens()
    {
        Game.Start();
        Game.Post("game_playerProduct", "productId=1&quantity=22");
        // The saved bci flag marks the first exchange as done, so this exchange needs 10 and the
        // full fragment set. Without the set, the fragment panel opens and nothing is spent.
        PlayerPrefs.SetInt("bci", 1);
        Game.Login();
        var s = Game.Get<Selling>();
        Click("Selling.ButtonBaiCai", "wait 0.5");
        Assert.True(s.suiPian.activeSelf);
        Assert.Equal("Selling.sprite2", s.buttonBaiCai.image.sprite.name);
        Assert.True(s.suiPianImage[0].activeSelf);
        Assert.Equal("22,0,0,0,0,0,0,0,0", Stock());

        Drawn(0, 1, 2);
        Restart();
        Game.Login();
        s = Game.Get<Selling>();
        var d = Game.Get<Debris>();
        Assert.True(d.baiCaiBtn.activeSelf);
        Assert.Equal("Selling.sprite3", s.buttonBaiCai.image.sprite.name);
        // With fragments 0–2 held, the exchange spends 10 (22 to 12) and clears fragment 0 and the
        // button.
        Click("Selling.ButtonBaiCai", "wait 0.5");
        Assert.True(s.tiXian.activeSelf);
        Assert.Equal("12,0,0,0,0,0,0,0,0", Stock());
        Assert.False(d.tujiansuiPian[0].activeSelf || d.baiCaiBtn.activeSelf);
    }

    [Fact]
    public void EachExchangeWritesItsOwnProductOnTheServer()
    {
        Game.Start();
        foreach (var (id, n) in new[] { (4, 11), (5, 7), (8, 8), (9, 9) })
            Game.Post("game_playerProduct", "productId=" + id + "&quantity=" + n);
        Game.Login();
        var s = Game.Get<Selling>();
        Assert.Equal("Selling.sprite2", s.buttonQieZi.image.sprite.name);
        // These static flags let the three exchanges go through; they are reset afterwards because
        // statics outlive Game.Start.
        Selling.qieZi = Selling.nanGua = Selling.sheep = true;
        Click("Selling.ButtonQieZi", "wait 0.5", "Selling.ButtonQieZi", "Selling.ButtonNanGua", "Selling.ButtonSheep", "wait 0.5");
        Selling.qieZi = Selling.nanGua = Selling.sheep = false;
        // Quantities 11, 7, 8 and 9 end as 1, 2, 3 and 9, each exchange writing only its own
        // product.
        Assert.Equal("0,0,0,1,2,0,0,3,9", Stock());
        Assert.Equal("Selling.sprite1", s.buttonQieZi.image.sprite.name);
        Assert.False(s.suiPianImage[3].activeSelf);
    }

    [Fact]
    public void JumpPairsOpenAndCloseTheirPanels_HintHidesAfterHalfASecond()
    {
        Game.Start();
        foreach (var n in new[] { "Production", "ToSpeedUp", "Fertilizer", "Box", "DayTask", "Calendar", "Store", "Warehouse" })
        {
            // The panel name is the button stem with its first letter lowered: "Production"
            // becomes "Jump.production".
            var panel = "Jump." + char.ToLower(n[0]) + n.Substring(1);
            Click("Jump." + n + "Start");
            Assert.True(On(panel));
            Click("Jump." + n + "Exit");
            Assert.False(On(panel));
        }
        Click("Jump.Openjinriduihuan", "Jump.OpenMyPanle");
        Assert.True(On("Jump.jinriduihuan") && On("Jump.myGame"));
        // The money hint is still shown at 0.4 s and gone by 0.6 s.
        Click("Jump.jinriduihuanExit", "Jump.ExitMyPanle", "Jump.MoneyInsufficientStart", "wait 0.4");
        Assert.False(On("Jump.jinriduihuan") || On("Jump.myGame"));
        Assert.True(On("Jump.moneyInsufficient"));
        Game.Run("wait 0.2");
        Assert.False(On("Jump.moneyInsufficient"));
    }

    [Fact]
    public void TutorialRunsSevenStepsAndIsShownUntilFinishedOnce()
    {
        Game.Start();
        var steps = new[] { "One", "Two", "Three", "Four", "Five", "Six" };
        // Only the first step is clicked before the restart.
        Game.Run("click FirstGame FirstGame.OnePanle");
        Restart();
        var f = Game.Find("FirstGame").GetComponent<FirstGame>();
        Assert.True(f.FirstPanel[0].activeSelf);   // left before the end: shown again
        for (int k = 0; k < 6; k++)
        {
            Game.Run("click FirstGame FirstGame." + steps[k] + "Panle");
            // Each click moves the tutorial to the next panel, and only that panel is shown.
            Assert.Equal(new[] { k + 1 }, Enumerable.Range(0, 7).Where(i => f.FirstPanel[i].activeSelf));
        }
        Game.Run("click FirstGame FirstGame.SevenPanle");
        Assert.False(f.FirstPanel[6].activeSelf);
        // The seventh step closes the tutorial and opens the withdrawal panel; after the restart
        // it is not shown again.
        Assert.True(f.tiXian.activeSelf);
        Restart();
        Assert.False(Game.Find("FirstGame").GetComponent<FirstGame>().FirstPanel[0].activeSelf);
    }

    [Fact]
    public void SettingsShowAvatarAndNicknameOnceTheTextureArrives()
    {
        Game.Start();
        WeiXinSDK.WXUser.nickname = "Ann";
        var w = Game.Find("SetWin").GetComponent<SetWin>();
        Game.Run("wait 0.1");
        // Before a texture arrives, the avatar is fully transparent and the nickname is empty.
        Assert.Equal(0f, w.rawImage.color.a);
        Assert.Equal("", w.text.text);
        WeiXinSDK.WXUser.headimgurl = Game.Url + "home/yszc";
        Click("TestWeb.GetSpriteUpdate", "wait 0.1");
        // The static user fields are cleared after the wait, once the settings have read them, so
        // later tests do not inherit them.
        WeiXinSDK.WXUser.headimgurl = WeiXinSDK.WXUser.nickname = null;
        Assert.Same(Game.Get<TestWeb>().raw.texture, w.rawImage.texture);
        Assert.Equal(1f, w.rawImage.color.a);
        Assert.Equal("Ann", w.text.text);
    }

    [Fact]
    public void SoundButtonMutesBothSourcesAndIsKeptAcrossRestarts()
    {
        Game.Start();
        Game.Run("click AudioManager1 AudioManager1.AudioButton");
        Restart();
        var a = Game.Find("AudioManager1");
        // After the restart, the singleton points at the new scene's component, and the saved mute
        // is applied to both sources.
        Assert.Same(a.GetComponent<AudioManager1>(), AudioManager1.m_Intance);
        var b = AudioManager1.m_Intance.buttons.image;
        Assert.Equal("AudioManager1.sprites[0]", b.sprite.name);
        Assert.All(a.GetComponents<AudioSource>(), s => Assert.True(s.mute));
        Game.Run("click AudioManager1 AudioManager1.AudioButton");
        Assert.Equal("AudioManager1.sprites[1]", b.sprite.name);
        Assert.All(a.GetComponents<AudioSource>(), s => Assert.False(s.mute));
    }

    [Fact]
    public void CoinsFlyToTheMoneyCounterAndVanish()
    {
        Game.Start();
        Random.InitState(2);
        // The int form of Random.Range excludes its upper bound, so this gives 5 or 6, plus one: 6
        // or 7 coins. Reseeding makes the click draw the same value.
        int n = Random.Range(5, 7) + 1;
        Random.InitState(2);
        Click("MoneyAnimation.Money");
        var coins = EngineHost.AllObjects.Where(g => g.name == "Coin(Clone)").ToList();
        Assert.Equal(n, coins.Count);
        Assert.All(coins, c => Assert.Equal("MoneyAnimation.canvas", c.transform.parent.name));
        Game.Run("wait 0.2");
        // Unity's == reports destroyed objects as null, so every coin is gone within 0.2 s.
        Assert.All(coins, c => Assert.True(c == null));
    }

    [Fact]
    public void NetworkOffFreezesTime_OnReloadsThroughTheLauncherOnce()
    {
        Game.Start();
        Game.Login();
        Game.Run("net off");
        Click("Jump.MoneyInsufficientStart");
        // With the network off, Time.time does not advance across two seconds of waiting.
        float t = Time.time;
        Game.Run("wait 2");
        Assert.Equal(t, Time.time);
        Assert.True(On("Jump.moneyInsufficient"));
        Game.Run("net on");
        // Turning the network back on brings the launcher back; after its 12 s reload, time runs
        // again, the login window opens, the reconnect message is logged once, and TalkingData
        // shows one session stop between two starts.
        Assert.Contains(EngineHost.AllObjects, g => g.name == "GameLauncher");
        Game.Run("wait 12");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(On("LoginWin"));
        Assert.Single(Regex.Matches(Game.Log, "有网络"));
        Assert.Equal(2, Regex.Matches(Game.Log, "TalkingData SessionStarted").Count);
        Assert.Single(Regex.Matches(Game.Log, "TalkingData SessionStoped"));
    }
}
