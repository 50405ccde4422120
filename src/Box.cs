/*
 * Runs the KongTouWuZi chest flow. Opening the panel hides the box object and counts toward daily
 * task counter 1. Drawing closes the panel, gives one of two equal-odds rewards through the
 * TestWeb component on this same GameObject, and then advances daily counter 5 through the
 * DailyTask on the 脚本载体 object.
 */
using UnityEngine;


public class Box : MonoBehaviour
{
    public GameObject KongTouWuZi;
    public GameObject box;
    public GameObject huoQuFeiLiao;
    public GameObject huoQuJinBi;
    void Start()
    {
    }

    void Update()
    {

    }

    #region 空投物资
    /// <summary>
    /// 打开空投物资界面
    /// </summary>
    public void OpenKongTouWuZiPanel()
    {
        #region 每日任务数据增加
        // DailyTask.m_instance must already be assigned by DailyTask.Awake. The count is saved to
        // the same "EverydayNum[1]" key that DailyTask.CurrentEverydayNum reloads every frame, so
        // without the save the next frame would undo the increment.
        DailyTask.m_instance.EverydayNum[1]++;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        #endregion

        KongTouWuZi.SetActive(true);
        box.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    /// <summary>
    /// 退出空投物资界面
    /// </summary>
    public void ExitKongTouWuZiPanel()
    {
        KongTouWuZi.SetActive(false);
        box.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    /// <summary>
    /// 空投物资抽奖
    /// </summary>
    public void KongTouWuZiChouJiang()
    {
        TalkingDataPlugin.TrackEvent("开宝箱");
        // Closing first restores the box object, and it also plays the click clip, so a draw plays
        // that clip twice.
        ExitKongTouWuZiPanel();
        // Range with int bounds excludes the upper one, so ran is 0 or 1 with even odds.
        int ran = UnityEngine.Random.Range(0, 2);
        if (ran == 0)
        {
            Debug.Log("获得金币");
            huoQuJinBi.SetActive(true);
            GetComponent<TestWeb>().MoneyUpdate(500);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        else if (ran == 1)
        {
            Debug.Log("获得肥料");
            huoQuFeiLiao.SetActive(true);
            GetComponent<TestWeb>().ManureUpdate(1);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        // Runs after either reward.
        GameObject.Find("脚本载体").GetComponent<DailyTask>().BaoXiang();
    }

    #endregion
}
