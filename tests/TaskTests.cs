/*
 * Helpers read the server's "data" field with LitJson, find Text and Button components by object
 * name, and follow every click on 脚本载体 with 0.2 s of frames. Farm starts a fresh game, posts the
 * sign-in day count, logs in and returns the DailyTask component, whose EverydayNum counters and
 * buttons most checks read. Tests push counters to their limits, claim rewards and compare the
 * server balance, button sprite names and enabled flags. The day-change tests move the saved day
 * back one, and in one case the server's date forward, to make the game see a new day.
 */
using System;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Free fertilizer slots, daily tasks and sign-in, the new-day reset, the airdrop chest and the balloon.
public class TaskTests
{
    /// <summary>
    /// Casts "data" to int, so it only suits APIs that return one number.
    /// </summary>
    static int Data(string api) => (int)JsonMapper.ToObject(Game.Server(api))["data"];
    static bool On(string name) => Game.Find(name).activeSelf;
    static string Txt(string name) => Game.Find(name).GetComponent<Text>().text;
    static Button Btn(string name) => Game.Find(name).GetComponent<Button>();
    /// <summary>
    /// Each click gets 0.2 s of frames before the next step or check.
    /// </summary>
    static void Click(string method) => Game.Run("click 脚本载体 " + method, "wait 0.2");

    static DailyTask Farm(string days = "0")
    {
        Game.Start();
        Game.Post("game_signin", "days=" + days);
        Game.Login();
        return Game.Get<DailyTask>();
    }

    [Fact]
    public void EachFreeSlotReadiesThenPaysOneFertilizerOnceAndManureAddPaysOne()
    {
        Farm();
        // The first slot's method has no suffix: KanXiaoShuo, then KanXiaoShuo1 to KanXiaoShuo4.
        var slots = new[] { "", "1", "2", "3", "4" };
        for (int i = 0; i < 5; i++)
        {
            var b = Btn("Manure.buttons[" + i + "]");
            // The first click only readies the slot: its sprite turns to LingQu and the count is
            // still i.
            Click("Manure.KanXiaoShuo" + slots[i]);
            Assert.Equal("Manure.LingQu", b.image.sprite.name);
            Assert.Equal(i, Game.Get<Manure>().manureNum);
            // The second click pays one fertilizer; the third must pay nothing more, so after slot
            // i the text reads i + 1.
            Click("Manure.KanXiaoShuo" + slots[i]);
            Click("Manure.KanXiaoShuo" + slots[i]);
            Assert.Equal("Manure.YiLingQu", b.image.sprite.name);
            Assert.False(b.enabled);
            Assert.Equal((i + 1).ToString(), Txt("Manure.feiLiaoNum"));
        }
        Assert.Equal(5, Data("game_fertilizer"));

        Click("Manure.OpenFeiLiaoJiaSu");
        Assert.True(On("Manure.feiLiaoJiaSu"));
        // ManureAdd closes the panel and adds one more, giving 6 after the five slots.
        Click("Manure.ManureAdd");
        Assert.False(On("Manure.feiLiaoJiaSu"));
        Assert.Equal("6", Txt("Manure.feiLiaoNum"));
        Assert.Equal(6, Data("game_fertilizer"));
    }

    [Fact]
    public void SignInPaysTwentyOnceAndEachClaimPaysOnceItsCounterReachesTheMax()
    {
        var d = Farm();
        Click("DailyTask.SigninTask");
        // A second sign-in click must not pay again: the balance stays 20.
        Click("DailyTask.SigninTask");
        Assert.Equal("20", Txt("TestWeb.textMoney"));
        Assert.Equal("DailyTask.sprite3", d.buttons[0].image.sprite.name);
        Assert.False(d.buttons[0].enabled);

        // Lowering the planting goal to 2 lets two plantings fill it; a claim after one pays
        // nothing, so the balance is still 20.
        d.Everydaysliders[2].maxValue = 2;
        Click("DailyTask.BoZhongJiaYi");
        Click("DailyTask.LingQuBoZhongJiangLi");
        Assert.Equal(20, Data("game_money"));
        Click("DailyTask.BoZhongJiaYi");
        Assert.Equal("DailyTask.sprite2", d.buttons[2].image.sprite.name);
        // The claim after the second planting pays 50: 20 + 50 = 70, and the button is then shut.
        Click("DailyTask.LingQuBoZhongJiangLi");
        Assert.Equal(70, Data("game_money"));
        Assert.False(d.buttons[2].enabled);

        // The video and chest claims share buttons[1]: once claimed it stays shut.
        Click("DailyTask.GuanKanShiPinJiaYi");
        Assert.Equal("DailyTask.sprite2", d.buttons[1].image.sprite.name);   // a watched video shows ready
        Click("DailyTask.LingQuGuanKanShiPinJiangLi");
        // The video claim pays 100: 70 + 100 = 170, shown on screen as well.
        Assert.Equal(170, Data("game_money"));
        Assert.Equal("170", Txt("TestWeb.textMoney"));
        Assert.Equal("DailyTask.sprite3", d.buttons[1].image.sprite.name);
        Assert.False(d.buttons[1].enabled);
    }

