/*
 * Keeps the daily task list and sign-in progress in PlayerPrefs and redraws the UI from it. Six
 * counters in EverydayNum, each mirrored by a slider and saved under an "EverydayNum[i]" key, are
 * bumped by other scripts through m_instance or the *JiaYi-style methods. Each frame, Update reads
 * every task's claim flag: 1 locks the button, 0 re-checks whether the counter has reached the
 * slider's maxValue, and any other value resets the button. Reward methods pay coins through the
 * TestWeb component on the same object and set the flag to 1. A separate group of keys tracks the
 * sign-in count, the day count and the tixianGame panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyTask : MonoBehaviour
{

    #region 每日签到
    //任务单例
    private static DailyTask _instance;

    /// <summary>
    /// Read-only access to _instance, which only Awake fills.
    /// </summary>
    public static DailyTask m_instance
    {
        get { return _instance; }
    }
    //任务值
    public int money;
    //金币文本
    public Text moneyText;
    //每日任务滑动1
    public Slider[] Everydaysliders;
    //每日任务数据
    public int[] EverydayNum;
    //每日任务领取Btn
    public Button[] buttons;
    //灰色
    public Sprite sprite1;
    //橙色
    public Sprite sprite2;
    //绿色
    public Sprite sprite3;

    //每日任务签到
    public Slider everydaySignin;
    //每日任务签到数量
    public int everydaySigninNum;
    //每日任务签到数量文本
    public Text everydaySigninText;
    //每日任务签到领取天数
    public int everydaySigninDayNum;
    //签到天数
    public int signinDay;
    //签到天数文本
    public Text SigninDayText;

    //提现领取红包游戏界面
    public GameObject tixianGame;

    //抽奖次数不足界面
    public GameObject choujiangInsufficient;

    /// <summary>
    /// Assigning in Awake lets other scripts use m_instance from their own Start. If several
    /// DailyTask components wake, the last one to wake is the one kept.
    /// </summary>
    private void Awake()
    {
        _instance = this;
    }
    void Start()
    {
        #region 每日签到数据初始化
        {
            // Seeds the flag as unclaimed on first run. GetInt already returns 0 for a missing
            // key, so UpdateTaskImage behaves the same either way.
            if (!PlayerPrefs.HasKey("IsSignin"))
            {
                PlayerPrefs.SetInt("IsSignin", 0);
            }
        }
        #endregion
    }

    /// <summary>
    /// CurrentEverydayNum runs after UpdateTaskImage. The eligibility checks therefore see the
    /// counters from the previous frame's reload plus any increments made since.
    /// UpdateEverydaySignin has an empty body.
    /// </summary>
    void Update()
    {
        UpdateTaskImage();
        CurrentEverydayNum();
        UpdateEverydaySignin();
    }
    /// <summary>
    /// 每日签到改变按钮图片
    /// </summary>
    private void UpdateTaskImage()
    {
        #region 动态改变按钮图片以及状态
        // Flag 1 shows sprite3 and disables the Button component so clicks do nothing. Values
        // other than 0 and 1 leave button 0 as it is.
        if (PlayerPrefs.GetInt("IsSignin") == 1)
        {
            buttons[0].image.sprite = sprite3;
            buttons[0].enabled = false;
        }
        else if (PlayerPrefs.GetInt("IsSignin") == 0)
        {
            buttons[0].image.sprite = sprite2;
            buttons[0].enabled = true;
        }

        // Same rule for each task button. With flag 0, the LingQu* check lights the button only
        // once its counter is full; below that the button keeps whatever sprite and state it had.
        // Any other stored value, e.g. 2, goes to a Reset* method, which writes 0 so the next
        // frame takes the check branch.
        if (PlayerPrefs.GetInt("LQGKSPBtn") == 1)
        {
            buttons[1].image.sprite = sprite3;
            buttons[1].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQGKSPBtn") == 0)
        {
            LingQuGuanKanShiPin();
        }
        else
        {
            ResetGuanKanShiPinImage();
        }

        if (PlayerPrefs.GetInt("LQBZBtn") == 1)
        {
            buttons[2].image.sprite = sprite3;
            buttons[2].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQBZBtn") == 0)
        {
            LingQuBoZhong();
        }
        else
        {
            ResetBoZhongImage();
        }

        if (PlayerPrefs.GetInt("LQSHBtn") == 1)
        {
            buttons[3].image.sprite = sprite3;
            buttons[3].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQSHBtn") == 0)
        {
            LingQuShouHuo();
        }
        else
        {
            ResetShouHuoImage();
        }

        if (PlayerPrefs.GetInt("RQQBtn") == 1)
        {
            buttons[4].image.sprite = sprite3;
            buttons[4].enabled = false;
        }
        else if (PlayerPrefs.GetInt("RQQBtn") == 0)
        {
            LingQuReQiQue();
        }
        else
        {
            ResetReQiQueImage();
        }

        // This block also drives buttons[1] and runs after the LQGKSPBtn block, so within one
        // frame the BaoXiangBtn flag has the final say over that button's sprite and enabled
        // state.
        if (PlayerPrefs.GetInt("BaoXiangBtn") == 1)
        {
            buttons[1].image.sprite = sprite3;
            buttons[1].enabled = false;
        }
        else if (PlayerPrefs.GetInt("BaoXiangBtn") == 0)
        {
            LingQuBaoXiang();
        }
        else
        {
            ResetBaoXiangImage();
        }
        #endregion
    }
    /// <summary>
    /// 每日签到任务
    /// </summary>
    public void SigninTask()
    {
        // Pays only while the flag is 0. Setting it to 1 makes the next Update pass disable button
        // 0. This method never clears the flag; ResetSiginImage writes 0 back.
        if (PlayerPrefs.GetInt("IsSignin") == 0)
        {
            Debug.Log("可以签到");
            PlayerPrefs.SetInt("IsSignin", 1);

            // 20 coins, then the coin animation and two sound effects.
            GetComponent<TestWeb>().MoneyUpdate(20);

            GetComponent<MoneyAnimation>().Money();

            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        }
    }

    /// <summary>
    /// Each Reset* method restores an unclaimed state by writing flag 0. The sign-in button goes
    /// straight to sprite2 and stays clickable. Task buttons go to sprite1 and wait for their
    /// LingQu* check to light them once the counter is full.
    /// </summary>
    public void ResetSiginImage()
    {
        buttons[0].image.sprite = sprite2;
        buttons[0].enabled = true;
        PlayerPrefs.SetInt("IsSignin", 0);
    }
    public void ResetGuanKanShiPinImage()
    {
        buttons[1].image.sprite = sprite1;
        buttons[1].enabled = true;
        PlayerPrefs.SetInt("LQGKSPBtn", 0);
    }
    public void ResetBoZhongImage()
    {
        buttons[2].image.sprite = sprite1;
        buttons[2].enabled = true;
        PlayerPrefs.SetInt("LQBZBtn", 0);
    }
    public void ResetShouHuoImage()
    {
        buttons[3].image.sprite = sprite1;
        buttons[3].enabled = true;
        PlayerPrefs.SetInt("LQSHBtn", 0);
    }
    public void ResetReQiQueImage()
    {
        buttons[4].image.sprite = sprite1;
        buttons[4].enabled = true;
        PlayerPrefs.SetInt("RQQBtn", 0);
    }
    public void ResetBaoXiangImage()
    {
        // Writes to buttons[1], the same button that ResetGuanKanShiPinImage uses.
        buttons[1].image.sprite = sprite1;
        buttons[1].enabled = true;
        PlayerPrefs.SetInt("BaoXiangBtn", 0);
    }
    /// <summary>
    /// 每日任务调试
    /// </summary>
    public void CurrentEverydayNum()
    {
        // Reloads counters 0 to 5 from PlayerPrefs into the array and sliders. Both arrays need at
        // least six entries, or this throws every frame. Any increment not saved to its key is
        // lost at the next reload.
        for (int i = 0; i <= 5; i++)
        {
            EverydayNum[i] = PlayerPrefs.GetInt("EverydayNum[" + i + "]");
            Everydaysliders[i].value = EverydayNum[i];
        }
    }
    /// <summary>
    /// 是否可以领取观看视频奖励
    /// </summary>
    private void LingQuGuanKanShiPin()
    {
        // Compares the int counter with the slider's float maxValue. For example, with maxValue 3,
        // a count of 3 or more switches the button to sprite2; below that nothing changes.
        if (EverydayNum[1] >= Everydaysliders[1].maxValue)
        {
            buttons[1].image.sprite = sprite2;
            buttons[1].enabled = true;
            PlayerPrefs.SetInt("LQGKSPBtn", 0);
        }
    }
    /// <summary>
    /// 是否可以领取播种奖励
    /// </summary>
    private void LingQuBoZhong()
    {
        if (EverydayNum[2] >= Everydaysliders[2].maxValue)
        {
            buttons[2].image.sprite = sprite2;
            buttons[2].enabled = true;
            PlayerPrefs.SetInt("LQBZBtn", 0);
        }
    }
    /// <summary>
    /// 是否可以领取收获奖励
    /// </summary>
    private void LingQuShouHuo()
    {
        if (EverydayNum[3] >= Everydaysliders[3].maxValue)
        {
            buttons[3].enabled = true;
            buttons[3].image.sprite = sprite2;
            PlayerPrefs.SetInt("LQSHBtn", 0);
        }
    }
    /// <summary>
    /// 是否可以领取日启奖励
    /// </summary>
    private void LingQuReQiQue()
    {
        if (EverydayNum[4] >= Everydaysliders[4].maxValue)
        {
            buttons[4].enabled = true;
            buttons[4].image.sprite = sprite2;
            PlayerPrefs.SetInt("RQQBtn", 0);
        }
    }
    /// <summary>
    /// 是否可以领取宝箱奖励
    /// </summary>
    private void LingQuBaoXiang()
    {
        if (EverydayNum[5] >= Everydaysliders[5].maxValue)
        {
            // Lights buttons[1], the button the video task also uses.
            buttons[1].enabled = true;
            buttons[1].image.sprite = sprite2;
            PlayerPrefs.SetInt("BaoXiangBtn", 0);
        }
    }
    /// <summary>
    /// 领取观看视频奖励
    /// </summary>
    public void LingQuGuanKanShiPinJiangLi()
    {
        // The video reward (100 coins) checks counter 1 and the chest reward counter 5. Claiming the
        // video reward also sets the chest flag, which decides the shared button's look.
        if (EverydayNum[1] >= Everydaysliders[1].maxValue)
        {
            // The button is not disabled here. The next Update pass sees a flag of 1 and disables
            // buttons[1] then.
            buttons[1].image.sprite = sprite3;
            PlayerPrefs.SetInt("LQGKSPBtn", 1);
            PlayerPrefs.SetInt("BaoXiangBtn", 1);
            GetComponent<TestWeb>().MoneyUpdate(100);

            GetComponent<MoneyAnimation>().Money();
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        }
    }
    /// <summary>
    /// 领取播种奖励
    /// </summary>
    public void LingQuBoZhongJiangLi()
    {
        // This method and the next two follow one pattern for counters 2, 3 and 4. Each pays 50
        // coins once its counter reaches the slider maximum and sets its flag to 1, so Update
        // disables the button next frame. None of them reads the flag itself, so a second claim is
        // blocked only by the disabled button.
        if (EverydayNum[2] >= Everydaysliders[2].maxValue)
        {
            buttons[2].image.sprite = sprite3;
            PlayerPrefs.SetInt("LQBZBtn", 1);
            GetComponent<TestWeb>().MoneyUpdate(50);

            GetComponent<MoneyAnimation>().Money();
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        }
    }
    /// <summary>
    /// 领取收获奖励
    /// </summary>
    public void LingQuShouHuoJiangLi()
    {
        if (EverydayNum[3] >= Everydaysliders[3].maxValue)
        {
            buttons[3].image.sprite = sprite3;
            PlayerPrefs.SetInt("LQSHBtn", 1);
            GetComponent<TestWeb>().MoneyUpdate(50);

            GetComponent<MoneyAnimation>().Money();
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        }
    }
    /// <summary>
    /// 领取日启奖励
    /// </summary>
    public void ReQiQiuJiangLi()
    {
        if (EverydayNum[4] >= Everydaysliders[4].maxValue)
        {
            buttons[4].image.sprite = sprite3;
            PlayerPrefs.SetInt("RQQBtn", 1);
            GetComponent<TestWeb>().MoneyUpdate(50);

            GetComponent<MoneyAnimation>().Money();
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        }
    }
    /// <summary>
    /// 领取宝箱奖励
    /// </summary>
    public void BaoXiangJiangLi()
    {
        // Pays 50 coins with the coin animation but, unlike the other reward methods, plays no
        // sounds.
        if (EverydayNum[5] >= Everydaysliders[5].maxValue)
        {
            buttons[1].image.sprite = sprite3;
            PlayerPrefs.SetInt("BaoXiangBtn", 1);
            GetComponent<TestWeb>().MoneyUpdate(50);

            GetComponent<MoneyAnimation>().Money();
        }
    }
    /// <summary>
    /// 每日签到任务加一
    /// </summary>
    public void MeiRiQianDaoJiaYi()
    {
        // Saved right away so the per-frame reload in CurrentEverydayNum keeps the new value.
        EverydayNum[0]++;
        Everydaysliders[0].value = EverydayNum[0];
        PlayerPrefs.SetInt("EverydayNum[" + 0 + "]", EverydayNum[0]);
    }
    #endregion

    #region 每日签到
    /// <summary>
    /// 每日签到实时变换
    /// </summary>
    public void UpdateEverydaySignin()
    {
    }
    /// <summary>
    /// 获得每日签到数量值
    /// </summary>
    public int EverydaySigninNum()
    {
        // Seeds a missing key with the field's current value (0 unless set in the Inspector), then
        // reads it back. Both paths return the stored count and refresh the field.
        if (!PlayerPrefs.HasKey("EverydaySigninNum"))
        {
            PlayerPrefs.SetInt("EverydaySigninNum", everydaySigninNum);
            everydaySigninNum = PlayerPrefs.GetInt("EverydaySigninNum");
            return everydaySigninNum;
        }
        everydaySigninNum = PlayerPrefs.GetInt("EverydaySigninNum");
        return everydaySigninNum;
    }
    /// <summary>
    /// 每日签到数量加,一共10份
    /// </summary>
    public int EverydaySigninNumAdd(int num)
    {
        everydaySigninNum = PlayerPrefs.GetInt("EverydaySigninNum");
        // Adds only while the stored count is below 10. Adding 1 at a time therefore stops at 10,
        // but a larger num can pass it: 9 + 3 gives 12, after which further adds are ignored.
        if (everydaySigninNum < 10)
        {
            everydaySigninNum += num;
        }
        PlayerPrefs.SetInt("EverydaySigninNum", everydaySigninNum);
        return everydaySigninNum;
    }
    /// <summary>
    /// 重置每日签到数量
    /// </summary>
    public void ResetEverydaySigninNum()
    {
        PlayerPrefs.SetInt("EverydaySigninNum", 0);
    }
    /// <summary>
    /// 获得每日签到天数
    /// </summary>
    public int EverydaySigninDayNum()
    {
        // Same seed-then-read pattern as EverydaySigninNum, for the day count.
        if (!PlayerPrefs.HasKey("EverydaySigninDayNum"))
        {
            PlayerPrefs.SetInt("EverydaySigninDayNum", everydaySigninDayNum);
            everydaySigninDayNum = PlayerPrefs.GetInt("EverydaySigninDayNum");
            return everydaySigninDayNum;
        }
        everydaySigninDayNum = PlayerPrefs.GetInt("EverydaySigninDayNum");
        return everydaySigninDayNum;
    }
    /// <summary>
    /// 每日签到天数加1
    /// </summary>
    public int EverydaySigninDayNumAdd(int num)
    {
        // Unlike the sign-in count, the day count has no upper bound.
        everydaySigninDayNum = PlayerPrefs.GetInt("EverydaySigninDayNum");
        everydaySigninDayNum += num;
        PlayerPrefs.SetInt("EverydaySigninDayNum", everydaySigninDayNum);
        return everydaySigninDayNum;
    }
    public bool ISSign()
    {
        // True while "ISSign" is 0 or missing. GuanKanShiPinJiaYi sets it to 1 after crediting a
        // day, and ResetISSign sets it back to 0.
        if (PlayerPrefs.GetInt("ISSign") == 0)
        {
            return true;
        }
        return false;
    }
    public void ResetISSign()
    {
        PlayerPrefs.SetInt("ISSign", 0);
    }
    /// <summary>
    /// Same 0-or-missing rule for "ISHB". ButtonHB sets it to 1 the first time it opens the panel.
    /// </summary>
    public bool ISHB()
    {
        if (PlayerPrefs.GetInt("ISHB") == 0)
        {
            return true;
        }
        return false;
    }
    public void ButtonHB()
    {
        // signinDay is read but never written in this class. With it at 5 or more and ISHB true,
        // tixianGame opens once; later calls do nothing until "ISHB" is cleared.
        if (signinDay >= 5 && ISHB())
        {
            PlayerPrefs.SetInt("ISHB", 1);
            tixianGame.SetActive(true);
        }
    }
    #endregion

    #region 抽奖
    /// <summary>
    /// 观看视频任务加一
    /// </summary>
    public void GuanKanShiPinJiaYi()
    {
        // TestWeb.ScarecrowNum is static and only rises here. Values 0 to 10 pass, so from 0 there
        // are 11 successful calls; after that the choujiangInsufficient panel shows instead.
        if (TestWeb.ScarecrowNum < 11)
        {
            TestWeb.ScarecrowNum++;
            GetComponent<TestWeb>().ScarecrowUpdate(TestWeb.ScarecrowNum);
            GameObject.Find("脚本载体").GetComponent<Jump>().ToSpeedUpExit();
            // Each use adds 1 to the sign-in count. When that count reaches 10 and ISSign is still
            // true, one day is credited through TestWeb and ISSign is set to 1, so at most one day
            // is credited per reset.
            EverydaySigninNumAdd(1);
            EverydayNum[1]++;
            Everydaysliders[1].value = EverydayNum[1];

            if (EverydaySigninNum() >= 10 && ISSign())
            {
                GetComponent<TestWeb>().DaysUpdate(1);
                PlayerPrefs.SetInt("ISSign", 1);
            }

            // Saved within the same call, so the next frame's reload keeps the bump.
            PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", EverydayNum[1]);

            // Every listed crop and animal script on the 脚本载体 object gets the same speed-up.
            // YvMi.speedShengChan, for example, does nothing when no finish time is stored.
            GameObject.Find("脚本载体").GetComponent<Baicai>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<NanGua>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<XiHongShi>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<YvMi>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<QieZi>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<HuLuoBo>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<Fish>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<Chicken>().speedShengChan();
            GameObject.Find("脚本载体").GetComponent<Sheep>().speedShengChan();
            GetComponent<GGGGG>().Speed();
        } else
        {
            ChouJiangInsufficientStart();
        }
    }
    //抽奖次数不足入场
    public void ChouJiangInsufficientStart()
    {
        // The hide is scheduled by method name 0.5 seconds later, so renaming
        // ChouJiangInsufficientExit would silently stop the panel from hiding.
        choujiangInsufficient.SetActive(true);
        Invoke("ChouJiangInsufficientExit", 0.5f);
    }
    //抽奖次数不足出场
    public void ChouJiangInsufficientExit()
    {
        choujiangInsufficient.SetActive(false);
    }
    #endregion
    /// <summary>
    /// Counters 2 to 5 each get a bump-and-save method like MeiRiQianDaoJiaYi. Box calls BaoXiang,
    /// and YvMi calls BoZhongJiaYi and ShouHuoJiaYi, all on the 脚本载体 object.
    /// </summary>
    public void BoZhongJiaYi()
    {
        EverydayNum[2]++;
        Everydaysliders[2].value = EverydayNum[2];
        PlayerPrefs.SetInt("EverydayNum[" + 2 + "]", EverydayNum[2]);
    }
    public void ShouHuoJiaYi()
    {
        EverydayNum[3]++;
        Everydaysliders[3].value = EverydayNum[3];
        PlayerPrefs.SetInt("EverydayNum[" + 3 + "]", EverydayNum[3]);
    }
    public void ReQiQue()
    {
        EverydayNum[4]++;
        Everydaysliders[4].value = EverydayNum[4];
        PlayerPrefs.SetInt("EverydayNum[" + 4 + "]", EverydayNum[4]);
    }
    public void BaoXiang()
    {
        EverydayNum[5]++;
        Everydaysliders[5].value = EverydayNum[5];
        PlayerPrefs.SetInt("EverydayNum[" + 5 + "]", EverydayNum[5]);
    }
}
