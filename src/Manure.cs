/*
 * Tracks fertilizer: it shows the count every frame, opens a speed-up panel when the count is
 * empty, and runs five free-claim buttons whose progress lives in PlayerPrefs under LQFLBtn and
 * LQFLBtn1 to LQFLBtn4. Each claim button moves through states 0, 2 and 3. The first click arms
 * it, the second grants one fertilizer through TestWeb.ManureUpdate and locks it, and a Reset
 * method puts it back to 0. Update redraws all five buttons from the stored states, so the saved
 * value decides what the player sees.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manure : MonoBehaviour
{
    /// <summary>
    /// Within this class the count is only read; the add paths call TestWeb.ManureUpdate instead of
    /// changing it here.
    /// </summary>
    public int manureNum = 0;
    public Sprite WeiLingQu;
    public Sprite LingQu;
    public Sprite YiLingQu;
    public GameObject feiLiaoJiaSu;
    /// <summary>
    /// Needs at least five buttons; index 0 pairs with key LQFLBtn and index n with LQFLBtn
    /// followed by n.
    /// </summary>
    public Button[] buttons;
    public Text feiLiaoNum;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        UpdateManureImage();
        feiLiaoNum.text = manureNum.ToString();
    }

    private void UpdateManureImage()
    {
        // PlayerPrefs.GetInt returns 0 for a key never written, so on first run every button shows
        // WeiLingQu and is clickable. A stored value other than 0, 2 or 3 leaves that button's
        // sprite and enabled flag unchanged.
        if (PlayerPrefs.GetInt("LQFLBtn") == 3)
        {
            buttons[0].image.sprite = YiLingQu;
            // Disabling the Button component stops it from reacting to clicks while its image
            // stays visible.
            buttons[0].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn") == 2)
        {
            buttons[0].image.sprite = LingQu;
            buttons[0].enabled = true;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn") == 0)
        {
            buttons[0].image.sprite = WeiLingQu;
            buttons[0].enabled = true;
        }
        if (PlayerPrefs.GetInt("LQFLBtn1") == 3)
        {
            buttons[1].image.sprite = YiLingQu;
            buttons[1].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn1") == 2)
        {
            buttons[1].image.sprite = LingQu;
            buttons[1].enabled = true;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn1") == 0)
        {
            buttons[1].image.sprite = WeiLingQu;
            buttons[1].enabled = true;
        }
        if (PlayerPrefs.GetInt("LQFLBtn2") == 3)
        {
            buttons[2].image.sprite = YiLingQu;
            buttons[2].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn2") == 2)
        {
            buttons[2].image.sprite = LingQu;
            buttons[2].enabled = true;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn2") == 0)
        {
            buttons[2].image.sprite = WeiLingQu;
            buttons[2].enabled = true;
        }
        if (PlayerPrefs.GetInt("LQFLBtn3") == 3)
        {
            buttons[3].image.sprite = YiLingQu;
            buttons[3].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn3") == 2)
        {
            buttons[3].image.sprite = LingQu;
            buttons[3].enabled = true;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn3") == 0)
        {
            buttons[3].image.sprite = WeiLingQu;
            buttons[3].enabled = true;
        }
        if (PlayerPrefs.GetInt("LQFLBtn4") == 3)
        {
            buttons[4].image.sprite = YiLingQu;
            buttons[4].enabled = false;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn4") == 2)
        {
            buttons[4].image.sprite = LingQu;
            buttons[4].enabled = true;
        }
        else if (PlayerPrefs.GetInt("LQFLBtn4") == 0)
        {
            buttons[4].image.sprite = WeiLingQu;
            buttons[4].enabled = true;
        }
    }

    public void ManureAdd()
    {
        GetComponent<TestWeb>().ManureUpdate(1);
        ExitFeiLiaoJiaSu();
        
    }
    
    public bool NoManureAdd()
    {
        // Returns true when no fertilizer is left, including negative counts, and opens the
        // speed-up panel as a side effect; false means fertilizer is available. For example, 0
        // gives true and opens the panel, and 3 gives false.
        if (manureNum <= 0)
        {
            OpenFeiLiaoJiaSu();
            
            Debug.Log("当前肥料" + manureNum);
            return true;
        }
        else
        {
            Debug.Log("当前肥料" + manureNum);
            return false;
        }
    }


    //免费领取肥料模块
    public void ResetKanXiaoShuo()
    {
        // Only the key and the enabled flag change here; the sprite follows on the next Update.
        PlayerPrefs.SetInt("LQFLBtn", 0);
        buttons[0].enabled = true;
    }
    public void KanXiaoShuo()
    {
        // Trace: in state 0 the first click switches to LingQu and stores 2 without granting
        // anything. A second click in state 2 grants one fertilizer and stores 3, and in state 3
        // the call does nothing.
        if (PlayerPrefs.GetInt("LQFLBtn") == 0)
        {
            buttons[0].image.sprite =  LingQu;
            buttons[0].enabled = true;
            PlayerPrefs.SetInt("LQFLBtn", 2);
        }
        else if (PlayerPrefs.GetInt("LQFLBtn") == 2)
        {
            GetComponent<TestWeb>().ManureUpdate(1);
            buttons[0].image.sprite = YiLingQu;
            buttons[0].enabled = false;
            // Storing 3 keeps Update from re-enabling the button on later frames.
            PlayerPrefs.SetInt("LQFLBtn", 3);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        }

    }
    public void ResetKanXiaoShuo1()
    {
        PlayerPrefs.SetInt("LQFLBtn1", 0);
        buttons[1].enabled = true;
    }
    public void KanXiaoShuo1()
    {
        if (PlayerPrefs.GetInt("LQFLBtn1") == 0)
        {
            buttons[1].image.sprite =  LingQu;
            buttons[1].enabled = true;
            PlayerPrefs.SetInt("LQFLBtn1", 2);
        }
        else if (PlayerPrefs.GetInt("LQFLBtn1") == 2)
        {
            GetComponent<TestWeb>().ManureUpdate(1);
            buttons[1].image.sprite = YiLingQu;
            buttons[1].enabled = false;
            PlayerPrefs.SetInt("LQFLBtn1", 3);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
    }
    public void ResetKanXiaoShuo2()
    {
        PlayerPrefs.SetInt("LQFLBtn2", 0);
        buttons[2].enabled = true;
    }
    public void KanXiaoShuo2()
    {
        if (PlayerPrefs.GetInt("LQFLBtn2") == 0)
        {
            buttons[2].image.sprite = LingQu;
            buttons[2].enabled = true;
            PlayerPrefs.SetInt("LQFLBtn2", 2);
        }
        else if (PlayerPrefs.GetInt("LQFLBtn2") == 2)
        {
            GetComponent<TestWeb>().ManureUpdate(1);
            buttons[2].image.sprite = YiLingQu;
            buttons[2].enabled = false;
            PlayerPrefs.SetInt("LQFLBtn2", 3);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
    }
    public void ResetKanXiaoShuo3()
    {
        PlayerPrefs.SetInt("LQFLBtn3", 0);
        buttons[3].enabled = true;
    }
    public void KanXiaoShuo3()
    {
        if (PlayerPrefs.GetInt("LQFLBtn3") == 0)
        {
            buttons[3].image.sprite = LingQu;
            buttons[3].enabled = true;
            PlayerPrefs.SetInt("LQFLBtn3", 2);
        }
        else if (PlayerPrefs.GetInt("LQFLBtn3") == 2)
        {
            GetComponent<TestWeb>().ManureUpdate(1);
            buttons[3].image.sprite = YiLingQu;
            buttons[3].enabled = false;
            PlayerPrefs.SetInt("LQFLBtn3", 3);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
    }
    public void ResetKanXiaoShuo4()
    {
        PlayerPrefs.SetInt("LQFLBtn4", 0);
       buttons[4].enabled = true;
    }
    public void KanXiaoShuo4()
    {
        if (PlayerPrefs.GetInt("LQFLBtn4") == 0)
        {
            buttons[4].image.sprite = LingQu;
            buttons[4].enabled = true;
            PlayerPrefs.SetInt("LQFLBtn4", 2);
        }
        else if (PlayerPrefs.GetInt("LQFLBtn4") == 2)
        {
            // Follows the same flow as the other claim buttons, bound to slot 4 and key LQFLBtn4.
            GetComponent<TestWeb>().ManureUpdate(1);
            buttons[4].image.sprite = YiLingQu;
            buttons[4].enabled = false;
            PlayerPrefs.SetInt("LQFLBtn4", 3);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
        }
    }


    public void OpenFeiLiaoJiaSu()
    {
        feiLiaoJiaSu.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
    public void ExitFeiLiaoJiaSu()
    {
        feiLiaoJiaSu.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }
}
