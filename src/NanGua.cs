/*
 * Runs one timed growing plot: a start (free, or paid with 50 money) sets countdownStart to
 * growTime and saves the ripening moment as a seconds timestamp under NanGua_time in PlayerPrefs.
 * A coroutine then lowers countdownStart once a second, and Update mirrors the progress on the
 * slider. On load, Awake compares the saved timestamp with a freshly fetched current time and
 * either completes at once or resumes with the remaining seconds. Speed-ups take 600 seconds off
 * both the saved timestamp and the live counter. Every path to zero ends in OnComplete, which
 * clears the saved key; ChuShiHua later resets the plot and pays out the harvest.
 */
using System;
using System.Collections;
using System.Net;
using UnityEngine;
using UnityEngine.UI;

public class NanGua : MonoBehaviour
{
    public Text countDownText;//拿到显示时间的文本框组件
    /// <summary>
    /// Remaining seconds of the current growth; any value above 0 blocks a new start, and 0 means
    /// the plot is idle.
    /// </summary>
    public int countdownStart;//toubuild时在Inspector面板可以设置开始倒数时间
    public Slider slider;

    /// <summary>
    /// Awake always overwrites this with the NGTime pref or 60, so this initializer matters only
    /// before Awake runs.
    /// </summary>
    private int growTime = 1800;//生长时长（秒）
    /// <summary>
    /// Each speed-up takes this off both countdownStart and the saved ripening timestamp; with the
    /// 60-second default grow time, one speed-up always finishes the plot.
    /// </summary>
    private int speedupTime = 600;//加速时长（秒）

    /// <summary>
    /// Holds the NGTime value that Update last applied, so the slider range is rebuilt only when
    /// that pref changes.
    /// </summary>
    private int lastGrowTime = 0;
    void Update()
    {
        // A pref of 0 matches the initial lastGrowTime, so Update never picks it up, and the 60-second
        // default set in Awake stays in force.
        if (lastGrowTime != PlayerPrefs.GetInt("NGTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("NGTime");
            growTime = PlayerPrefs.GetInt("NGTime");

            slider.maxValue = growTime;
        }
        // Shows elapsed seconds: with growTime 1800 and 1200 left, the value is 600; an idle plot
        // (countdownStart 0) shows a full bar.
        slider.value = growTime - countdownStart;
    }
    void Awake()
    {
        // GetInt returns 0 for a missing key, so an absent pref and a stored 0 both select the
        // 60-second default.
        if (PlayerPrefs.GetInt("NGTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("NGTime");
        }
        slider.maxValue = growTime;

        if (PlayerPrefs.HasKey("NanGua_time"))//判断是否有保存的时间存在
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("NanGua_time"));//读取保存的数值
            // Both values are whole seconds since the epoch built in DateToTime, so they can be
            // compared and subtracted directly.
            long nowTime = GetNetDateTime();

            Debug.Log("读取成熟网络时间：" + saveTime);
            Debug.Log("获取当前网络时间：" + nowTime);

            // Equality counts as ripe, so a plot that ripens exactly now completes instead of
            // starting a zero-length countdown.
            if (nowTime >= saveTime)//如果时间到了则立刻调用倒计时结束脚本里的南瓜成熟方法
            {
                OnComplete();
            }
            else//佛则开始计时
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISNanGuaManure(1);

                Debug.Log("没成熟---------------------");
                // Remaining seconds: a saved 5000 against a current 4400 resumes the countdown at
                // 600.
                countdownStart = (int)(saveTime - nowTime);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }
    }

    //免费生产南瓜
    public void FreeStartShengChan()
    {

        gameObject.GetComponent<GGGGG>().MianFeiShengChanNG();

        //----------免费种南瓜完成日常任务
        DailyTask.m_instance.EverydayNum[1]++;
        // The daily counter, its slider and its pref are updated before the busy check, so they
        // change on every call, even when no growth starts.
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);

        if (countdownStart > 0)//再倒计时时限制项目开始
            return;

        // countdownStart must be positive before the coroutine starts, or its while loop would
        // exit at once.
        countdownStart = growTime;
        StartCountDown();

        // The absolute ripening moment is stored rather than the remaining seconds, so Awake can
        // work out how much time is left after the app was closed.
        long endTime = GetNetDateTime() + growTime;//计算成熟时间
        Debug.Log("保存成熟时间：" + endTime);
        PlayerPrefs.SetString("NanGua_time", endTime.ToString());//保存成熟时间

        //生长中的时间画质由透明转为显示
        GameObject.Find("脚本载体").GetComponent<sow>().NanGuaProduction();

        //生长时的按钮切换
        GameObject.Find("脚本载体").GetComponent<sow>().NGBtn();


