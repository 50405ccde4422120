/*
 * Resets the daily task counters once per date change. Each frame it copies the task counts into
 * sliders and compares today's year, month and day with the date stored in PlayerPrefs. When the
 * date has moved forward, it zeroes the counts and calls the reset methods on DailyTask, Manure,
 * TestWeb and Debris. It then overwrites the stored date with today's, so the next frame sees no
 * difference. The difference fields are shared state: the three Difference methods write them and
 * DetermineTheDate reads them, so those calls must come before it.
 */
using UnityEngine;
using UnityEngine.UI;
public class DayTask : MonoBehaviour
{
    int saveYear;//取出存储的年
    int nowYear;//现在的年
    int differenceYear;//年的差值
    int saveMonth;//存储的月
    int nowMonth;//现在的月
    int differenceMonth;//月的差值
    int saveDay;//存储的日
    int nowDay;//今天的日
    /// <summary>
    /// Today's day of month minus the stored one. It goes negative when the month rolls over
    /// (stored 30, today 1 gives -29), which is why DetermineTheDate tests year and month first.
    /// </summary>
    int differenceDay;

    int t;

    public Sprite LingQu;
    public Sprite YiLingQu;

    void Start()
    {
        FirstGame();
    }
    void Update()
    {
        ShowTaskProgress();//每日任务数值   0/次
        DifferenceDay();  //天数相差多少
        DifferenceMonth();//月份相差多少
        DifferenceYear();//年份相差多少
        // Must run after the three differences and before StorageTime; storing first would make
        // every difference zero, and no reset would ever happen.
        DetermineTheDate();//根据时间给任务次数归000
        StorageTime();  //存储当前时间

    }

