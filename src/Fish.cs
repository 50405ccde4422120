/*
 * Runs one timed fish-raising cycle. A start call, paid or free, sets countdownStart to growTime
 * and saves the finish moment; a once-per-second coroutine counts it down, and OnComplete marks
 * the field mature; ChuShiHua then pays out and resets for the next cycle. Start resumes a running
 * cycle after a reload by comparing the saved moment with the time Baicai reports, so the
 * countdown survives the app closing. Speed-up calls cut both the saved moment and the live count
 * by speedupTime. Update keeps the slider's range and fill in step with growTime and
 * countdownStart.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Fish pond, built like the crop plots: the ripening moment is kept as epoch seconds in
/// PlayerPrefs "Fish_time", the grow time in "YuTime"; field 9, products 9 and 18.
/// </summary>
public class Fish : MonoBehaviour
{
    //倒计时文本
    public Text countDownText;
    //总共需要成长的时间
    private int growTime = 3600;
    //加速一次需要加速的时间
    private int speedupTime = 600;
    //剩余的倒计时时间
    public int countdownStart = 0;
    //计算差
    public int sliderNumber;
    /// <summary>
    /// Its fill is the elapsed seconds, growTime minus countdownStart, against a maximum of
    /// growTime.
    /// </summary>
    public Slider slider;
    //用来判断生长时间是否发生了变化，如果发生了变化则修改Slider的最大值
    int lastGrowTime;
    /// <summary>
    /// Restores state on load; with no Fish_time key the pond stays idle and countdownStart stays
    /// 0.
    /// </summary>
    void Start()
    {
        //获取成长速度
        if (PlayerPrefs.GetInt("YuTime") == 0)
        {
            // PlayerPrefs.GetInt gives 0 for an absent key, so an unset YuTime falls back to 60
            // seconds; the 3600 field default never survives Start.
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("YuTime");
        }

        slider.maxValue = growTime;
        Debug.Log("加载");
        if (PlayerPrefs.HasKey("Fish_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("Fish_time"));
            //获取当前网络时间
            long nowTimeld = GetComponent<Baicai>().GetNetDateTime();
            Debug.Log("读取成熟网络时间：" + endtimeld);
            Debug.Log("获取当前网络时间：" + nowTimeld);
            // The saved value was the time at start plus growTime, so it compares directly with
            // the time read here; at or past it, the cycle completes without a countdown.
            if (nowTimeld >= endtimeld)
            {
                OnComplete();
            }
            else
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISFishManure(1);
                Debug.Log("没成熟---------------------");
                // Example: saved 10600 and now 10000 leave 600 seconds to count down.
                countdownStart = (int)(endtimeld - nowTimeld);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }
    }
    void Update()
    {
        // lastGrowTime begins at 0, so a nonzero YuTime replaces growTime on the first frame,
        // while an unset one leaves Start's 60 in place.
        if (lastGrowTime != PlayerPrefs.GetInt("YuTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("YuTime");
            growTime = PlayerPrefs.GetInt("YuTime");

            slider.maxValue = growTime;
        }
        // Example: growTime 3600 with 600 seconds left gives 3000, so the bar fills as time passes
        // and is full at 0 left.
        sliderNumber = growTime - countdownStart;
        //给Slider赋值
        slider.value = sliderNumber;

    }

    //免费开始养鱼
    public void FreeStartShengChan()
    {
        // The daily-task count at index 1 is raised and saved before the busy check below, so it
        // rises even when a cycle is already running.
        GetComponent<GGGGG>().MianFeiShengChanYu();

        DailyTask.m_instance.EverydayNum[1] += 1;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        // A positive countdownStart means a cycle is running, and it is not restarted.
        if (countdownStart > 0)
        {
            return;
        }
        // The live count and the stored moment both use growTime, so they agree from the start.
        countdownStart = growTime;
        StartCountDown();
        //获取成熟的网络时间
        long endtimeld = GetComponent<Baicai>().GetNetDateTime() + growTime;
        Debug.Log("保存成熟时间：" + endtimeld);
        //将成熟的时间保存到本地
        PlayerPrefs.SetString("Fish_time", endtimeld + "");
        GameObject.Find("脚本载体").GetComponent<sow>().FishProduction();
        GameObject.Find("脚本载体").GetComponent<sow>().YuBtn();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }
    //开始养鱼
    public void StartShengChan()
    {
        // The 340-coin price is checked here but deducted only after the cycle has started; a
        // running cycle returns before any charge.
        if (TestWeb.money >= 340)
        {
            if (countdownStart > 0)
            {
                return;
            }
            countdownStart = growTime;
            StartCountDown();
            //获取成熟的网络时间
            long endtimeld = GetComponent<Baicai>().GetNetDateTime() + growTime;
            Debug.Log("保存成熟时间：" + endtimeld);
            //将成熟的时间保存到本地
            PlayerPrefs.SetString("Fish_time", endtimeld + "");
            GameObject.Find("脚本载体").GetComponent<sow>().FishProduction();
            GameObject.Find("脚本载体").GetComponent<sow>().YuBtn();
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
            GetComponent<TestWeb>().MoneyUpdate(-340);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        else
        {
            // Not enough coins: only the shortage prompt is shown.
            GetComponent<Jump>().MoneyInsufficientStart();
        }
    }
    //加速生长
    public void speedShengChan()
    {
        //判断游戏里面是否有记录结束时间
        if (PlayerPrefs.HasKey("Fish_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("Fish_time"));
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            // Example: 900 seconds left becomes 300 and the countdown goes on; 500 left becomes
            // -100 and the cycle completes.
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                // OnComplete deletes Fish_time, so the reduced moment is not saved on this path;
                // countdownStart keeps its zero or negative value, which lets a later start
                // proceed.
                OnComplete();
                return;
            }
            GameObject.Find("脚本载体").GetComponent<sow>().YuBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("Fish_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            // Stopping first keeps a single CountDown coroutine running on the updated
            // countdownStart.
            StartCountDown();
        }
    }

    //加速生长
    public void speedShengChan1()
    {
        // The click sound plays even when no cycle is running or no manure is available.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        //判断游戏里面是否有记录结束时间
        if (PlayerPrefs.HasKey("Fish_time"))
        {
            //判断是否有肥料
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
            {
                // One manure is spent only after this check passes, through ManureUpdate(-1).
                return;
            }
            Debug.Log("肥料使用成功");
            GetComponent<TestWeb>().ManureUpdate(-1);
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("Fish_time"));
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            // Same 600-second cut as speedShengChan, applied to both the stored moment and the
            // live count.
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                OnComplete();
                return;
            }
            GameObject.Find("脚本载体").GetComponent<sow>().YuBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("Fish_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            StartCountDown();
        }
    }

    //收获后下次初始化
    public void ChuShiHua()
    {
        // Setting countdownStart back to 0 below lets the start calls accept a new cycle.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        StopCountDown();
        countDownText.text = "";
        countdownStart = 0;
        GameObject.Find("脚本载体").GetComponent<sow>().FishBtn();
        // 更改数据库农田数据
        // 农田id：9鱼；空置2；生长3；成熟4；
        GetComponent<TestWeb>().UpDatePostField(9, 2);
        // 612 coins are the harvest payout, against the 340-coin start price.
        GetComponent<TestWeb>().MoneyUpdate(612);
        // 收获鱼动画
        GetComponent<MoneyAnimation>().Money();
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        // 玩家数据库鱼数量+1
        TestWeb.Yunum++;
        // Each product counter, ids 9 and 18, is raised locally and then sent with its new total.
        GetComponent<TestWeb>().PlayerProductUpdate(9, TestWeb.Yunum);
        TestWeb.Yunum1++;
        GetComponent<TestWeb>().PlayerProductUpdate1(18, TestWeb.Yunum1);
        GetComponent<Warehouse>().Geng();
        GetComponent<Test>().GEngTime();
        StopCountDown();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();
        TalkingDataPlugin.TrackEvent("鱼收获");
    }

    // 倒计时完成时 更改数据库农田数据完成
    void OnComplete()
    {
        // Reached from Start when the moment has passed, from a speed-up that uses up the time, or
        // from CountDown at zero.
        Debug.Log("成熟---------------------");
        GameObject.Find("脚本载体").GetComponent<sow>().ISFishManure(0);
        countDownText.text = "";
        //将结束时间移除
        PlayerPrefs.DeleteKey("Fish_time");
        GameObject.Find("脚本载体").GetComponent<sow>().FishMature();
        // 更改数据库农田数据
        GetComponent<TestWeb>().UpDatePostField(9, 4);
        // Called from inside CountDown, this stops that coroutine, whose loop would end anyway at
        // 0.
        StopCountDown();
    }

    //开始倒计时协程
    void StartCountDown()
    {
        // Started by name so that StopCoroutine("CountDown") can stop it, since a string stop only
        // reaches coroutines started by string.
        StartCoroutine("CountDown");
        GameObject.Find("脚本载体").GetComponent<sow>().ISFishManure(1);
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
        // Each pass waits a second before counting down, so the text first changes one second
        // after starting and shows the seconds left after that step.
        while (countdownStart > 0)
        {
            //等待1秒后修改时间
            yield return new WaitForSeconds(1);

            countdownStart--;
            //转换成时分秒格式显示
            countDownText.text = SecondToMS(countdownStart);
            if (countdownStart == 0)
            {
                OnComplete();
            }
        }
    }
    //将秒数转换成时分秒
    private string SecondToMS(int second)
    {
        // Example: 3725 gives hour 1, leaving 125, then minute 2, leaving 5, shown as "1:2:05";
        // only the seconds are padded.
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