    [Fact]
    public void VideoSpeedsEveryGrowingPlotAddsASignInDayAtTenAndStopsAtEleven()
    {
        // The player starts with 4 sign-in days, and tomato and eggplant grow for 600 s.
        var d = Farm("4");
        PlayerPrefs.SetInt("XHSTime", 600);
        PlayerPrefs.SetInt("QZTime", 600);
        Click("Baicai.FreeStartShengChan");
        Click("HuLuoBo.FreeStartShengChan");
        Click("XiHongShi.FreeStartShengChan");
        Click("QieZi.FreeStartShengChan");
        // Before the video the carrot field (index 1) is still growing.
        Assert.Equal(3, (int)JsonMapper.ToObject(Game.Server("game_farmland"))["data"][1]["status"]);
        Click("DailyTask.GuanKanShiPinJiaYi");
        var land = JsonMapper.ToObject(Game.Server("game_farmland"))["data"];
        Assert.Equal(4, (int)land[0]["status"]);   // 60 s of growth less a 600 s speed-up: ripe
        Assert.Equal(4, (int)land[1]["status"]);
        Assert.Equal(4, (int)land[2]["status"]);   // tomato and eggplant: 600 s less 600 s, exactly zero, ripe too
        Assert.Equal(4, (int)land[4]["status"]);
        // After one video the reward button does not open the withdraw view yet.
        Click("DailyTask.ButtonHB");
        Assert.False(On("DailyTask.tixianGame"));

        // Videos two to ten make ten in all, which adds a sign-in day: 4 becomes 5, and the reward
        // button now opens the view.
        for (int i = 2; i <= 10; i++)
            Click("DailyTask.GuanKanShiPinJiaYi");
        Assert.Equal(5, Data("game_signin"));
        Click("DailyTask.ButtonHB");
        Assert.True(On("DailyTask.tixianGame"));
        Game.Find("DailyTask.tixianGame").SetActive(false);
        // Closed by hand, the view does not open again on the next click.
        Click("DailyTask.ButtonHB");
        Assert.False(On("DailyTask.tixianGame"));

        // The eleventh video is counted; the twelfth shows the out-of-draws hint and changes
        // nothing on the server.
        Click("DailyTask.GuanKanShiPinJiaYi");
        Click("DailyTask.GuanKanShiPinJiaYi");
        Assert.True(On("DailyTask.choujiangInsufficient"));
        Assert.Equal(11, Data("game_scarecrow"));
        Assert.Equal(5, Data("game_signin"));
        Assert.Equal(15, d.EverydayNum[1]);   // four free plantings and eleven videos
        Game.Run("wait 0.5");
        Assert.False(On("DailyTask.choujiangInsufficient"));
    }

    [Fact]
    public void NewDayResetsCountersClaimsSlotsScarecrowAndDraws()
    {
        var d = Farm();
        // A fixed seed makes the chest draw give the same reward every run, so the 570 total below
        // is exact.
        UnityEngine.Random.InitState(1);
        Click("Box.KongTouWuZiChouJiang");
        Click("DailyTask.SigninTask");
        Click("DailyTask.ReQiQue");
        Click("DailyTask.ReQiQiuJiangLi");
        Click("Manure.KanXiaoShuo2");
        Click("Manure.KanXiaoShuo2");
        // Values the new day must clear are set directly: scarecrow count, draws left and the
        // "num" key.
        TestWeb.ScarecrowNum = 11;
        PlayerPrefs.SetInt("choujiangshengyucishu", 3);
        PlayerPrefs.SetInt("num", 4);
        Assert.Equal(1, d.EverydayNum[5]);
        Assert.Equal(570, Data("game_money"));

        // Saving yesterday's day of the month makes the next frame see a new day; on the first of
        // a month it saves 0, which still differs from today.
        PlayerPrefs.SetInt("day", DateTime.Now.Day - 1);
        Game.Run("wait 0.1");
        Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, d.EverydayNum);
        Assert.Equal(0, PlayerPrefs.GetInt("EverydayNum[5]"));
        Assert.True(d.buttons[0].enabled);
        Assert.Equal("DailyTask.sprite1", d.buttons[4].image.sprite.name);
        Assert.True(d.buttons[4].enabled);
        Assert.Equal("Manure.WeiLingQu", Btn("Manure.buttons[2]").image.sprite.name);
        Assert.Equal(0, TestWeb.ScarecrowNum);
        // Draws left go back to 20 and "num" is deleted rather than zeroed.
        Assert.Equal(20, PlayerPrefs.GetInt("choujiangshengyucishu"));
        Assert.False(PlayerPrefs.HasKey("num"));

