/*
 * Shows and hides the game's UI panels in response to button clicks. Each public method sets one
 * assigned GameObject active or inactive, and most of them also play the shared down-click sound
 * through the AudioManager1 singleton. The two shortage tips hide themselves after half a second
 * through Invoke. Update polls the Android back key every frame, so the app can quit from any
 * screen. Each panel field is used without a null check, so it must be assigned before its method
 * is called.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Jump : MonoBehaviour
{
    public GameObject production;
    public GameObject toSpeedUp;
    public GameObject fertilizer;
    public GameObject box;
    public GameObject supplies;
    public GameObject calendar;
    public GameObject dayTask;
    public GameObject store;
    public GameObject warehouse;
    public GameObject huoQuFeiLiao;
    public GameObject huoQuJinBi;
    public GameObject suiPian;

    public GameObject jinriduihuan;

    public GameObject moneyInsufficient;
    public GameObject choujiangInsufficient;

    public GameObject myGame;
    //退出游戏
    public void ExitGame()      
    {
        // Escape maps to the Android back button, and the platform check keeps editor and desktop
        // builds from quitting on that key. Input.GetKeyDown is true only in the frame the key
        // goes down, which is why this check runs from Update.
        if (Application.platform == RuntimePlatform.Android && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void Update()
    {
        ExitGame();
    }

    public void ssssda()
    {
        // Opens a fixed web address in the system browser and changes no game state.
        Application.OpenURL("https://www.baidu.com/");
    }
    
    public void ProductionStart()
    {
        production.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void ProductionExit()
    {
        production.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void ToSpeedUpStart()
    {
        toSpeedUp.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void ToSpeedUpExit()
    {
        toSpeedUp.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void FertilizerStart()
    {
        fertilizer.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void FertilizerExit()
    {
        fertilizer.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void BoxStart()
    {
        box.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void BoxExit()
    {
        box.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void DayTaskStart()
    {
        dayTask.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void DayTaskExit()
    {
        dayTask.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void CalendarStart()
    {
        calendar.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void CalendarExit()
    {
        calendar.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void StoreStart()
    {
        store.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void StoreExit()
    {
        store.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void WarehouseStart()
    {
        warehouse.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void WarehouseExit()
    {
        warehouse.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void huoQuFeiLiaoExit()
    {
        huoQuFeiLiao.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void huoQuJinBiExit()
    {
        huoQuJinBi.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        // Plays the gold clip right after the click clip, so both sounds are requested in the same
        // call.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_goleClip);
    }
    public void SuiPianExit()
    {
        suiPian.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    //每日兑换
    public void Openjinriduihuan()
    {
        jinriduihuan.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void jinriduihuanExit()
    {
        jinriduihuan.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }


    //余额不足提示
    public void MoneyInsufficientStart()
    {
        moneyInsufficient.SetActive(true);
        // The hide is scheduled by method name as a string, so renaming MoneyInsufficientExit
        // stops the tip from closing. Invoke counts scaled time, so while Time.timeScale is 0 the
        // tip stays visible until time resumes. Calling this again within 0.5 s queues a second
        // hide.
        Invoke("MoneyInsufficientExit", 0.5f);
    }
    public void MoneyInsufficientExit()
    {
        moneyInsufficient.SetActive(false);
    }
    public void ChouJiangInsufficientStart()
    {
        choujiangInsufficient.SetActive(true);
        // Uses the same half-second self-closing pattern as the money tip, and is likewise tied to
        // the method name string.
        Invoke("ChouJiangInsufficientExit", 0.5f);
    }
    public void ChouJiangInsufficientExit()
    {
        choujiangInsufficient.SetActive(false);
    }



    public void OpenMyPanle()
    {
        // Unlike the other panels, this pair toggles myGame without playing any sound.
        myGame.SetActive(true);
    }
    public void ExitMyPanle()
    {
        myGame.SetActive(false);
    }
}