        //播种日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }

    //生产南瓜方法
    public void StartShengChan()
    {
        // 50 is both the required balance and the amount taken by MoneyUpdate(-50) below.
        if (TestWeb.money >= 50)
        {
            // Because this check sits inside the funds check, a busy plot returns without charging
            // and without the shortage prompt.
            if (countdownStart > 0)//再倒计时时限制项目开始
                return;

            countdownStart = growTime;
            StartCountDown();

            long endTime = GetNetDateTime() + growTime;//计算成熟时间

            Debug.Log("保存成熟时间：" + endTime);
            PlayerPrefs.SetString("NanGua_time", endTime.ToString());//保存成熟时间

            //生长中的时间画质由透明转为显示
            GameObject.Find("脚本载体").GetComponent<sow>().NanGuaProduction();

            //生长时的按钮切换
            GameObject.Find("脚本载体").GetComponent<sow>().NGBtn();


            //播种日常任务
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();


            //播种处理用户信息
            gameObject.GetComponent<TestWeb>().MoneyUpdate(-50);

            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效
        }
        else
        {
            gameObject.GetComponent<Jump>().MoneyInsufficientStart();
        }
    }


    //使用道具加速
    public void speedShengChan()
    {
        // Without the saved key nothing is growing, so the call does nothing.
        if (PlayerPrefs.HasKey("NanGua_time"))//检查是否有保存南瓜生长时间
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("NanGua_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            // Worked case: 900 seconds left become 300 and the saved moment moves 600 seconds
            // earlier; 500 left become -100, which completes the plot.
            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间


            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {

                Debug.Log("没成熟---------------------");
                // Only the unripe branch writes the new moment back; OnComplete deletes the key
                // instead.
                PlayerPrefs.SetString("NanGua_time", saveTime.ToString());//保存新的保存时间
                GameObject.Find("脚本载体").GetComponent<sow>().NGBtn();

                // Stopping before starting keeps a single named coroutine running; two copies
                // would each decrement countdownStart every second.
                StopCountDown();
                StartCountDown();


            }
        }
    }

    //使用加速加速
    public void speedShengChan1()
    {





        // The sound plays before any check, so it plays even when nothing is growing or no manure
        // is used.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效

        if (PlayerPrefs.HasKey("NanGua_time"))//检查是否有保存南瓜生长时间
        {





            // A true result returns before ManureUpdate, so no manure is deducted and the timer is
            // untouched.
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
                return;

            Debug.Log("肥料使用成功");
            gameObject.GetComponent<TestWeb>().ManureUpdate(-1);



            long saveTime = long.Parse(PlayerPrefs.GetString("NanGua_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间


            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {

                Debug.Log("没成熟---------------------");
                PlayerPrefs.SetString("NanGua_time", saveTime.ToString());//保存新的保存时间
                GameObject.Find("脚本载体").GetComponent<sow>().NGBtn();

                StopCountDown();
                StartCountDown();


            }
        }
    }






    //收获时调用重置所有数值
    public void ChuShiHua()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效

        // Stopping first keeps the coroutine from reaching OnComplete while the reset is in
        // progress.
        StopCountDown();

        countDownText.text = "";//拿到显示时间的文本框组件
        // Zero marks the plot idle, which lets either start method begin a new growth and makes
        // Update show a full slider.
        countdownStart = 0;

        GameObject.Find("脚本载体").GetComponent<sow>().NanGuaBtn();

        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(4, 2);


        //收货处理用户信息
        gameObject.GetComponent<TestWeb>().MoneyUpdate(90);

        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);//获得金币音效

        gameObject.GetComponent<MoneyAnimation>().Money();//获得金币动画


        // Each static counter is incremented before its update call, so the call receives the new
        // total.
        TestWeb.NGnum++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate(5, TestWeb.NGnum);

        TestWeb.NGnum1++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate1(14, TestWeb.NGnum1);


        gameObject.GetComponent<Warehouse>().Geng();//刷新仓库显示数据

        gameObject.GetComponent<Test>().GEngTime();//显示相应时间

        StopCountDown();



        //收获南瓜完成日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();

        TalkingDataPlugin.TrackEvent("南瓜收获");
    }

