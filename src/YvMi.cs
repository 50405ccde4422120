/*
 * Times one crop plot's growth against a fetched current time. Starting stores the finish moment
 * as seconds under "YvMi_time"; a coroutine then counts countdownStart down once a second while
 * Update fills the slider. On load, Awake compares the stored finish with the current time and
 * either resumes the countdown or marks the plot ripe. Speed-ups cut 600 seconds from both the
 * stored finish and the live countdown. OnComplete clears the key and tells sow the crop is
 * mature, and ChuShiHua harvests, paying 144 coins and updating the counters.
 */
using System;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Net;

public class YvMi : MonoBehaviour
{
    /// <summary>
    /// growTime is only a starting value: Awake replaces it from "YMTime" (60 when that key is 0 or
    /// missing), and so does Update. speedupTime is the number of seconds each speed-up removes.
    /// </summary>
    private int growTime = 3600;
    private int speedupTime = 600;
    /// <summary>
    /// Starts at 0, so a stored nonzero "YMTime" is applied on the first frame. While the key stays
    /// 0, Update leaves Awake's 60-second fallback in place.
    /// </summary>
    private int lastGrowTime;
    public Text countDownText;
    public int countdownStart;
    public Slider slider;

    void Update()
    {
        #region 进度条赋值
        // Re-reads the configured grow time every frame so a changed "YMTime" value resizes the
        // bar. Without the lastGrowTime check, maxValue would be reassigned each frame.
        if (lastGrowTime != PlayerPrefs.GetInt("YMTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("YMTime");
            growTime = PlayerPrefs.GetInt("YMTime");
            slider.maxValue = growTime;
        }
        // The bar fills as the countdown falls. With growTime 3600 and 600 seconds left, it shows
        // 3000 of 3600; when idle (countdownStart 0), it reads full.
        slider.value = growTime - countdownStart;
        #endregion
    }

    void Awake()
    {
        #region 时间检测，主要控制按钮响应
        if (PlayerPrefs.GetInt("YMTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("YMTime");
        }
        slider.maxValue = growTime;

        if (PlayerPrefs.HasKey("YvMi_time"))
        {
            // long.Parse throws if the key holds anything but a number.
            long setTime = long.Parse(PlayerPrefs.GetString("YvMi_time"));
            // May block this Awake for up to 2 seconds, and falls back to the device clock on
            // failure.
            long getNetTime = GetNetDateTime();
            Debug.Log("读取成熟网络时间：" + setTime);
            Debug.Log("获取当前网络时间：" + getNetTime);

            if (getNetTime >= setTime)
            {
                OnComplete();
            }
            else
            {


                GameObject.Find("脚本载体").GetComponent<sow>().ISYvMiManure(1);
                Debug.Log("没成熟---------------------");
                // Remaining seconds: a finish at 1000 with now at 400 resumes a 600-second
                // countdown.
                countdownStart = (int)(setTime - getNetTime);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }

        }

        #endregion
    }
    //—免费生产
    public void FreeStartShengChan()
    {
        // The GGGGG call and the counter-1 bump run before the busy check, so they happen even
        // when a countdown is already running and nothing new starts.
        GetComponent<GGGGG>().MianFeiShengChanYM();
        #region 每日任务数据增加
        DailyTask.m_instance.EverydayNum[1]++;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        #endregion
        // A positive countdownStart means a crop is still growing, so a second start is refused.
        if (countdownStart > 0)
        {
            return;
        }
        countdownStart = growTime;
        StartCountDown();
        // Finish = now + growTime, e.g. 1000 + 3600 = 4600. It is stored as a string because
        // PlayerPrefs has no long type.
        long getTime = GetNetDateTime() + growTime;
        Debug.Log("保存成熟时间：" + getTime);

        PlayerPrefs.SetString("YvMi_time", getTime.ToString());

        GameObject.Find("脚本载体").GetComponent<sow>().YvMiProduction();
        GameObject.Find("脚本载体").GetComponent<sow>().YMBtn();

        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }

    public void StartShengChan()
    {
        // Checked against the static TestWeb.money and charged 80 only after the countdown has
        // started. Otherwise Jump.MoneyInsufficientStart is called.
        if (TestWeb.money >= 80)
        {
            if (countdownStart > 0)
            {
                return;
            }

            countdownStart = growTime;
            StartCountDown();
            long getTime = GetNetDateTime() + growTime;
            Debug.Log("保存成熟时间：" + getTime);

            PlayerPrefs.SetString("YvMi_time", getTime.ToString());

            GameObject.Find("脚本载体").GetComponent<sow>().YvMiProduction();
            GameObject.Find("脚本载体").GetComponent<sow>().YMBtn();

            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();

            GetComponent<TestWeb>().MoneyUpdate(-80);

            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }

    }

    public void speedShengChan()
    {
        // Both the saved finish and the live countdown drop by speedupTime, so they stay in step.
        // For example, 900 seconds left becomes 300; 500 left becomes -100 and completes at once,
        // and OnComplete deletes the key instead of saving setTime.
        if (PlayerPrefs.HasKey("YvMi_time"))
        {
            long setTime = long.Parse(PlayerPrefs.GetString("YvMi_time"));
            Debug.Log("读取完成时间：" + setTime);
            setTime -= speedupTime;
            countdownStart -= speedupTime;
            if (countdownStart <= 0)
                OnComplete();
            else
            {

                GameObject.Find("脚本载体").GetComponent<sow>().YMBtn();
                Debug.Log("没成熟---------------------");
                PlayerPrefs.SetString("YvMi_time", setTime.ToString());
                // Restarting lets the coroutine continue from the reduced value. StopCoroutine
                // with a name stops only coroutines started by that name, which StartCountDown
                // does.
                StopCountDown();
                StartCountDown();
            }
        }
    }

    public void speedShengChan1()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        if (PlayerPrefs.HasKey("YvMi_time"))
        {
            // A true result from NoManureAdd blocks the speed-up. Otherwise one manure is spent
            // through TestWeb before the same 600-second cut as speedShengChan.
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
            {
                return;
            }
            else
            {
                Debug.Log("肥料使用成功");
                GetComponent<TestWeb>().ManureUpdate(-1);
                long setTime = long.Parse(PlayerPrefs.GetString("YvMi_time"));
                Debug.Log("读取完成时间：" + setTime);
                setTime -= speedupTime;
                countdownStart -= speedupTime;
                if (countdownStart <= 0)
                    OnComplete();
                else
                {

                    GameObject.Find("脚本载体").GetComponent<sow>().YMBtn();
                    Debug.Log("没成熟---------------------");
                    PlayerPrefs.SetString("YvMi_time", setTime.ToString());
                    StopCountDown();
                    StartCountDown();
                }
            }
        }
    }

    /// <summary>
    /// Stops the timer and zeroes countdownStart so a new start is accepted. It then pays 144
    /// coins, increments the static YMnum and YMnum1 tallies and reports them, and counts a harvest
    /// toward daily counter 3.
    /// </summary>
    public void ChuShiHua()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        StopCountDown();
        countDownText.text = "";
        countdownStart = 0;

        GameObject.Find("脚本载体").GetComponent<sow>().YvMiBtn();

        GetComponent<TestWeb>().UpDatePostField(6, 2);
        GetComponent<TestWeb>().MoneyUpdate(144);

        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
        GetComponent<MoneyAnimation>().Money();

        TestWeb.YMnum++;
        GetComponent<TestWeb>().PlayerProductUpdate(6, TestWeb.YMnum);
        TestWeb.YMnum1++;
        GetComponent<TestWeb>().PlayerProductUpdate1(15, TestWeb.YMnum1);
        GetComponent<Warehouse>().Geng();
        GetComponent<Test>().GEngTime();

        StopCountDown();
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();
        TalkingDataPlugin.TrackEvent("玉米收获");
    }

