/*
 * Drives the KongTouWuZi panel. Opening it counts toward daily task 1 and swaps the ball for the
 * panel. Claiming closes the panel, grants one of two rewards at even odds, and then calls ReQiQue
 * on the DailyTask of the object named 脚本载体.
 */
using UnityEngine;
using UnityEngine.UI;


public class ReQiBall : MonoBehaviour
{
    public GameObject KongTouWuZi;
    public GameObject ReQiBallGameObject;
    public GameObject huoQuFeiLiao;
    public GameObject huoQuJinBi;


    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       
    }

    public void OpenKongTouWuZiPanel()
    {
        DailyTask.m_instance.EverydayNum[1]++;
        DailyTask.m_instance.Everydaysliders[1].value = DailyTask.m_instance.EverydayNum[1];
        // The concatenation builds the key EverydayNum[1], which stores the counter that was just
        // raised.
        PlayerPrefs.SetInt("EverydayNum[" + 1 + "]", DailyTask.m_instance.EverydayNum[1]);
        KongTouWuZi.SetActive(true);
        ReQiBallGameObject.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void ExitKongTouWuZiPanel()
    {
        KongTouWuZi.SetActive(false);
        ReQiBallGameObject.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
       
    }
    public void KongTouWuZiChouJiang()
    {
        TalkingDataPlugin.TrackEvent("开宝箱");
        ExitKongTouWuZiPanel();
        // Random.Range(0, 2) on ints returns 0 or 1, so each outcome has half the chance. A 0
        // gives 500 money and the gold panel; a 1 gives one fertilizer and the fertilizer panel.
        int n = Random.Range(0, 2);
        if (n == 0)
        {
            Debug.Log("获得金币");
            huoQuJinBi.SetActive(true);
            GetComponent<TestWeb>().MoneyUpdate(500);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        }
        else if(n == 1)
        {
            Debug.Log("获得肥料");
            huoQuFeiLiao.SetActive(true);
            GetComponent<TestWeb>().ManureUpdate(1);
            
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
        GameObject.Find("脚本载体").GetComponent<DailyTask>().ReQiQue();
    }
}
