/*
 * Runs a carrot plot's growth timer that is kept across sessions. Free sowing, or paid sowing at
 * 10 money, starts a one-second CountDown from growTime and saves the finish moment in seconds
 * since 1970 under "HuLuoBo_time". Awake compares that value with GetNetDateTime and either
 * finishes the crop or resumes the remaining seconds. Speed-ups take 600 seconds off both the
 * counter and the saved finish. OnComplete removes the key and marks the plot mature, and
 * ChuShiHua pays out and sets countdownStart back to 0 for the next sowing.
 */
using System;
using System.Net;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class HuLuoBo : MonoBehaviour
{
    //倒计时文本
    public Text countDownText;
    //总共需要成长的时间
    private int growTime = 600;
    //加速一次需要加速的时间
    private int speedupTime = 600;
    //剩余的倒计时时间
    public int countdownStart = 0;
    /// <summary>
    /// maxValue follows growTime. Update sets the value to seconds elapsed, so the bar fills toward
    /// maturity.
    /// </summary>
    public Slider slider;
    //用来判断生长时间是否发生了变化，如果发生了变化则修改Slider的最大值
    int lastGrowTime;
    /// <summary>
    /// Each frame this re-reads "HLBTime" and shows growTime minus seconds left. For example, 60
    /// with 20 left gives 40.
    /// </summary>
    private void Update()
    {
        // lastGrowTime starts at 0, so an unset "HLBTime" leaves the 60-second fallback set in Awake.
        if (lastGrowTime != PlayerPrefs.GetInt("HLBTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("HLBTime");
            growTime = PlayerPrefs.GetInt("HLBTime");
            slider.maxValue = growTime;
        }
        //计算差
        int sliderNumber = growTime - countdownStart;
        //给Slider赋值
        slider.value = sliderNumber;

    }

    /// <summary>
    /// The saved timer is restored here rather than in Start. A missing or zero "HLBTime" gives 60
    /// seconds, replacing the 600 initializer.
    /// </summary>
    void Awake()
    {
        if (PlayerPrefs.GetInt("HLBTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("HLBTime");
        }

        slider.maxValue = growTime;
        // With no saved finish, the plot stays idle at countdownStart 0 and no coroutine runs.
        if (PlayerPrefs.HasKey("HuLuoBo_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("HuLuoBo_time"));
            //获取当前网络时间
            long nowTimeld = GetNetDateTime();
            Debug.Log("读取成熟网络时间：" + endtimeld);
            Debug.Log("获取当前网络时间：" + nowTimeld);
            // Both readings use the same GetNetDateTime scale. A finish that passed while the game
            // was closed completes right away.
            if (nowTimeld >= endtimeld)
            {
                OnComplete();
            }
            else
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISHuLuoBoManure(1);
                Debug.Log("没成熟---------------------");
                // Example: a finish 300 seconds ahead resumes the countdown at 300.
                countdownStart = (int)(endtimeld - nowTimeld);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }
    }
    //免费生产胡萝卜
    public void FreeStartShengChan()
    {
        GetComponent<GGGGG>().MianFeiShengChanHLB();
        // The daily-task counter at index 1 is raised and saved ahead of the guard below, so it
        // counts even when a crop is already growing.
        DailyTask.m_instance.EverydayNum[1] += 1;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        // A positive countdownStart blocks re-sowing, so no second coroutine or new finish time is
        // created.
        if (countdownStart > 0)
        {
            return;
        }
        countdownStart = growTime;
        StartCountDown();
        //获取成熟的网络时间
        long endtimeld = GetNetDateTime() + growTime;
        Debug.Log("保存成熟时间：" + endtimeld);
        //将成熟的时间保存到本地
        PlayerPrefs.SetString("HuLuoBo_time", endtimeld + "");
        GameObject.Find("脚本载体").GetComponent<sow>().HuLuoBoProduction();
        GameObject.Find("脚本载体").GetComponent<sow>().HLBBtn();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }
    //开始生产胡萝卜
    public void StartShengChan()
    {
        // Paid sowing needs at least 10 money, deducted after the timer and finish time are set.
        // With less, the insufficient-money prompt is shown.
        if (TestWeb.money >= 10)
        {
            if (countdownStart > 0)
            {
                return;
            }
            countdownStart = growTime;
            StartCountDown();
            //获取成熟的网络时间
            long endtimeld = GetNetDateTime() + growTime;
            Debug.Log("保存成熟时间：" + endtimeld);
            //将成熟的时间保存到本地
            PlayerPrefs.SetString("HuLuoBo_time", endtimeld + "");
            GameObject.Find("脚本载体").GetComponent<sow>().HuLuoBoProduction();
            GameObject.Find("脚本载体").GetComponent<sow>().HLBBtn();
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
            GetComponent<TestWeb>().MoneyUpdate(-10);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }

    }
    //加速生长
    public void speedShengChan()
    {
        //判断游戏里面是否有记录结束时间
        if (PlayerPrefs.HasKey("HuLuoBo_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("HuLuoBo_time"));
            // Unlike speedShengChan1, this variant neither checks nor spends manure.
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            // Example: 900 seconds left becomes 300 and the saved finish moves 600 earlier. With
            // 400 left the counter reaches -200 and the crop completes immediately.
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                // OnComplete removes the finish key, so the shortened value is not saved. The
                // negative counter stays until ChuShiHua sets it to 0.
                OnComplete();
                return;
            }

            GameObject.Find("脚本载体").GetComponent<sow>().HLBBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("HuLuoBo_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            // Restarting after StopCountDown leaves a single coroutine decrementing the counter.
            StartCountDown();
        }
    }

    //加速生长
    public void speedShengChan1()
    {
        // The effect sound plays before the key and manure checks, so it is heard even when the
        // speed-up does nothing.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        //判断游戏里面是否有记录结束时间
        if (PlayerPrefs.HasKey("HuLuoBo_time"))
        {
            //判断是否有肥料
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
            {
                // NoManureAdd returning true stops here, before any manure is deducted.
                return;
            }
            Debug.Log("肥料使用成功");
            // One manure is spent first. The rest mirrors speedShengChan.
            GetComponent<TestWeb>().ManureUpdate(-1);

            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("HuLuoBo_time"));
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                OnComplete();
                return;
            }

            GameObject.Find("脚本载体").GetComponent<sow>().HLBBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("HuLuoBo_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            StartCountDown();
        }
    }

    //收获后下次初始化
    public void ChuShiHua()
    {
        // Harvest: plays the effect, stops the timer and sets countdownStart to 0 so the sowing
        // guard passes again. It then reports the plot state and pays 15 money.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        StopCountDown();
        countDownText.text = "";
        countdownStart = 0;
        GameObject.Find("脚本载体").GetComponent<sow>().HuLuoBoBtn();
        // 更改数据库农田数据
        // 农田id：1白菜；2胡萝卜；无法播种0；空置1；成熟4；未成熟2；
        GetComponent<TestWeb>().UpDatePostField(2, 2);
        GetComponent<TestWeb>().MoneyUpdate(15);
        // 收获胡萝卜动画
        GetComponent<MoneyAnimation>().Money();
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        // 玩家数据库胡萝卜数量+1

        TestWeb.HLBnum++;
        // Each produce counter is pushed with its own id, 2 here and 11 below.
        GetComponent<TestWeb>().PlayerProductUpdate(2, TestWeb.HLBnum);
        TestWeb.HLBnum1++;
        GetComponent<TestWeb>().PlayerProductUpdate1(11, TestWeb.HLBnum1);
        GetComponent<Warehouse>().Geng();
        GetComponent<Test>().GEngTime();
        StopCountDown();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();
        TalkingDataPlugin.TrackEvent("胡萝卜收获");
    }

    // 倒计时完成时
    void OnComplete()
    {
        // Called from Awake for a finish that has already passed, from either speed-up, and from
        // CountDown at zero.
        Debug.Log("成熟---------------------");
        GameObject.Find("脚本载体").GetComponent<sow>().ISHuLuoBoManure(0);
        countDownText.text = "";
        //将结束时间移除
        PlayerPrefs.DeleteKey("HuLuoBo_time");
        // The coroutine is stopped before the plot state is reported, so a speed-up leaving the
        // counter negative gets no further tick.
        StopCountDown();
        // 更改数据库农田数据
        // 农田id：1白菜；2胡萝卜；无法播种0；空置1；成熟4；未成熟2；
        GetComponent<TestWeb>().UpDatePostField(2, 4);
        GameObject.Find("脚本载体").GetComponent<sow>().HuLuoBoMature();
    }

    /// <summary>
    /// Empty: the saved timer is restored in Awake instead.
    /// </summary>
    void Start()
    {
    }

    //开始倒计时协程
    void StartCountDown()
    {
        // Started by name so that StopCountDown can stop it with the same string.
        StartCoroutine("CountDown");
        GameObject.Find("脚本载体").GetComponent<sow>().ISHuLuoBoManure(1);
    }
    //关闭倒计时
    void StopCountDown()
    {
        StopCoroutine("CountDown");
    }
    /// <summary>
    /// 倒计时
    /// </summary>
    /// <returns></returns>
    IEnumerator CountDown()
    {
        // The loop exits without waiting when no time remains.
        while (countdownStart > 0)
        {
            //等待1秒后修改时间
            yield return new WaitForSeconds(1);
            countdownStart--;
            //转换成时分秒格式显示
            countDownText.text = SecondToMS(countdownStart);
            // Completion fires once, on the tick that lands on exactly 0.
            if (countdownStart == 0)
            {
                OnComplete();
            }
        }
    }
    //获取网络时间
    /// <summary>
    /// 获取标准时间
    /// </summary>
    /// <returns></returns>
    public long GetNetDateTime()
    {
        WebRequest request = null;
        WebResponse response = null;
        WebHeaderCollection headerCollection = null;
        DateTime dt = DateTime.MinValue;

        try
        {
            // This request runs synchronously on the calling thread, and the response's Date
            // header is used as the current time.
            request = WebRequest.Create("https://m.baidu.com");
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Timeout = 2000;//主线程上等待，最多2秒后改用本机时间
            response = request.GetResponse();
            headerCollection = response.Headers;

            // Without a Date header, dt remains DateTime.MinValue, which produces a large negative
            // result.
            foreach (var h in headerCollection.AllKeys)
            {
                if (h == "Date")
                {
                    dt = Convert.ToDateTime(headerCollection[h]);
                    Debug.Log("获取网络时间:" + dt);
                }
            }
        }
        catch (Exception)
        {

            Debug.LogError("获取网络时间错误");
            // Any exception, a timeout included, uses the device's local clock instead.
            dt = System.DateTime.Now;
        }
        finally
        {
            if (request != null) { request.Abort(); }
            if (response != null) { response.Close(); }
            if (headerCollection != null) { headerCollection.Clear(); }
        }
        // Formatting and reparsing keeps whole seconds only.
        return DateToTime(DateToDateTime(dt.ToString("yyyy-MM-dd HH:mm:ss")));
    }
    /// <summary>
    /// 创建1970年到现在的秒数
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    private long DateToTime(DateTime dateTime)
    {

        // No time-zone shift is applied to the 1970 epoch. The result is only compared with or
        // added to other values from this method.
        TimeSpan ms = dateTime - new DateTime(1970, 1, 1, 0, 0, 0);
        Debug.Log(Convert.ToInt64(ms.TotalSeconds));
        return Convert.ToInt64(ms.TotalSeconds);
    }

    /// <summary>
    /// 创建一个时间DateTime
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    private DateTime DateToDateTime(string dateTime)
    {
        dateTime = dateTime.Replace("-", "|");
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        // The "yyyy-MM-dd HH:mm:ss" text yields six fields in order: year, month, day, hour,
        // minute, second.
        string[] a = dateTime.Split('|');

        int year = int.Parse(a[0]);
        int month = int.Parse(a[1]);
        int day = int.Parse(a[2]);
        int hour = int.Parse(a[3]);
        int minute = int.Parse(a[4]);
        int second = int.Parse(a[5]);
        return new DateTime(year, month, day, hour, minute, second);
    }
    //将秒数转换成时分秒
    private string SecondToMS(int second)
    {
        // Example: 125 seconds gives hour 0, minute 2 and 5 seconds, shown as "0:2:05".
        int hour = second / (60 * 60);
        second = second - hour * 60 * 60;
        int minute = second / 60;
        second = second - minute * 60;
        int otherSecond = second % 60;
        if (otherSecond < 10)
        {
            return hour + ":" + minute + ":0" + otherSecond;
        }
        return hour + ":" + minute + ":" + otherSecond;
    }
}
