/*
 * Checks the login path. The first test posts a full player to the server, presses the WeChat
 * button and expects every counter on screen to come from the server, together with the tip about
 * WeChat. The second runs with the server built but not started, so the login request fails, the
 * local values stay and the error lands in the captured log. The third calls the token step of the
 * WeChat SDK directly with the network off and counts the callbacks it makes.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using ThirdInnerSdk;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LoginTests
{
    [Fact]
    public void WeChatButtonLogsInAndLoadsThePlayerFromTheServer()
    {
        Game.Start();
        Game.Post("game_money", "quantity=120");
        Game.Post("game_fertilizer", "quantity=3");
        Game.Post("game_signin", "days=2");
        Game.Post("game_scarecrow", "quantity=1");
        Game.Post("game_farmland", "productId=1&status=2");
        Game.Post("game_playerProduct", "productId=2&quantity=4");
        Game.Post("game_playerProduct", "productId=10&quantity=7");
        Assert.True(Game.Find("LoginWin").activeSelf);

        Game.Login();

        // The tip view shows 微信未安装, and the login still goes on to load the server data.
        Assert.Equal("微信未安装", Game.Find("TipView(Clone)").GetComponent<TipView>().contextTxt.text);
        Assert.False(Game.Find("LoginWin").activeSelf);
        Assert.Equal("120", Game.Get<TestWeb>().textMoney.text);
        Assert.Equal(3, Game.Get<Manure>().manureNum);
        Assert.Equal(2, Game.Get<DailyTask>().signinDay);
        Assert.Equal(1, TestWeb.ScarecrowNum);
        Assert.Equal("4", Game.Get<Warehouse>().huLuoBoNumberText.text);
        Assert.True(Game.Get<sow>().baiCaibubbles.activeSelf);
        Assert.Equal(2 * 60, PlayerPrefs.GetInt("BCTime"));   // 7 cabbages harvested: the 10-tier row, 2 minutes
        // With no carrots harvested the carrot growth time stays at 60 s.
        Assert.Equal(60, PlayerPrefs.GetInt("HLBTime"));
    }

    [Fact]
    public void ServerDownLeavesCountersAndLogsTheError()
    {
        // The server object exists but is not listening, so the login's request cannot connect.
        Game.Start(withServer: false);
        // A local balance of 77 set before login must survive the failed load.
        TestWeb.money = 77;
        Game.Login();
        Assert.Equal("77", Game.Get<TestWeb>().textMoney.text);
        Assert.Contains("Cannot connect to destination host", Game.Log);

        // The server comes back: a reward must not overwrite its balance with one counted from the unread 77.
        Game.server.Start();
        Game.Post("game_money", "quantity=120");
        Game.Run("click 脚本载体 DailyTask.SigninTask", "wait 0.5");
        // The balance stays at the 120 posted, not a value counted from 77.
        Assert.Equal("{\"isSuccess\":true,\"data\":120}", Game.Server("game_money"));
    }

    [Fact]
    public void WeChatTokenRequestFailing_CallsTheLoginBackWithFalse()
    {
        Game.Start();
        var results = new List<bool>();
        // results gathers every value the login callback passes, in call order.
        WeiXinSDK.inst.GetWxInfo(results.Add);
        Game.Run("net off");
        // The step that follows WeChat's answer on resume: exchanging its code for a token.
        var sdk = WeiXinSDK.inst;
        // WaitGetToken is private, so it is fetched by reflection and started as a coroutine on
        // the SDK object.
        sdk.StartCoroutine((IEnumerator)typeof(WeiXinSDK).GetMethod("WaitGetToken", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sdk, null));
        Game.Run("wait 0.5");
        // Two calls, both false, are expected from the one GetWxInfo request.
        Assert.Equal(new[] { false, false }, results);
    }
}