        // Today is saved again: what counts next is kept.
        Click("DailyTask.ReQiQue");
        Game.Run("wait 0.1");
        // A reset not followed by another reset: the count after the new day is 1, not 0.
        Assert.Equal(1, d.EverydayNum[4]);
    }

    [Fact]
    public void ANewDayAndALoginGiveTheVideosBack()
    {
        Farm();
        Game.Post("game_scarecrow", "quantity=11");
        // The server's date is moved a day on as well, so its scarecrow count of 11 resets too.
        Game.server.Today = () => DateTime.Today.AddDays(1);
        PlayerPrefs.SetInt("day", DateTime.Now.Day - 1);
        PlayerPrefs.Save();
        Game.Start(keepPrefs: true);
        Game.Login();
        Click("DailyTask.GuanKanShiPinJiaYi");
        // After the reset only the one new video counts: 11 becomes 1.
        Assert.Equal(1, Data("game_scarecrow"));
    }

    [Fact]
    public void TheChestClaimWaitsForItsOwnDraws()
    {
        var d = Farm();
        // The chest goal is set to 2 draws, so the claim after one draw must pay nothing.
        d.Everydaysliders[5].maxValue = 2;
        Click("Box.OpenKongTouWuZiPanel");
        Click("Box.KongTouWuZiChouJiang");
        int money = Data("game_money");
        Click("DailyTask.BaoXiangJiangLi");
        Assert.Equal(money, Data("game_money"));

        Click("Box.OpenKongTouWuZiPanel");
        Click("Box.KongTouWuZiChouJiang");
        Assert.Equal("DailyTask.sprite2", d.buttons[1].image.sprite.name);
        money = Data("game_money");
        Click("DailyTask.BaoXiangJiangLi");
        // After the second draw the button shows ready and the claim pays 50.
        Assert.Equal(money + 50, Data("game_money"));
    }

    [Theory]
    [InlineData("Box", "Box.box", 1, 500, 0, 5)]
    [InlineData("ReQiBall", "ReQiBall.ReQiBallGameObject", 2, 0, 1, 4)]
    public void OpeningCountsTaskOneAndADrawPaysCoinsOrFertilizerAndCountsItsTask(string s, string icon, int seed, int money, int manure, int task)
    {
        var d = Farm();
        Click(s + ".OpenKongTouWuZiPanel");
        // Opening the panel hides the icon and counts task 1 once.
        Assert.True(On(s + ".KongTouWuZi"));
        Assert.False(On(icon));
        Assert.Equal(1, d.EverydayNum[1]);

        UnityEngine.Random.InitState(seed);
        Click(s + ".KongTouWuZiChouJiang");
        Assert.False(On(s + ".KongTouWuZi"));
        Assert.True(On(icon));
        // Only the banner for the reward drawn is shown.
        Assert.Equal(money > 0, On(s + ".huoQuJinBi"));
        Assert.Equal(manure > 0, On(s + ".huoQuFeiLiao"));
        Assert.Equal(money, Data("game_money"));
        Assert.Equal(money.ToString(), Txt("TestWeb.textMoney"));
        Assert.Equal(manure, Data("game_fertilizer"));
        Assert.Equal(manure.ToString(), Txt("Manure.feiLiaoNum"));
        Assert.Equal(1, d.EverydayNum[task]);
        // The task count is written to PlayerPrefs as well as kept on the component.
        Assert.Equal(1, PlayerPrefs.GetInt("EverydayNum[" + task + "]"));
    }
}
