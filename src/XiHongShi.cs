/*
 * Runs one timed growing plot: a start (free, or paid with 20 money) sets countdownStart to
 * growTime and saves the ripening moment as a seconds timestamp under XiHongShi_time in
 * PlayerPrefs. A per-second coroutine lowers countdownStart while Update shows elapsed time on the
 * slider. On load, Awake checks the saved moment against a fetched current time and either
 * completes the plot or resumes with what remains. Each speed-up cuts 600 seconds from both the
 * saved moment and the counter. Any route to zero calls OnComplete, which drops the key, and
 * ChuShiHua resets the plot and pays out the harvest.
 */
using System;
using System.Collections;
using System.Net;
using UnityEngine;
using UnityEngine.UI;

public class XiHongShi : MonoBehaviour
{
    public Text countDownText;//拿到显示时间的文本框组件
    /// <summary>
    /// Seconds left on the current growth; above 0 new starts are refused, and 0 means idle.
    /// </summary>
    public int countdownStart;//toubuild时在Inspector面板可以设置开始倒数时间
    public Slider slider;

    /// <summary>
    /// Awake always overwrites this with the XHSTime pref or 60, so the initializer is used only
    /// before Awake.
    /// </summary>
    private int growTime = 600;//生长时长（秒）
    /// <summary>
    /// Equal to this initializer's 600 and ten times the 60-second default, so at either grow time
    /// a single speed-up always ripens the plot.
    /// </summary>
    private int speedupTime = 600;//加速时长（秒）

    /// <summary>
    /// The XHSTime value that Update last applied; the slider range changes only when the pref
    /// differs from it.
    /// </summary>
    private int lastGrowTime = 0;
    void Update()
    {
        // A value of 0 is never applied, because lastGrowTime also starts at 0.
        if (lastGrowTime != PlayerPrefs.GetInt("XHSTime"))
        {
            lastGrowTime = PlayerPrefs.GetInt("XHSTime");
            growTime = PlayerPrefs.GetInt("XHSTime");
            slider.maxValue = growTime;
        }
        // Elapsed seconds: with growTime 600 and 450 left, the value is 150; an idle plot shows a
        // full bar.
        slider.value = growTime - countdownStart;
    }
    void Awake()
    {
        // GetInt gives 0 for a missing key too, so both cases fall back to 60 seconds.
        if (PlayerPrefs.GetInt("XHSTime") == 0)
        {
            growTime = 60;
        }
        else
        {
            growTime = PlayerPrefs.GetInt("XHSTime");
        }
        slider.maxValue = growTime;
        if (PlayerPrefs.HasKey("XiHongShi_time"))//判断是否有保存的时间存在
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("XiHongShi_time"));//读取保存的数值
            // Both values are whole seconds since the DateToTime epoch, so they can be compared
            // and subtracted directly.
            long nowTime = GetNetDateTime();

            Debug.Log("读取成熟网络时间：" + saveTime);
            Debug.Log("获取当前网络时间：" + nowTime);