    void FirstGame()
    {
        // Runs only when firstDay is missing. It saves today's date so the first Update sees zero
        // differences, and it zeroes and saves the six task counts, indices 0 to 5.
        if (!PlayerPrefs.HasKey("firstDay"))
        {
            saveDay = System.DateTime.Now.Day;
            saveMonth = System.DateTime.Now.Month;
            saveYear = System.DateTime.Now.Year;
            PlayerPrefs.SetInt("year", saveYear);
            PlayerPrefs.SetInt("month", saveMonth);
            PlayerPrefs.SetInt("day", saveDay);
            PlayerPrefs.SetInt("firstDay",1);

            for (int i = 0; i <= 5; i++)
            {
                DailyTask.m_instance.EverydayNum[i] = 0;
                PlayerPrefs.SetInt("EverydayNum[" + i + "]", DailyTask.m_instance.EverydayNum[i]);
                Debug.Log("第一次进入游戏");
            }
        }
    }
    //---------------------保存时间
    void StorageTime()
    {
        // Called every frame, so the stored date holds the previous frame's date, and a reset
        // triggers only on the frame where the date changes.
        saveDay = System.DateTime.Now.Day;
        saveMonth = System.DateTime.Now.Month;
        saveYear = System.DateTime.Now.Year;
        //存储时间
        PlayerPrefs.SetInt("year", saveYear);
        PlayerPrefs.SetInt("month", saveMonth);
        PlayerPrefs.SetInt("day", saveDay);

    }
    //---------------------日期
    void DifferenceDay()
    {
        // GetInt returns 0 for a missing key, but FirstGame, called from Start, stores the key
        // before the first Update reads it.
        saveDay= PlayerPrefs.GetInt("day");
        nowDay = System.DateTime.Now.Day;
        differenceDay = nowDay - saveDay;

    }
    //---------------------月份
    void DifferenceMonth()
    {
        saveMonth = PlayerPrefs.GetInt("month");
        nowMonth= System.DateTime.Now.Month;
        differenceMonth = nowMonth-saveMonth;
    }
    //---------------------年份
    void DifferenceYear()
    {
        saveYear = PlayerPrefs.GetInt("year");
        nowYear= System.DateTime.Now.Year;
        differenceYear = nowYear - saveYear;
    }
    //---------------------根据时间判定
    void DetermineTheDate()
    {
        // Year is checked first, then month, then day, so a rollover is caught even when a lower
        // field's difference is negative: stored month 12 and today's month 1 give differenceMonth
        // -11, but differenceYear is 1. If all three are negative, as when the clock is set back,
        // nothing resets and the earlier date is then stored.
        if (differenceYear >= 1)
        {
            // Zeroes and saves the six task counts. The reset calls below sit inside the loop, so
            // each one runs once per pass, six times in all.
            for (int i = 0; i <= 5; i++)
            {
                DailyTask.m_instance.EverydayNum[i] = 0;
                PlayerPrefs.SetInt("EverydayNum[" + i + "]", DailyTask.m_instance.EverydayNum[i]);
                DailyTask.m_instance.ResetSiginImage();
                DailyTask.m_instance.ResetGuanKanShiPinImage();
                DailyTask.m_instance.ResetBoZhongImage();
                DailyTask.m_instance.ResetShouHuoImage();
                DailyTask.m_instance.ResetReQiQueImage();
                DailyTask.m_instance.ResetBaoXiangImage();
                DailyTask.m_instance.ResetEverydaySigninNum();
                //签到每日任务
                DailyTask.m_instance.ResetISSign();
                //看小说

                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo1();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo2();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo3();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo4();
                // ScarecrowNum is static, so zeroing it affects every reader. The two Debris calls
                // clear the day's drawn fragments and restore the 20 draws.
                TestWeb.ScarecrowNum = 0;


                GetComponent<Debris>().NewDayReset();
                GetComponent<Debris>().ResetChouJiangShengYuCiShu();
            }
        }
        else if (differenceMonth >= 1)
        {
            for (int i = 0; i <= 5; i++)
            {
                DailyTask.m_instance.EverydayNum[i] = 0;
                PlayerPrefs.SetInt("EverydayNum[" + i + "]", DailyTask.m_instance.EverydayNum[i]);
                DailyTask.m_instance.ResetSiginImage();
                DailyTask.m_instance.ResetGuanKanShiPinImage();
                DailyTask.m_instance.ResetBoZhongImage();
                DailyTask.m_instance.ResetShouHuoImage();
                DailyTask.m_instance.ResetReQiQueImage();
                DailyTask.m_instance.ResetBaoXiangImage();
                DailyTask.m_instance.ResetEverydaySigninNum();

                //签到每日任务
                DailyTask.m_instance.ResetISSign();
                //看小说

                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo1();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo2();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo3();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo4();
                TestWeb.ScarecrowNum = 0;
                GetComponent<Debris>().NewDayReset();
                GetComponent<Debris>().ResetChouJiangShengYuCiShu();
            }
        }
        //--------------------天数差值大于等于1
        else if (differenceDay >= 1)
        {
            // Reached only when year and month are unchanged, so a positive value here is the true
            // number of days passed.
            for (int i = 0; i <= 5; i++)
            {
                DailyTask.m_instance.EverydayNum[i] = 0;
                PlayerPrefs.SetInt("EverydayNum[" + i + "]", DailyTask.m_instance.EverydayNum[i]);
                DailyTask.m_instance.ResetSiginImage();
                DailyTask.m_instance.ResetGuanKanShiPinImage();
                DailyTask.m_instance.ResetBoZhongImage();
                DailyTask.m_instance.ResetShouHuoImage();
                DailyTask.m_instance.ResetReQiQueImage();
                DailyTask.m_instance.ResetBaoXiangImage();
                DailyTask.m_instance.ResetEverydaySigninNum();
                //签到每日任务
                DailyTask.m_instance.ResetISSign();

                //看小说

                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo1();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo2();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo3();
                GameObject.Find("脚本载体").GetComponent<Manure>().ResetKanXiaoShuo4();
                TestWeb.ScarecrowNum = 0;

                GetComponent<Debris>().NewDayReset();
                GetComponent<Debris>().ResetChouJiangShengYuCiShu();
            }
        }
    }
    //--------------------任务进度更新显示
    void ShowTaskProgress()
    {
        // Only indices 0 to 4 have sliders; the count at index 5 is reset but not shown here.
        for(int i = 0; i <= 4; i++)
        {
            DailyTask.m_instance.Everydaysliders[i].value = DailyTask.m_instance.EverydayNum[i];
        }
    }
}