    /// <summary>
    /// Reached from Awake, the coroutine or a speed-up. Deleting "YvMi_time" makes speed-ups and
    /// the next Awake skip this plot until a new start saves a time.
    /// </summary>
    private void OnComplete()
    {
        Debug.Log("成熟---------------------");

        GameObject.Find("脚本载体").GetComponent<sow>().ISYvMiManure(0);
        countDownText.text = "";
        PlayerPrefs.DeleteKey("YvMi_time");
        StopCountDown();
        GameObject.Find("脚本载体").GetComponent<sow>().YvMiMature();
        GetComponent<TestWeb>().UpDatePostField(6, 4); //表示成熟状态
    }

    void Start()
    {

    }

    /// <summary>
    /// Takes the Date header of an HTTP response, blocking the calling thread up to the 2-second
    /// timeout. If no Date header comes back without an exception, dateTime stays
    /// DateTime.MinValue.
    /// </summary>
    public long GetNetDateTime()
    {
        #region 从服务器获取当前网络时间
        WebRequest request = null;
        WebResponse response = null;
        WebHeaderCollection headerCollection = null;
        DateTime dateTime = DateTime.MinValue;
        try
        {
            request = WebRequest.Create("https://m.baidu.com");
            request.Credentials = CredentialCache.DefaultCredentials;
            request.Timeout = 2000;//主线程上等待，最多2秒后改用本机时间
            response = request.GetResponse();
            headerCollection = response.Headers;
            foreach (var h in headerCollection.AllKeys)
            {
                if (h == "Date")
                {
                    dateTime = Convert.ToDateTime(headerCollection[h]);
                    Debug.Log("获取网络时间:" + dateTime);
                }
            }
        }
        catch (Exception)
        {
            Debug.LogError("获取网络时间错误");
            dateTime = DateTime.Now;
        }
        finally
        {
            if (request != null)
                request.Abort();
            if (response != null)
                response.Close();
            if (headerCollection != null)
                headerCollection.Clear();
        }
        // The format and re-parse round trip drops milliseconds and the DateTime kind. Neither
        // path applies a time-zone step, so values from this method are only comparable with each
        // other.
        return DateToTime(DateToDateTime(dateTime.ToString("yyyy-MM-dd HH:mm:ss")));
        #endregion
    }