            // An exactly reached moment counts as ripe, so no zero-length countdown is started.
            if (nowTime >= saveTime)//如果时间到了则立刻调用倒计时结束脚本里的西红柿成熟方法
            {
                OnComplete();
            }
            else//佛则开始计时
            {
                GameObject.Find("脚本载体").GetComponent<sow>().ISXiHongShiManure(1);


                Debug.Log("没成熟---------------------");
                // Remaining seconds: a saved 3000 against a current 2700 resumes at 300.
                countdownStart = (int)(saveTime - nowTime);
                Debug.Log("countdownStart=" + countdownStart);
                StartCountDown();
            }
        }
    }

    //免费生产西红柿
    public void FreeStartShengChan()
    {
        gameObject.GetComponent<GGGGG>().MianFeiShengChanXHS();
        //----------免费种西红柿完成日常任务
        DailyTask.m_instance.EverydayNum[1]++;
        // The daily counter updates happen before the busy check, so they run on every call, even
        // when no growth starts.
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);

        // A running countdown blocks a restart, so one plot never has two growth cycles at once.
        if (countdownStart > 0)//再倒计时时限制项目开始
            return;

        // Must be positive before the coroutine starts, because the loop exits at once on 0.
        countdownStart = growTime;
        StartCountDown();

        // The absolute moment is saved so Awake can compute the time left after the app was
        // closed.
        long endTime = GetNetDateTime() + growTime;//计算成熟时间
        Debug.Log("保存成熟时间：" + endTime);
        PlayerPrefs.SetString("XiHongShi_time", endTime.ToString());//保存成熟时间

        //生长中的时间画质由透明转为显示
        GameObject.Find("脚本载体").GetComponent<sow>().XiHongShiProduction();

        //生长时的按钮切换
        GameObject.Find("脚本载体").GetComponent<sow>().XHSBtn();


        //播种日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();
    }
    //生产西红柿方法
    public void StartShengChan()
    {
        // The threshold matches the 20 deducted by MoneyUpdate(-20) below.
        if (TestWeb.money >= 20)
        {
            // A busy plot returns here without charging and without the shortage prompt.
            if (countdownStart > 0)//再倒计时时限制项目开始
                return;
            countdownStart = growTime;
            StartCountDown();

            long endTime = GetNetDateTime() + growTime;//计算成熟时间
            Debug.Log("保存成熟时间：" + endTime);
            PlayerPrefs.SetString("XiHongShi_time", endTime.ToString());//保存成熟时间
            //生长中的时间画质由透明转为显示
            GameObject.Find("脚本载体").GetComponent<sow>().XiHongShiProduction();

            //生长时的按钮切换
            GameObject.Find("脚本载体").GetComponent<sow>().XHSBtn();


            //播种日常任务
            GameObject.Find("脚本载体").GetComponent<DailyTask>().BoZhongJiaYi();


            //播种处理用户信息
            gameObject.GetComponent<TestWeb>().MoneyUpdate(-20);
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
        // Without a saved moment nothing is growing, so the call has no effect.
        if (PlayerPrefs.HasKey("XiHongShi_time"))//检查是否有保存西红柿生长时间
        {
            long saveTime = long.Parse(PlayerPrefs.GetString("XiHongShi_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            // Worked case: 700 seconds left drop to 100 and the saved moment moves 600 earlier;
            // 600 or fewer reach 0 or below and complete the plot.
            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间



            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {

                GameObject.Find("脚本载体").GetComponent<sow>().XHSBtn();

                Debug.Log("没成熟---------------------");
                // Only the unripe branch saves the moved moment; OnComplete removes the key
                // instead.
                PlayerPrefs.SetString("XiHongShi_time", saveTime.ToString());//保存新的保存时间

                // Stopping before starting keeps exactly one countdown coroutine running.
                StopCountDown();
                StartCountDown();


            }
        }
    }


    //使用加速加速
    public void speedShengChan1()
    {
        // Plays before the checks, even when nothing is growing or no manure is used.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效

        if (PlayerPrefs.HasKey("XiHongShi_time"))//检查是否有保存西红柿生长时间
        {





            // A true result returns before ManureUpdate(-1), leaving manure and timer unchanged.
            if (GameObject.Find("脚本载体").GetComponent<Manure>().NoManureAdd())
                return;

            Debug.Log("肥料使用成功");
            gameObject.GetComponent<TestWeb>().ManureUpdate(-1);


            long saveTime = long.Parse(PlayerPrefs.GetString("XiHongShi_time"));//读取完成时间
            Debug.Log("读取完成时间：" + saveTime);

            saveTime -= speedupTime;//保存时间-加速时间
            countdownStart -= speedupTime;//倒计时-加速时间

            if (countdownStart <= 0)//小于等于零判断为成熟
            {
                OnComplete();
            }
            else//不成熟时执行日志显示不成熟
            {
                GameObject.Find("脚本载体").GetComponent<sow>().XHSBtn();

                Debug.Log("没成熟---------------------");
                PlayerPrefs.SetString("XiHongShi_time", saveTime.ToString());//保存新的保存时间

                StopCountDown();
                StartCountDown();


            }
        }
    }


    //收获时调用重置所有数值
    public void ChuShiHua()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);//钱数减少音效

        // Stopping first keeps the coroutine from triggering OnComplete mid-reset.
        StopCountDown();

        countDownText.text = "";//拿到显示时间的文本框组件
        // Zero frees the plot for either start method and shows a full slider.
        countdownStart = 0;


        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(3, 2);
        GameObject.Find("脚本载体").GetComponent<sow>().XiHongShiBtn();





        //收货处理用户信息
        gameObject.GetComponent<TestWeb>().MoneyUpdate(32);

        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);//获得金币音效

        gameObject.GetComponent<MoneyAnimation>().Money();//获得金币动画

        // Incremented before each update call so it sends the new totals, as XHSnum1 does below.
        TestWeb.XHSnum++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate(3,TestWeb.XHSnum);

        TestWeb.XHSnum1++;
        gameObject.GetComponent<TestWeb>().PlayerProductUpdate1(12, TestWeb.XHSnum1);


        gameObject.GetComponent<Warehouse>().Geng();//刷新仓库显示数据

        gameObject.GetComponent<Test>().GEngTime();//显示相应时间

        StopCountDown();

        //收获西红柿完成日常任务
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ShouHuoJiaYi();

        TalkingDataPlugin.TrackEvent("西红柿收获");
    }

    /// <summary>
    /// Entered from Awake, from the coroutine reaching 0, or from a speed-up that reaches 0 or
    /// below.
    /// </summary>
    void OnComplete()
    {
        Debug.Log("成熟---------------------");
        GameObject.Find("脚本载体").GetComponent<sow>().ISXiHongShiManure(0);
        countDownText.text = "";//拿到显示时间的文本框组件

        // Without the key, the next Awake resumes nothing and speed-ups are ignored until a new
        // start.
        PlayerPrefs.DeleteKey("XiHongShi_time");


        StopCountDown();




        //播种处理用户信息
        gameObject.GetComponent<TestWeb>().UpDatePostField(3, 4);







        GameObject.Find("脚本载体").GetComponent<sow>().XiHongShiMature();//成熟方法



    }
    // Use this for initialization
    void Start()
    {

    }
    #region 获取网络时间
    /// <summary>
    /// Makes a blocking request and uses the response's Date header as the current time; any
    /// exception falls back to the device clock. Returns whole seconds via DateToDateTime and
    /// DateToTime.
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
            // Device-clock fallback used when the request fails or times out.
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

        // The format-and-parse round trip drops sub-second precision before the conversion to
        // seconds.
        return DateToTime(DateToDateTime(dateTime.ToString("yyyy-MM-dd HH:mm:ss")));//输出
    }
    #endregion


    //开始倒数
    void StartCountDown()
    {
        //开启协程
        StartCoroutine("CountDown");
        // Each start, resume and speed-up passes through here, so ISXiHongShiManure(1) is
        // reapplied every time.
        GameObject.Find("脚本载体").GetComponent<sow>().ISXiHongShiManure(1);//肥料动画显示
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

            // Updated after the decrement, so the first visible change comes one second after the
            // start; OnComplete clears the final "0:0:00" immediately.
            countDownText.text = SecondToMS(countdownStart);


            // OnComplete runs inside the coroutine, and yield break ends it without another loop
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

        // Subtracting this epoch from a DateTime of the same Kind yields plain elapsed seconds.
        DateTime Jan1st1970 = new DateTime(1970, 1, 1, 0, 0, 0);
        TimeSpan toNow = dateTime.Subtract(Jan1st1970);
        Debug.Log(Convert.ToInt64(toNow.TotalSeconds));
        return Convert.ToInt64(toNow.TotalSeconds);
    }

    //String转DateTime方法
    DateTime DateToDateTime(string dateTime)
    {
        // Turns "yyyy-MM-dd HH:mm:ss" into six '|'-separated fields, which are parsed as year,
        // month, day, hour, minute and second.
        dateTime = dateTime.Replace("-", "|");
        dateTime = dateTime.Replace(" ", "|");
        dateTime = dateTime.Replace(":", "|");
        string[] strList = dateTime.Split('|');
        return new DateTime(int.Parse(strList[0]), int.Parse(strList[1]), int.Parse(strList[2]), int.Parse(strList[3]), int.Parse(strList[4]), int.Parse(strList[5]));//年月日时分秒
    }

    //时间转换方法
    private string SecondToMS(int second)
    {
        // Worked case SecondToMS(599): hour 0, minute 9, seconds 59, giving "0:9:59"; 605 gives
        // "0:10:05", since only the seconds are padded.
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
