/*
 * Covers field unlocking and crop growth against the local server. Each test posts starting money,
 * fertilizer or products, logs in, then drives the farm with typed lines ("click 脚本载体
 * Class.Method", "wait seconds") and compares server responses, scene object states and
 * PlayerPrefs keys. Land and Num build the exact JSON the server returns, so a response is checked
 * as a whole string. Restart cases save PlayerPrefs first and call Game.Start with keepPrefs,
 * which keeps the same prefs file and the same server.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class LockAndCropTests
{
    /// <summary>
    /// Land(3, 1) gives {"isSuccess":true,"data":[{"status":3},{"status":1}]}; in these tests a
    /// planted field reads 3 and a ripe one 4.
    /// </summary>
    static string Land(params int[] s) => "{\"isSuccess\":true,\"data\":[" + string.Join(",", s.Select(x => "{\"status\":" + x + "}")) + "]}";
    static string Num(int n) => "{\"isSuccess\":true,\"data\":" + n + "}";
    static bool On(string name) => Game.Find(name).activeSelf;

    /// <summary>
    /// Money and fertilizer are posted before logging in, because the login is what reads them from
    /// the server.
    /// </summary>
    static void Login(int money, int fertilizer = 0)
    {
        Game.Start();
        Game.Post("game_money", "quantity=" + money);
        Game.Post("game_fertilizer", "quantity=" + fertilizer);
        Game.Login();
    }

    [Fact]
    public void UnlockingTakesThePriceOrShowsTheShortHintAndReopensAfterRestart()
    {
        Login(35);
        Game.Run("click 脚本载体 Lock.HuLuoBoLock", "click 脚本载体 Lock.QieZiLock", "click 脚本载体 Lock.NanGuaLock", "wait 0.2");
        Assert.True(On("Lock.bubbless[0]") && On("Lock.bubbless[2]") && On("Lock.bubbless[3]"));
        Assert.Equal(Land(1, 2, 1, 2, 2, 1, 1, 1, 1), Game.Server("game_farmland"));   // eggplant is field 5, pumpkin field 4
        Assert.Equal(Num(0), Game.Server("game_money"));   // 5 + 10 + 20: an equal balance is enough
        // With the balance already at 0 the fish unlock only shows the hint; the wait checks that
        // the hint hides again within 0.5 s and that nothing was spent or unlocked.
        Game.Run("click 脚本载体 Lock.FishLock");
        Assert.True(On("Jump.moneyInsufficient"));
        Game.Run("wait 0.5");
        Assert.False(On("Jump.moneyInsufficient"));
        Assert.False(On("Lock.bubbless[7]"));
        Assert.Equal(Num(0), Game.Server("game_money"));
        Assert.Equal("0", Game.Get<TestWeb>().textMoney.text);

        // Saving before the restart writes the unlocks to the prefs file that the kept-prefs start
        // reads again.
        PlayerPrefs.Save();
        Game.Start(keepPrefs: true);
        // Right after a restart the bubble is off; only the login brings the unlocked fields back.
        Assert.False(On("Lock.bubbless[0]"));
        Game.Login();
        Assert.True(On("Lock.bubbless[0]") && On("Lock.bubbless[2]") && On("Lock.bubbless[3]"));
        Assert.False(On("Lock.bubbless[1]"));
    }

    [Fact]
    public void PaidCabbageGrowsRipensAndIsHarvested()
    {
        Game.Start();
        Game.Post("game_money", "quantity=10");
        Game.Post("game_playerProduct", "productId=10&quantity=5");
        Game.Login();
        var bc = Game.Get<Baicai>();
        // Waiting 2.1 s lets two whole seconds of the 60 s growth pass: the slider reads 2 of 60,
        // the countdown 0:0:58, and the balance drops from 10 to 5.
        Game.Run("click 脚本载体 Baicai.StartShengChan", "wait 2.1");
        Assert.Equal(Num(5), Game.Server("game_money"));
        Assert.Equal(Land(3, 1, 1, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
        Assert.Equal("0:0:58", bc.countDownText.text);
        Assert.Equal(2f, bc.slider.value);
        Assert.Equal(60f, bc.slider.maxValue);
        Assert.True(On("sow.baiCaiProduction") && On("sow.baiCaiManure"));
        Assert.Equal(1, PlayerPrefs.GetInt("EverydayNum[2]"));

        // 2.1 + 58 = 60.1 s, past the 60 s growth, so the cabbage is ripe, its saved end time is
        // removed and the server field reads 4.
        Game.Run("wait 58");
        Assert.True(On("sow.baiCaiMature"));
        Assert.False(On("sow.baiCaiManure"));
        Assert.False(PlayerPrefs.HasKey("BaiCai_time"));
        Assert.Equal(Land(4, 1, 1, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));

        // Harvesting takes the balance from 5 to 12, adds one seed (type 1) and lifts the produce
        // from the 5 posted to 6 (type 2); the field goes back to 2.
        Game.Run("click 脚本载体 Baicai.ChuShiHua", "wait 0.2");
        Assert.Equal(Num(12), Game.Server("game_money"));
        Assert.Equal("12", Game.Get<TestWeb>().textMoney.text);
        Assert.Equal(Land(2, 1, 1, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
        Assert.StartsWith("{\"isSuccess\":true,\"data\":[{\"quantity\":1},", Game.Server("game_playerProduct", "&productType=1"));
        Assert.StartsWith("{\"isSuccess\":true,\"data\":[{\"quantity\":6},", Game.Server("game_playerProduct", "&productType=2"));
        Assert.Equal("1", Game.Get<Warehouse>().baiCaiZiNumberText.text);
        Assert.Equal(120, PlayerPrefs.GetInt("BCTime"));   // 6 harvested: the 10-tier row, 2 minutes
        Assert.Equal(120f, bc.slider.maxValue);
        Assert.Equal(1, PlayerPrefs.GetInt("EverydayNum[3]"));
        Assert.True(On("sow.baiCaibubbles"));
        Assert.False(On("sow.baiCaiMature") || On("sow.baiCaiProduction"));
    }

    [Fact]
    public void FertilisingTakesTenMinutesOffRipensAtZeroOrOpensThePanel()
    {
        Login(100, 2);
        // Growth lengths are set before planting: carrot 1800 s and tomato 1200 s, so after the
        // 600 s wait 1200 s and 600 s are left.
        PlayerPrefs.SetInt("HLBTime", 1800);
        PlayerPrefs.SetInt("XHSTime", 1200);
        Game.Run("wait 0.1", "click 脚本载体 HuLuoBo.StartShengChan", "click 脚本载体 XiHongShi.StartShengChan", "wait 600");
        var hlb = Game.Get<HuLuoBo>();
        long end = long.Parse(PlayerPrefs.GetString("HuLuoBo_time"));
        // One fertilizer takes 600 s off: the carrot goes from 1200 s left to 600, its saved end
        // time moves 600 s earlier, and the server's fertilizer goes from 2 to 1.
        Game.Run("click 脚本载体 HuLuoBo.speedShengChan1", "wait 0.1");
        Assert.Equal(600, hlb.countdownStart);
        Assert.Equal(end - 600, long.Parse(PlayerPrefs.GetString("HuLuoBo_time")));
        Assert.False(Game.Find("sow.huLuoBoManure").GetComponent<UnityEngine.UI.Button>().enabled);
        Assert.Equal(Num(1), Game.Server("game_fertilizer"));

        Game.Run("click 脚本载体 XiHongShi.speedShengChan1", "wait 0.1");   // exactly 600 left
        Assert.True(On("sow.xiHongShiMature"));
        Assert.Equal(Land(1, 3, 4, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
        Assert.Equal(Num(0), Game.Server("game_fertilizer"));
        Assert.Equal("0", Game.Get<Manure>().feiLiaoNum.text);

        // With no fertilizer left, the click opens the fertilizer panel instead: the end time and
        // the server count stay as they were.
        Game.Run("wait 1", "click 脚本载体 HuLuoBo.speedShengChan1", "wait 0.1");
        Assert.True(On("Manure.feiLiaoJiaSu"));
        Assert.True(Game.Find("sow.huLuoBoManure").GetComponent<UnityEngine.UI.Button>().enabled);
        Assert.Equal(end - 600, long.Parse(PlayerPrefs.GetString("HuLuoBo_time")));
        Assert.Equal(Num(0), Game.Server("game_fertilizer"));
    }

    [Fact]
    public void TooFewCoinsPlantNothingAndFreePlantingCountsEachTry()
    {
        // 19 coins are not enough for a paid tomato, so the paid start only shows the hint and
        // saves no end time.
        Login(19);
        Game.Run("click 脚本载体 XiHongShi.StartShengChan");
        Assert.True(On("Jump.moneyInsufficient"));
        Assert.False(PlayerPrefs.HasKey("XiHongShi_time"));
        // Two free clicks 1.1 s apart plant once: the countdown reads 59 from the first planting,
        // yet EverydayNum[1] counts both tries and EverydayNum[2] one planting.
        Game.Run("click 脚本载体 XiHongShi.FreeStartShengChan", "wait 1.1", "click 脚本载体 XiHongShi.FreeStartShengChan", "wait 0.1");
        Assert.Equal(Num(19), Game.Server("game_money"));
        Assert.Equal(Land(1, 1, 3, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
        Assert.Equal(59, Game.Get<XiHongShi>().countdownStart);   // the second try does not replant
        Assert.Equal(2, PlayerPrefs.GetInt("EverydayNum[1]"));
        Assert.Equal(1, PlayerPrefs.GetInt("EverydayNum[2]"));
    }

    [Fact]
    public void RestartResumesFromTheSavedEndTimeOrRipensAtOnce()
    {
        Login(100);
        Game.Run("click 脚本载体 HuLuoBo.StartShengChan", "click 脚本载体 Baicai.StartShengChan", "wait 0.1");
        // Seconds since 1970 counted from local time, the same value the saved end times are
        // compared against.
        long now = (long)(DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        // The carrot is set to end 30 s from now and the cabbage 1 s ago, so after the restart one
        // resumes and the other is ripe at once.
        PlayerPrefs.SetString("HuLuoBo_time", now + 30 + "");
        PlayerPrefs.SetString("BaiCai_time", now - 1 + "");
        PlayerPrefs.Save();
        Game.Start(keepPrefs: true);
        // The range 28 to 30 allows for the time spent between saving and the restart.
        Assert.InRange(Game.Get<HuLuoBo>().countdownStart, 28, 30);
        Assert.True(On("sow.baiCaiMature"));
        Game.Login();
        Assert.True(On("sow.huLuoBoProduction"));
        // Only after login does the server show the cabbage ripe (4) and the carrot growing (3).
        Assert.Equal(Land(4, 3, 1, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
        Game.Run("wait 30");
        Assert.True(On("sow.huLuoBoMature"));
        Assert.Equal(Land(4, 4, 1, 1, 1, 1, 1, 1, 1), Game.Server("game_farmland"));
    }
}