    /// <summary>
    /// Reached from Awake when the saved moment has passed, from the coroutine at 0, and from a
    /// speed-up that drops the counter to 0 or below.
    /// </summary>
    void OnComplete()
    {
        Debug.Log("成熟---------------------");

        GameObject.Find("脚本载体").GetComponent<sow>().ISNanGuaManure(0);

        countDownText.text = "";//拿到显示时间的文本框组件

        // With the key gone, the next Awake resumes nothing and speed-ups do nothing until a new
        // start saves a moment.
        PlayerPrefs.DeleteKey("NanGua_time");
        StopCountDown();


        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(4, 4);







        GameObject.Find("脚本载体").GetComponent<sow>().NanGuaMature();//成熟方法





    }
    // Use this for initialization
    void Start()
    {
        
    }
    #region 获取网络时间
    /// <summary>
    /// Makes a blocking web request and reads the server's Date header as the current time; any
    /// exception, including the timeout, falls back to the device clock. The result is returned in
    /// whole seconds through DateToDateTime and DateToTime.
    /// </summary>
    public long GetNetDateTime()
    {
        WebRequest wrt = null;
        WebResponse wrp = null;
        WebHeaderCollection whc = null;
        DateTime dateTime = DateTime.MinValue;
        try
        {
            wrt = WebRequest.Create("https://m.baidu.com");  //这里是准备读取本机时间的服务器            
            wrt.Credentials = CredentialCache.DefaultCredentials;
            wrt.Timeout = 2000;//主线程上等待，最多2秒后改用本机时间
            wrp = wrt.GetResponse();
            //从URL响应中获取到头文件，便可以获取到当前的时间了
            whc = wrp.Headers;

            foreach (string s in whc.AllKeys)
            {
                if (s == "Date")
                {
                    dateTime = Convert.ToDateTime(whc[s]);
                    Debug.Log("获取网络时间:" + dateTime);
                }
            }
        }
        catch (Exception)
        {
            Debug.LogError("获取网络时间错误");
            dateTime = DateTime.Now;
        }
        finally//释放资源
        {
            if (wrt != null)
                wrt.Abort();
            if (wrp != null)
                wrp.Close();
            if (whc != null)
                whc.Clear();
        }

        // Formatting and reparsing drops the sub-second part, so the value is whole seconds.
        return DateToTime(DateToDateTime(dateTime.ToString("yyyy-MM-dd HH:mm:ss")));//输出
    }
    #endregion


    //开始倒数
    void StartCountDown()
    {
        //开启协程
        StartCoroutine("CountDown");
        // Every start, resume and speed-up goes through here, so ISNanGuaManure(1) is applied
        // again each time.
        GameObject.Find("脚本载体").GetComponent<sow>().ISNanGuaManure(1);//肥料动画显示
    }

    //结束倒数
    void StopCountDown()
    {
        //关闭协程
        StopCoroutine("CountDown");

    }

    //协程实现倒数
    IEnumerator CountDown()
    {
        //countdownStart代表时间 时间大于0的情况倒数
        while (countdownStart > 0)
        {
            //WaitForSeconds每次等待一秒
            yield return new WaitForSeconds(1);
            //正在倒数的数字大约0的情况倒数一秒
            countdownStart--;

            // The text is set after the decrement, so the first change appears one second after
            // the start; the final "0:0:00" is cleared at once by OnComplete.
            countDownText.text = SecondToMS(countdownStart);


            // OnComplete runs inside this coroutine, and yield break ends the run without another
            // loop check.
            if (countdownStart == 0)
            {
                OnComplete();
                yield break;
            }
        }


    }
    #region 计算时间
    //C#格式时间转为时间戳
    private long DateToTime(DateTime dateTime)
    {

        // Subtracting this epoch gives seconds since it; both DateTimes use the Kind that
        // DateToDateTime produces, so the result is a plain tick difference.
        DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0);
        TimeSpan toNow = dateTime.Subtract(Jan1st1970);
        Debug.Log(Convert.ToInt64(toNow.TotalSeconds));
        return Convert.ToInt64(toNow.TotalSeconds);
    }

    //String转DateTime方法
    DateTime DateToDateTime(string dateTime)
    {
        // Turns "yyyy-MM-dd HH:mm:ss" into six '|'-separated fields, which are parsed in order as
        // year, month, day, hour, minute and second.
        dateTime = dateTime.Replace("-", "|");
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        string[] strList = dateTime.Split('|');
        return new DateTime(int.Parse(strList[0]), int.Parse(strList[1]), int.Parse(strList[2]), int.Parse(strList[3]), int.Parse(strList[4]), int.Parse(strList[5]));//年月日时分秒
    }

    //时间转换方法
    private string SecondToMS(int second)
    {
        // Worked case SecondToMS(3725): hour 1, remainder 125, minute 2, remainder 5, giving
        // "1:2:05"; only the seconds get a leading zero.
        int hour = second / 3600;
        second -= hour * 3600;
        int minute = second / 60;
        second -= minute * 60;
        int sec = second % 60;
        if (sec < 10)
        {
            return hour + ":" + minute + ":0" + sec;
        }
        return hour + ":" + minute + ":" + sec;
    }
    #endregion
}
