/*
 * Runs one timed growing plot: a start (free, or paid with 30 money) sets countdownStart to
 * growTime and saves the ripening moment as a seconds timestamp under QieZi_time in PlayerPrefs. A
 * coroutine lowers countdownStart every second while Update draws elapsed time on the slider.
 * Awake, on load, fetches the current time and either completes the plot or resumes with the
 * seconds still remaining. Speed-ups subtract 600 seconds from both the saved moment and the live
 * counter. Reaching zero by any route calls OnComplete, which removes the saved key, and ChuShiHua
 * resets the plot and pays for the harvest.
 */
using System;
using System.Collections;
using System.Net;
using UnityEngine;
using UnityEngine.UI;

public class QieZi : MonoBehaviour
{
    public Text countDownText;//拿到显示时间的文本框组件
    /// <summary>
    /// Remaining seconds of the running growth; above 0 it blocks new starts, and 0 marks an idle
    /// plot.
    /// </summary>
    public int countdownStart;//toubuild时在Inspector面板可以设置开始倒数时间
    public Slider slider;

    /// <summary>
    /// Awake always replaces this with the QZTime pref or 60, so this initializer matters only
    /// before Awake runs.
    /// </summary>
    private int growTime = 3600;//生长时长（秒）
    /// <summary>
    /// Each speed-up removes this from both the live counter and the saved moment; at the 60-second
    /// default grow time, one speed-up always ripens the plot.
    /// </summary>
    private int speedupTime = 600;//加速时长（秒）

    /// <summary>
    /// The QZTime value that Update last applied; the slider range is rebuilt only when the pref
    /// differs from it.
    /// </summary>
    private int lastGrowTime = 0;
    void Update()
    {
        // A pref of 0 is never applied here, because lastGrowTime also starts at 0.
        if (lastGrowTime != PlayerPrefs.GetInt("QZTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("QZTime");
            growTime = PlayerPrefs.GetInt("QZTime");

            slider.maxValue = growTime;
        }
        // Elapsed seconds: with growTime 3600 and 2000 left, the value is 1600; an idle plot shows
        // a full bar.
        slider.value = growTime - countdownStart;
    }
    void Awake()
    {
        // A missing key also reads as 0, so both cases fall back to 60 seconds.
        if (PlayerPrefs.GetInt("QZTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("QZTime");
        }
        slider.maxValue = growTime;

        if (PlayerPrefs.HasKey("QieZi_time"))//判断是否有保存的时间存在
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("QieZi_time"));//读取保存的数值
            // Both values are whole seconds since the DateToTime epoch, so they can be compared
            // and subtracted directly.
            long nowTime = GetNetDateTime();

            Debug.Log("读取成熟网络时间：" + saveTime);
            Debug.Log("获取当前网络时间：" + nowTime);

            // A moment that is exactly reached counts as ripe, so no zero-length countdown is
            // started.
            if (nowTime >= saveTime)//如果时间到了则立刻调用倒计时结束脚本里的茄子成熟方法
            {
                OnComplete();
            }
            else//佛则开始计时
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISQieZiManure(1);


                Debug.Log("没成熟---------------------");
                // Remaining seconds: a saved 9000 against a current 7200 resumes at 1800.
                countdownStart = (int)(saveTime - nowTime);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }

    }

