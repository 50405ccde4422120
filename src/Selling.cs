/*
 * Shows nine item counts on a selling panel and lets each item's button spend stock in an
 * exchange. Every frame, Update has the Warehouse on this GameObject run Geng, then ShowStock
 * rewrites the labels and picks each button's sprite from a Warehouse count, a saved PlayerPrefs
 * key and a static per-item flag. The button handlers test the TestWeb counters instead. They
 * subtract the cost, pass the new total to PlayerProductUpdate and show tiXian, or they show
 * suiPian when the item's flag is false. Cabbage, carrot and tomato cost 5 on their first exchange
 * and 10 after that; the other six cost 5 each time.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Selling : MonoBehaviour
{
    /// <summary>
    /// Count labels, one per item, refreshed each frame by ShowStock from the Warehouse counters.
    /// </summary>
    public Text textBaiCai;
    public Text textHuLuoBo;
    public Text textXiHongShi;
    public Text textQieZi;
    public Text textNanGua;
    public Text textYvMi;
    public Text textChicken;
    public Text textSheep;
    public Text textFish;

    /// <summary>
    /// Item buttons whose image sprite ShowStock replaces and resizes to native size each frame.
    /// </summary>
    public Button buttonBaiCai;
    public Button buttonHuLuoBo;
    public Button buttonXiHongShi;
    public Button buttonQieZi;
    public Button buttonNanGua;
    public Button buttonYvMi;
    public Button buttonChicken;
    public Button buttonSheep;
    public Button buttonFish;

    /// <summary>
    /// sprite1 is used below an item's threshold, and sprite2 always goes with that item's fragment
    /// image being shown. sprite3 is used only for cabbage, carrot and tomato: before their first
    /// exchange at 5 or more, and afterwards at 10 or more with the flag set.
    /// </summary>
    public Sprite sprite1;
    public Sprite sprite2;
    public Sprite sprite3;
    /// <summary>
    /// tiXian is activated after every exchange that spends stock; suiPian is activated when the
    /// stock is enough but the item's flag is false.
    /// </summary>
    public GameObject tiXian;
    public GameObject suiPian;
    /// <summary>
    /// Per-item flags read here but never assigned in this class; while one is false, a click with
    /// enough stock opens suiPian instead of spending.
    /// </summary>
    public static bool baiCai;
    public static bool huLuoBo;
    public static bool xiHongShi;
    public static bool qieZi;
    public static bool nanGua;
    public static bool yvMi;
    public static bool chicken;
    public static bool sheep;
    public static bool fish;

    /// <summary>
    /// Indexed by item in field order, cabbage 0 through fish 8, so it needs at least nine entries
    /// or ShowStock throws.
    /// </summary>
    public GameObject[] suiPianImage;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // GetComponent looks up Warehouse on this same GameObject every frame; if none is attached
        // it returns null and the Geng call throws before ShowStock runs.
        GetComponent<Warehouse>().Geng();
        ShowStock();
    }

    /// <summary>
    /// Runs every frame, so each label, sprite and fragment image is recomputed from current state
    /// rather than kept from earlier clicks.
    /// </summary>
    void ShowStock()
    {
        textBaiCai.text = Warehouse.baiCaiZiNumber.ToString();
        textHuLuoBo.text = Warehouse.huLuoBoNumber.ToString();
        textXiHongShi.text = Warehouse.xiHongShiNumber.ToString();
        textQieZi.text = Warehouse.qieZiNumber.ToString();
        textNanGua.text = Warehouse.nanGuaNumber.ToString();
        textYvMi.text = Warehouse.yvMiNumber.ToString();
        textChicken.text = Warehouse.chickenNumber.ToString();
        textSheep.text = Warehouse.sheepNumber.ToString();
        textFish.text = Warehouse.fishNumber.ToString();

        //白菜优先判断方法
        if (!PlayerPrefs.HasKey("bci"))
        {
            // No "bci" key means no first cabbage exchange yet, and the threshold is 5: a count of
            // 4 shows sprite1 and a count of 5 shows sprite3. This branch leaves fragment image 0
            // as it was.
            if (Warehouse.baiCaiZiNumber < 5)
            {
                buttonBaiCai.image.sprite = sprite1;
                buttonBaiCai.image.SetNativeSize();
            }
            else
            {
                buttonBaiCai.image.sprite = sprite3;
                buttonBaiCai.image.SetNativeSize();
            }
        }
        else if (Warehouse.baiCaiZiNumber < 10)
        {
            // Once "bci" is saved the threshold becomes 10; for example, a count of 7 shows
            // sprite1 and hides the fragment image.
            buttonBaiCai.image.sprite = sprite1;
            buttonBaiCai.image.SetNativeSize();
            suiPianImage[0].SetActive(false);
        }
        else if (!baiCai && Warehouse.baiCaiZiNumber >= 10)
        {
            // With a count of 10 or more and baiCai false, the fragment image shows; this is the
            // same case in which ButtonBaiCai opens suiPian.
            buttonBaiCai.image.sprite = sprite2;
            buttonBaiCai.image.SetNativeSize();
            suiPianImage[0].SetActive(true);
        }
        else if (baiCai && Warehouse.baiCaiZiNumber >= 10)
        {
            // The earlier < 10 branch already took lower counts, so only the baiCai flag decides
            // between this branch and the one above.
            buttonBaiCai.image.sprite = sprite3;
            buttonBaiCai.image.SetNativeSize();
            suiPianImage[0].SetActive(false);
        }

        //胡萝卜优先判断方法
        if (!PlayerPrefs.HasKey("hlbi"))
        {
            // Carrot follows the cabbage rule with key "hlbi", flag huLuoBo and fragment image 1.
            if (Warehouse.huLuoBoNumber < 5)
            {
                buttonHuLuoBo.image.sprite = sprite1;
                buttonHuLuoBo.image.SetNativeSize();
            }
            else
            {
                buttonHuLuoBo.image.sprite = sprite3;
                buttonHuLuoBo.image.SetNativeSize();
            }
        }
        else if (Warehouse.huLuoBoNumber < 10)
        {
            buttonHuLuoBo.image.sprite = sprite1;
            buttonHuLuoBo.image.SetNativeSize();
            suiPianImage[1].SetActive(false);
        }
        else if (!huLuoBo && Warehouse.huLuoBoNumber >= 10)
        {
            buttonHuLuoBo.image.sprite = sprite2;
            buttonHuLuoBo.image.SetNativeSize();
            suiPianImage[1].SetActive(true);
        }
        else if (huLuoBo && Warehouse.huLuoBoNumber >= 10)
        {
            buttonHuLuoBo.image.sprite = sprite3;
            buttonHuLuoBo.image.SetNativeSize();
            suiPianImage[1].SetActive(false);
        }

        //西红柿优先判断方法
        if (!PlayerPrefs.HasKey("xhsi"))
        {
            // Tomato follows the cabbage rule with key "xhsi", flag xiHongShi and fragment image
            // 2.
            if (Warehouse.xiHongShiNumber < 5)
            {
                buttonXiHongShi.image.sprite = sprite1;
                buttonXiHongShi.image.SetNativeSize();
            }
            else
            {
                buttonXiHongShi.image.sprite = sprite3;
                buttonXiHongShi.image.SetNativeSize();
            }
        }
        else if(Warehouse.xiHongShiNumber < 10)
        {
            buttonXiHongShi.image.sprite = sprite1;
            buttonXiHongShi.image.SetNativeSize();
            suiPianImage[2].SetActive(false);
        }
        else if (!xiHongShi && Warehouse.xiHongShiNumber >= 10)
        {
            buttonXiHongShi.image.sprite = sprite2;
            buttonXiHongShi.image.SetNativeSize();
            suiPianImage[2].SetActive(true);
        }
        else if (xiHongShi && Warehouse.xiHongShiNumber >= 10)
        {
            buttonXiHongShi.image.sprite = sprite3;
            buttonXiHongShi.image.SetNativeSize();
            suiPianImage[2].SetActive(false);
        }

        //茄子优先判断方法
        if (Warehouse.qieZiNumber < 5)
        {
            // From eggplant on, only the count matters here: below 5 gives sprite1 with the image
            // hidden, and 5 or more gives sprite2 with the image shown, whatever the flag or a
            // saved key holds. Eggplant through fish use images 3 to 8.
            buttonQieZi.image.sprite = sprite1;
            buttonQieZi.image.SetNativeSize();
            suiPianImage[3].SetActive(false);
        }
        else
        {
            buttonQieZi.image.sprite = sprite2;
            buttonQieZi.image.SetNativeSize();
            suiPianImage[3].SetActive(true);
        }

        //南瓜优先判断方法
        if (Warehouse.nanGuaNumber < 5)
        {
            buttonNanGua.image.sprite = sprite1;
            buttonNanGua.image.SetNativeSize();
            suiPianImage[4].SetActive(false);
        }
        else
        {
            buttonNanGua.image.sprite = sprite2;
            buttonNanGua.image.SetNativeSize();
            suiPianImage[4].SetActive(true);
        }

        //玉米优先判断方法
        if (Warehouse.yvMiNumber < 5)
        {
            buttonYvMi.image.sprite = sprite1;
            buttonYvMi.image.SetNativeSize();
            suiPianImage[5].SetActive(false);
        }
        else
        {
            buttonYvMi.image.sprite = sprite2;
            buttonYvMi.image.SetNativeSize();
            suiPianImage[5].SetActive(true);
        }

        //鸡优先判断方法
        if (Warehouse.chickenNumber < 5)
        {
            buttonChicken.image.sprite = sprite1;
            buttonChicken.image.SetNativeSize();
            suiPianImage[6].SetActive(false);
        }
        else
        {
            buttonChicken.image.sprite = sprite2;
            buttonChicken.image.SetNativeSize();
            suiPianImage[6].SetActive(true);
        }

        //羊优先判断方法
        if (Warehouse.sheepNumber < 5)
        {
            buttonSheep.image.sprite = sprite1;
            buttonSheep.image.SetNativeSize();
            suiPianImage[7].SetActive(false);
        }
        else
        {
            buttonSheep.image.sprite = sprite2;
            buttonSheep.image.SetNativeSize();
            suiPianImage[7].SetActive(true);
        }

        //鱼优先判断方法
        if (Warehouse.fishNumber < 5)
        {
            buttonFish.image.sprite = sprite1;
            buttonFish.image.SetNativeSize();
            suiPianImage[8].SetActive(false);
        }
        else
        {
            buttonFish.image.sprite = sprite2;
            buttonFish.image.SetNativeSize();
            suiPianImage[8].SetActive(true);
        }
    }

    public void ButtonBaiCai()
    {
        // The sound plays on every press, even when no branch below runs.
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        // Worked case: with BCnum 12 and no "bci", this branch leaves 7 and saves the key. The
        // next press then fails every branch, because the later ones need 10, so only the sound
        // plays.
        if (!PlayerPrefs.HasKey("bci") && TestWeb.BCnum >= 5)
        {
            TestWeb.BCnum = TestWeb.BCnum - 5;
            // The first argument is the product number, 1 to 9 in field order from cabbage to
            // fish; the second is the count after subtraction.
            GetComponent<TestWeb>().PlayerProductUpdate(1,TestWeb.BCnum);
            tiXian.SetActive(true);
            // The key is saved in PlayerPrefs, so the 10-unit rule holds on later runs too.
            PlayerPrefs.SetInt("bci",1);
        }
        else if (!baiCai && TestWeb.BCnum >= 10 && PlayerPrefs.HasKey("bci"))
        {
            // Nothing is spent here; opening the fragment panel is the only effect.
            suiPian.SetActive(true);
        }
        else if (baiCai && TestWeb.BCnum >= 10 && PlayerPrefs.HasKey("bci"))
        {
            TestWeb.BCnum = TestWeb.BCnum - 10;
            GetComponent<TestWeb>().PlayerProductUpdate(1, TestWeb.BCnum);
            tiXian.SetActive(true);
            // The "bcsp" key is written here but not read anywhere in this class.
            PlayerPrefs.SetInt("bcsp",1);
        }

    }

    public void ButtonHuLuoBo()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        // Carrot repeats the cabbage flow as product 2, with keys "hlbi" and "hlbsp" and the
        // HLBnum counter.
        if (!PlayerPrefs.HasKey("hlbi") && TestWeb.HLBnum >= 5)
        {
            TestWeb.HLBnum = TestWeb.HLBnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(2, TestWeb.HLBnum);
            tiXian.SetActive(true);
            PlayerPrefs.SetInt("hlbi", 1);
        }
        else if (!huLuoBo && TestWeb.HLBnum >= 10 && PlayerPrefs.HasKey("hlbi"))
        {
            suiPian.SetActive(true);
        }
        else if (huLuoBo && TestWeb.HLBnum >= 10 && PlayerPrefs.HasKey("hlbi"))
        {
            TestWeb.HLBnum = TestWeb.HLBnum - 10;
            GetComponent<TestWeb>().PlayerProductUpdate(2, TestWeb.HLBnum);
            tiXian.SetActive(true);
            PlayerPrefs.SetInt("hlbsp", 1);
        }
    }

    public void ButtonXiHongShi()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        // Tomato repeats the cabbage flow as product 3, with keys "xhsi" and "xhssp" and the
        // XHSnum counter.
        if (!PlayerPrefs.HasKey("xhsi") && TestWeb.XHSnum >= 5)
        {
            TestWeb.XHSnum = TestWeb.XHSnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(3, TestWeb.XHSnum);
            tiXian.SetActive(true);
            PlayerPrefs.SetInt("xhsi", 1);
        }
        else if (!xiHongShi && TestWeb.XHSnum >= 10 && PlayerPrefs.HasKey("xhsi"))
        {
            suiPian.SetActive(true);
        }
        else if (xiHongShi && TestWeb.XHSnum >= 10 && PlayerPrefs.HasKey("xhsi"))
        {
            TestWeb.XHSnum = TestWeb.XHSnum - 10;
            GetComponent<TestWeb>().PlayerProductUpdate(3, TestWeb.XHSnum);
            tiXian.SetActive(true);
            PlayerPrefs.SetInt("xhssp", 1);
        }
    }

    public void ButtonQieZi()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        // Eggplant's first exchange writes "qzi"; after that the flag decides between spending 5
        // and opening the fragment panel.
        if (!PlayerPrefs.HasKey("qzi") && TestWeb.QZnum >= 5)
        {
            TestWeb.QZnum = TestWeb.QZnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(4, TestWeb.QZnum);
            tiXian.SetActive(true);
            PlayerPrefs.SetInt("qzi", 1);
        }
        else if (!qieZi && TestWeb.QZnum >= 5 && PlayerPrefs.HasKey("qzi"))
        {
            suiPian.SetActive(true);
        }
        else if (qieZi && TestWeb.QZnum >= 5 && PlayerPrefs.HasKey("qzi"))
        {
            // Unlike the first three items, eggplant's flagged exchange still costs 5 and saves no
            // further key.
            TestWeb.QZnum = TestWeb.QZnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(4, TestWeb.QZnum);
            tiXian.SetActive(true);
        }

    }

    public void ButtonNanGua()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        // Pumpkin through fish, products 5 to 9, have no saved key, so the flag alone chooses.
        // Below 5, a press only plays the sound.
        if (nanGua && TestWeb.NGnum >= 5)
        {
            TestWeb.NGnum = TestWeb.NGnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(5, TestWeb.NGnum);
            tiXian.SetActive(true);
        }
        else if (!nanGua && TestWeb.NGnum >= 5)
        {
            suiPian.SetActive(true);
        }
    }

    public void ButtonYvMi()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        if (yvMi && TestWeb.YMnum >= 5)
        {
            TestWeb.YMnum = TestWeb.YMnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(6, TestWeb.YMnum);
            tiXian.SetActive(true);
        }
        else if (!yvMi && TestWeb.YMnum >= 5)
        {
            suiPian.SetActive(true);
        }
    }

    public void ButtonChicken()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        if (chicken && TestWeb.Jinum >= 5)
        {
            TestWeb.Jinum = TestWeb.Jinum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(7, TestWeb.Jinum);
            tiXian.SetActive(true);
        }
        else if (!chicken && TestWeb.Jinum >= 5)
        {
            suiPian.SetActive(true);
        }
    }

    public void ButtonSheep()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        if (sheep && TestWeb.Yangnum >= 5)
        {
            TestWeb.Yangnum = TestWeb.Yangnum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(8, TestWeb.Yangnum);
            tiXian.SetActive(true);
        }
        else if (!sheep && TestWeb.Yangnum >= 5)
        {
            suiPian.SetActive(true);
        }
    }

    public void ButtonFish()
    {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        if (fish && TestWeb.Yunum >= 5)
        {
            TestWeb.Yunum = TestWeb.Yunum - 5;
            GetComponent<TestWeb>().PlayerProductUpdate(9, TestWeb.Yunum);
            tiXian.SetActive(true);
        }
        else if (!fish && TestWeb.Yunum >= 5)
        {
            suiPian.SetActive(true);
        }
    }

}
