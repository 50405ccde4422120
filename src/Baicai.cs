/*
 * Runs a cabbage plot's growth timer that survives restarts. Sowing, free or for 5 money, sets
 * countdownStart to growTime, starts the one-second CountDown coroutine and stores the finish
 * moment as seconds since 1970 under "BaiCai_time". Start later compares that value with a fresh
 * GetNetDateTime reading and either completes at once or resumes the remaining seconds. Speed-ups
 * cut 600 seconds from both the stored finish and the live counter. OnComplete clears the key and
 * marks the plot mature, and ChuShiHua harvests and resets countdownStart to 0 so the plot can be
 * sown again.
 */
using System;
using System.Net;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class Baicai : MonoBehaviour
{
    //倒计时文本
    public Text countDownText;
    //总共需要成长的时间
    private int growTime = 6000;
    //加速一次需要加速的时间
    private int speedupTime = 600;
    //剩余的倒计时时间
    public int countdownStart = 0;
    //计算差
    public int sliderNumber;
    /// <summary>
    /// Its maxValue tracks growTime and Update sets its value to growTime minus the seconds left,
    /// so the bar fills as the crop grows.
    /// </summary>
    public Slider slider;
    //用来判断生长时间是否发生了变化，如果发生了变化则修改Slider的最大值
    int lastGrowTime;
    void Awake()
    {

    }
    /// <summary>
    /// The growTime initializer is always replaced here: a missing or zero "BCTime" gives 60
    /// seconds, otherwise the stored value is used.
    /// </summary>
    void Start()
    {
        //获取成长速度
        if (PlayerPrefs.GetInt("BCTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("BCTime");
        }
        

        slider.maxValue = growTime;
        Debug.Log("加载");
        // Without a stored finish time the plot is idle: countdownStart stays 0 and no coroutine
        // starts.
        if (PlayerPrefs.HasKey("BaiCai_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("BaiCai_time"));
            //获取当前网络时间
            long nowTimeld = GetNetDateTime();
            Debug.Log("读取成熟网络时间：" + endtimeld);
            Debug.Log("获取当前网络时间：" + nowTimeld);
            // Both values come from GetNetDateTime, so only their difference matters. A finish
            // already passed while the game was closed completes immediately.
            if (nowTimeld >= endtimeld)
            {
                OnComplete();
            }
            else
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISBaiCaiManure(1);
                Debug.Log("没成熟---------------------");
                // Example: a stored finish 1000 seconds after now gives countdownStart 1000, which
                // CountDown then lowers by one each second.
                countdownStart = (int)(endtimeld - nowTimeld);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }
    }
    void Update()
    {
        // lastGrowTime starts at 0, so when "BCTime" is unset this never fires and the 60-second fallback
        // from Start is kept.
        if (lastGrowTime != PlayerPrefs.GetInt("BCTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("BCTime");
            growTime = PlayerPrefs.GetInt("BCTime");

            slider.maxValue = growTime;
        }
        // Example: growTime 60 with 45 seconds left gives 15. An idle plot with countdownStart 0
        // shows a full bar.
        sliderNumber = growTime - countdownStart;
        //给Slider赋值
        slider.value = sliderNumber;

    }

    //免费开始生产白菜
    public void FreeStartShengChan()
    {
        GetComponent<GGGGG>().MianFeiShengChanBC();
       
        // The daily-task counter at index 1 is raised and saved before the countdownStart guard,
        // so it increases even when the plot is already growing.
        DailyTask.m_instance.EverydayNum[1] += 1;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        // A positive countdownStart means a crop is already growing. Returning here keeps a second
        // coroutine and a new finish time from being started.
        if (countdownStart > 0)
        {
            return;
        }
        // The live counter and the stored finish both come from growTime: with 60, the finish is
        // the current network seconds plus 60.
        countdownStart = growTime;
        StartCountDown();
        //获取成熟的网络时间
        long endtimeld = GetNetDateTime() + growTime;
        Debug.Log("保存成熟时间：" + endtimeld);
        //将成熟的时间保存到本地
        PlayerPrefs.SetString("BaiCai_time", endtimeld + "");
        GameObject.Find("脚本载体").GetComponent<sow>().BaiCaiProduction();
        GameObject.Find("脚本载体").GetComponent<sow>().BCBtn();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }
    //开始生产白菜
    public void StartShengChan()
    {
        // Paid sowing needs at least 5 money. The 5 is deducted only after the timer has started
        // and its finish time is saved, and a shortfall shows the insufficient-money prompt
        // instead.
        if (TestWeb.money >= 5)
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
            PlayerPrefs.SetString("BaiCai_time", endtimeld + "");
            GameObject.Find("脚本载体").GetComponent<sow>().BaiCaiProduction();
            GameObject.Find("脚本载体").GetComponent<sow>().BCBtn();
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
            GetComponent<TestWeb>().MoneyUpdate(-5);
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
        if (PlayerPrefs.HasKey("BaiCai_time"))
        {
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("BaiCai_time"));
            // This variant makes the 600-second cut without checking or spending manure.
            // speedShengChan1 is the one that consumes it.
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            // Example: 700 seconds left becomes 100 and the stored finish moves 600 seconds
            // earlier. With 500 left the counter goes to -100 and the crop completes at once.
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                // OnComplete deletes the finish key, so the shortened finish is never written.
                // countdownStart keeps its non-positive value until ChuShiHua sets it to 0.
                OnComplete();
                return;
            }
            GameObject.Find("脚本载体").GetComponent<sow>().BCBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("BaiCai_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            // Because the StopCountDown call comes first, a single CountDown runs afterwards. Two
            // running copies would each decrement countdownStart every second.
            StartCountDown();
        }
    }

    //加速生长
    public void speedShengChan1()
    {
        // The sound plays before any check, so it is heard even when no timer is stored or no
        // manure is available.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        //判断游戏里面是否有记录结束时间
        if (PlayerPrefs.HasKey("BaiCai_time"))
        {
            //判断是否有肥料
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
            {
                // A true result from NoManureAdd ends the speed-up before any manure is deducted
                // or the timer is touched.
                return;
            }
            Debug.Log("肥料使用成功");
            // One manure is spent before the timer is shortened. From here the steps match
            // speedShengChan.
            GetComponent<TestWeb>().ManureUpdate(-1);
            //获取以前设定的结束时间
            long endtimeld = long.Parse(PlayerPrefs.GetString("BaiCai_time"));
            Debug.Log("AAA" + PlayerPrefs.GetString("BaiCai_time"));
            Debug.Log("读取完成时间：" + endtimeld);
            //进行计算，加速缩短10分钟
            endtimeld -= speedupTime;
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
            {
                OnComplete();
                return;
            }
            GameObject.Find("脚本载体").GetComponent<sow>().BCBtn();
            Debug.Log("没成熟---------------------");
            //将计算过的时间保存到本地
            PlayerPrefs.SetString("BaiCai_time", endtimeld + "");
            //重新开启倒计时
            StopCountDown();
            StartCountDown();
        }
    }

    //收获后下次初始化
    public void ChuShiHua()
    {
        // Harvest: stops the timer, clears its text and sets countdownStart to 0 so the sowing
        // guard passes again. It then reports the plot state, pays 7 money and raises both produce
        // counters.
        StopCountDown();
        countDownText.text = "";
        countdownStart = 0;
        GameObject.Find("脚本载体").GetComponent<sow>().BaiCaiBtn();
        // 更改数据库农田数据
        // 农田id：1白菜；2胡萝卜；无法播种0；空置1；成熟4；未成熟2；
        GetComponent<TestWeb>().UpDatePostField(1, 2);
      
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        GetComponent<TestWeb>().MoneyUpdate(7);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        // 收获白菜动画
        GetComponent<MoneyAnimation>().Money();
        // 玩家数据库白菜数量+1
        TestWeb.BCnum++;
        // Two separate counters are kept, and each is pushed with its own id, 1 and 10.
        TestWeb.BCnum1++;
        GetComponent<TestWeb>().PlayerProductUpdate(1, TestWeb.BCnum);
        GetComponent<TestWeb>().PlayerProductUpdate1(10, TestWeb.BCnum1);
        GetComponent<Warehouse>().Geng();
        GetComponent<Test>().GEngTime();
        StopCountDown();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();
        TalkingDataPlugin.TrackEvent("白菜收获");
    }

    // 倒计时完成时 更改数据库农田数据完成
    void OnComplete()
    {
        // Reached from Start when the saved finish has passed, from either speed-up when the
        // counter drops to 0 or below, and from CountDown when it reaches 0.
        Debug.Log("成熟---------------------");
        GameObject.Find("脚本载体").GetComponent<sow>().ISBaiCaiManure(0);
        countDownText.text = "";
        //将结束时间移除
        PlayerPrefs.DeleteKey("BaiCai_time");
        GameObject.Find("脚本载体").GetComponent<sow>().BaiCaiMature();
        // 更改数据库农田数据
        // 农田id：1白菜；2胡萝卜；无法播种0；空置1；成熟4；未成熟2；
        GetComponent<TestWeb>().UpDatePostField(1, 4);
        // This ends any running CountDown, including one that is calling OnComplete, so no further
        // decrement or text update follows completion.
        StopCountDown();
    }

    //开始倒计时协程
    void StartCountDown()
    {
        // Started by name so that StopCountDown can stop it with the same string.
        StartCoroutine("CountDown");
        GameObject.Find("脚本载体").GetComponent<sow>().ISBaiCaiManure(1);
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
        // The loop runs only while time remains, so starting it with countdownStart 0 or below
        // does nothing.
        while (countdownStart > 0)
        {
            //等待1秒后修改时间
            yield return new WaitForSeconds(1);

            countdownStart--;
            //转换成时分秒格式显示
            countDownText.text = SecondToMS(countdownStart);
            // Completion fires once, on the tick that brings the counter to exactly 0.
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
            // header supplies the time.
            request = WebRequest.Create("https://m.baidu.com");
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Timeout = 2000;//主线程上等待，最多2秒后改用本机时间
            response = request.GetResponse();
            headerCollection = response.Headers;

            // If no Date header is present, dt stays DateTime.MinValue and the method returns a
            // large negative count of seconds.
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
            // Any failure, the timeout included, falls back to the device's local clock.
            dt = System.DateTime.Now;
        }
        finally
        {
            if (request != null) { request.Abort(); }
            if (response != null) { response.Close(); }
            if (headerCollection != null) { headerCollection.Clear(); }
        }
        // Formatting to whole seconds and parsing back drops the fractional part before the epoch
        // conversion.
        return DateToTime(DateToDateTime(dt.ToString("yyyy-MM-dd HH:mm:ss")));
    }
    /// <summary>
    /// 创建1970年到现在的秒数
    /// </summary>
    /// <param name="dateTime"></param>
    /// <returns></returns>
    private long DateToTime(DateTime dateTime)
    {

        // The 1970 epoch has no time-zone adjustment, so the count stays in the input's clock.
        // Callers only add to such counts or compare them.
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
        // The string built in GetNetDateTime splits into exactly six fields: year, month, day,
        // hour, minute, second.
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
        // Example: 3725 gives hour 1, leaving 125, which gives minute 2 and 5 seconds, shown as
        // "1:2:05". Only the seconds are zero-padded.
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