    #region 倒计时--------------------------------------------------------
    void StartCountDown()
    {
        // Calls sow.ISYvMiManure(1) on every start, including the restarts after a speed-up;
        // OnComplete sends 0.
        StartCoroutine("CountDown");
        GameObject.Find("脚本载体").GetComponent<sow>().ISYvMiManure(1);
    }
    void StopCountDown()
    {
        StopCoroutine("CountDown");
    }
    IEnumerator CountDown()
    {

        // Waits a second before each decrement, so the label first changes one second after a
        // start. Reaching exactly 0 calls OnComplete, which stops this coroutine by name.
        while (countdownStart > 0)
        {
            yield return new WaitForSeconds(1);
            countdownStart--;
            countDownText.text = SecondToMS(countdownStart);
            if (countdownStart == 0)
            {
                OnComplete();
            }
        }
    }
    long DateToTime(DateTime dateTime)
    {
        // Whole seconds since 1970-01-01 00:00; for example, one day later gives 86400.
        TimeSpan ts = dateTime - new DateTime(1970, 1, 1, 0, 0, 0); //获得时间戳
        Debug.Log(Convert.ToInt64(ts.TotalSeconds));
        return Convert.ToInt64(ts.TotalSeconds);
    }
    DateTime DateToDateTime(string dateTime)
    {
        // Maps every separator to '|' so "yyyy-MM-dd HH:mm:ss" splits into six numeric fields in
        // order. Any other layout breaks the indexing or int.Parse.
        dateTime = dateTime.Replace("-", "|");  //“-”不能转换，先改成“|”将String转成DateTime   
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        string[] dateTimeArr = dateTime.Split('|');
        int i_year = int.Parse(dateTimeArr[0]);
        int i_month = int.Parse(dateTimeArr[1]);
        int i_day = int.Parse(dateTimeArr[2]);
        int i_hour = int.Parse(dateTimeArr[3]);
        int i_minute = int.Parse(dateTimeArr[4]);
        int i_second = int.Parse(dateTimeArr[5]);
        return new DateTime(i_year, i_month, i_day, i_hour, i_minute, i_second);
    }
    private string SecondToMS(int second)
    {
        string ms;
        // Splits seconds into h:m:ss with only the seconds padded; for example, 3725 gives 1:2:05.
        int hour = second / 3600;
        second -= hour * 3600;
        int min = second / 60;
        second -= min * 60;
        int temp_sec = second % 60;
        if (temp_sec < 10)
        {
            ms = hour.ToString() + ":" + min.ToString() + ":0" + temp_sec.ToString();
        }
        else
        {
            ms = hour.ToString() + ":" + min.ToString() + ":" + temp_sec.ToString();
        }

        return ms;
    }
    #endregion

}