    //免费生产茄子
    public void FreeStartShengChan()
    {
        gameObject.GetComponent<GGGGG>().MianFeiShengChanQZ();
        //----------免费种茄子日常任务
        DailyTask.m_instance.EverydayNum[1]++;
        // These daily-task updates come before the busy check, so they happen on every call, even
        // when the plot is already growing.
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        if (countdownStart > 0)//再倒计时时限制项目开始
            return;

        // Set before the coroutine starts, because its loop exits at once on 0.
        countdownStart = growTime;
        StartCountDown();

        // Storing the absolute moment lets Awake find the time left after the app was closed.
        long endTime = GetNetDateTime() + growTime;//计算成熟时间
        Debug.Log("保存成熟时间：" + endTime);
        PlayerPrefs.SetString("QieZi_time", endTime.ToString());//保存成熟时间

        //生长中的时间画质由透明转为显示
        GameObject.Find("脚本载体").GetComponent<sow>().QieZiProduction();

        //生长时的按钮切换
        GameObject.Find("脚本载体").GetComponent<sow>().QZBtn();


        //播种日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }
    //生产茄子方法
    public void StartShengChan()
    {
        // The threshold matches the 30 deducted by MoneyUpdate(-30) below.
        if (TestWeb.money >= 30)
        {
            // A busy plot with enough money returns here without charging and without the shortage
            // prompt.
            if (countdownStart > 0)//再倒计时时限制项目开始
                return;

            countdownStart = growTime;
            StartCountDown();

            long endTime = GetNetDateTime() + growTime;//计算成熟时间
            Debug.Log("保存成熟时间：" + endTime);
            PlayerPrefs.SetString("QieZi_time", endTime.ToString());//保存成熟时间
            //生长中的时间画质由透明转为显示
            GameObject.Find("脚本载体").GetComponent<sow>().QieZiProduction();

            //生长时的按钮切换
            GameObject.Find("脚本载体").GetComponent<sow>().QZBtn();


            //播种日常任务
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();


            //播种处理用户信息
            gameObject.GetComponent<TestWeb>().MoneyUpdate(-30);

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
        // No saved key means nothing is growing, so the speed-up is skipped.
        if (PlayerPrefs.HasKey("QieZi_time"))//检查是否有保存茄子生长时间
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("QieZi_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            // Worked case: 1500 seconds left drop to 900 and the saved moment moves 600 earlier;
            // 400 left become -200, which completes the plot.
            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间



            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {
                GameObject.Find("脚本载体").GetComponent<sow>().QZBtn();

                Debug.Log("没成熟---------------------");
                // Written only when still unripe; OnComplete deletes the key instead.
                PlayerPrefs.SetString("QieZi_time", saveTime.ToString());//保存新的保存时间

                // Restarting through a stop keeps one coroutine alive; a second copy would count
                // down twice per second.
                StopCountDown();
                StartCountDown();


            }
        }
    }


    //使用加速加速
    public void speedShengChan1()
    {
        // Plays before any check, even when nothing is growing or the manure check fails.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效

        if (PlayerPrefs.HasKey("QieZi_time"))//检查是否有保存茄子生长时间
        {





            // A true result returns before ManureUpdate(-1), leaving manure and timer unchanged.
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
                return;

            Debug.Log("肥料使用成功");
            gameObject.GetComponent<TestWeb>().ManureUpdate(-1);


            long saveTime = long.Parse(PlayerPrefs.GetString("QieZi_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间

            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {
                GameObject.Find("脚本载体").GetComponent<sow>().QZBtn();

                Debug.Log("没成熟---------------------");
                PlayerPrefs.SetString("QieZi_time", saveTime.ToString());//保存新的保存时间

                StopCountDown();
                StartCountDown();


            }
        }
    }





    //收获时调用重置所有数值
    public void ChuShiHua()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效
        // Stopping first keeps the coroutine from calling OnComplete during the reset.
        StopCountDown();

        countDownText.text = "";//拿到显示时间的文本框组件
        // Zero frees the plot for either start method and shows a full slider.
        countdownStart = 0;
        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(5,2);

        GameObject.Find("脚本载体").GetComponent<sow>().QieZiBtn();

        //收货处理用户信息
        gameObject.GetComponent<TestWeb>().MoneyUpdate(51);

        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);//获得金币音效

        gameObject.GetComponent<MoneyAnimation>().Money();//获得金币动画

        // Incremented before the update call so it sends the new total; QZnum1 follows the same
        // order.
        TestWeb.QZnum++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate(4, TestWeb.QZnum);

        TestWeb.QZnum1++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate1(13, TestWeb.QZnum1);

        gameObject.GetComponent<Warehouse>().Geng();//刷新仓库显示数据

        gameObject.GetComponent<Test>().GEngTime();//显示相应时间

        StopCountDown();




        //收获茄子完成日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();

        TalkingDataPlugin.TrackEvent("茄子收获");
    }

    /// <summary>
    /// Called from Awake, from the coroutine at 0, and from a speed-up that reaches 0 or below.
    /// </summary>
    void OnComplete()
    {
        Debug.Log("成熟---------------------");

        GameObject.Find("脚本载体").GetComponent<sow>().ISQieZiManure(0);

        countDownText.text = "";//拿到显示时间的文本框组件
        // Without the key, the next Awake resumes nothing and speed-ups are ignored until a new
        // start.
        PlayerPrefs.DeleteKey("QieZi_time");
        StopCountDown();




        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(5, 4);








        GameObject.Find("脚本载体").GetComponent<sow>().QieZiMature();//成熟方法



    }
    // Use this for initialization
    void Start()
    {
    }

    #region 获取网络时间
    /// <summary>
    /// Makes a blocking request and takes the current time from the response's Date header; on any
    /// exception the device clock is used instead. Returns whole seconds since the DateToTime
    /// epoch.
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
            // Device-clock fallback used on timeouts and request errors.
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

        // Formatting and reparsing removes the sub-second part before the conversion to seconds.
        return DateToTime(DateToDateTime(dateTime.ToString("yyyy-MM-dd HH:mm:ss")));//输出
    }
    #endregion


    //开始倒数
    void StartCountDown()
    {
        //开启协程
        StartCoroutine("CountDown");
        // Every start, resume and speed-up path passes through here, so ISQieZiManure(1) is called
        // again each time.
        GameObject.Find("脚本载体").GetComponent<sow>().ISQieZiManure(1);//肥料动画显示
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

            // Set after the decrement, so the display first changes one second after the start;
            // OnComplete clears the final "0:0:00" right away.
            countDownText.text = SecondToMS(countdownStart);


            // OnComplete runs inside the coroutine, and yield break ends it without a further loop
            // check.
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

        // Subtracting this epoch from a DateTime of the same Kind gives plain elapsed seconds.
        DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0);
        TimeSpan toNow = dateTime.Subtract(Jan1st1970);
        Debug.Log(Convert.ToInt64(toNow.TotalSeconds));
        return Convert.ToInt64(toNow.TotalSeconds);
    }

    //String转DateTime方法
    DateTime DateToDateTime(string dateTime)
    {
        // The three replacements turn "yyyy-MM-dd HH:mm:ss" into six '|' fields: year, month, day,
        // hour, minute and second.
        dateTime = dateTime.Replace("-", "|");
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        string[] strList = dateTime.Split('|');
        return new DateTime(int.Parse(strList[0]), int.Parse(strList[1]), int.Parse(strList[2]), int.Parse(strList[3]), int.Parse(strList[4]), int.Parse(strList[5]));//年月日时分秒
    }

    //时间转换方法
    private string SecondToMS(int second)
    {
        // Worked case SecondToMS(4865): hour 1, remainder 1265, minute 21, remainder 5, giving
        // "1:21:05"; minutes are not zero-padded.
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
