using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using zlib;
/// <summary>
/// Drives one farm screen of nine plots (five crops ordered by a shared index plus fish, chicken
/// and sheep). Each plot has a selection panel, a bubbles prompt, a Production (growing) view, a
/// Mature overlay and a fertilise (Manure) button, and these methods are wired to UI events.
/// </summary>
public class sow : MonoBehaviour
{
    public GameObject nanGua;

    public GameObject xiHongShi;

    public GameObject qieZi;

    public GameObject yvMi;

    public GameObject baiCai;

    public GameObject huLuoBo;

    public GameObject fish;

    public GameObject chicken;

    public GameObject sheep;

    public GameObject nanGuabubbles;

    public GameObject xiHongShibubbles;

    public GameObject qieZibubbles;

    public GameObject yvMibubbles;

    public GameObject baiCaibubbles;

    public GameObject huLuoBobubbles;

    public GameObject fishbubbles;

    public GameObject chickenbubbles;

    public GameObject sheepbubbles;

    public GameObject nanGuaProduction;

    public GameObject xiHongShiProduction;

    public GameObject qieZiProduction;

    public GameObject yvMiProduction;

    public GameObject baiCaiProduction;

    public GameObject huLuoBoProduction;

    public GameObject fishProduction;

    public GameObject chickenProduction;

    public GameObject sheepProduction;

    public GameObject nanGuaMature;

    public GameObject xiHongShiMature;

    public GameObject qieZiMature;

    public GameObject yvMiMature;

    public GameObject baiCaiMature;

    public GameObject huLuoBoMature;

    public GameObject fishMature;

    public GameObject chickenMature;

    public GameObject sheepMature;

    public GameObject nanGuaManure;

    public GameObject xiHongShiManure;

    public GameObject qieZiManure;

    public GameObject yvMiManure;

    public GameObject baiCaiManure;

    public GameObject huLuoBoManure;

    public GameObject fishManure;

    public GameObject chickenManure;

    public GameObject sheepManure;

    /// <summary>
    /// Indexed per plot as used in PlayerPrefsKey: 0 huLuoBo, 1 xiHongShi, 2 qieZi, 3 nanGua, 4
    /// yvMi, 5 chicken, 6 sheep, 7 fish. Both arrays need at least eight entries or restoring a
    /// planted plot throws IndexOutOfRangeException.
    /// </summary>
    public GameObject[] lockImage;

    /// <summary>
    /// Uses the same index order as lockImage; PlayerPrefsKey hides an entry together with its
    /// lockImage entry once that plot is planted.
    /// </summary>
    public GameObject[] bubbles;

    /// <summary>
    /// Restores every plot's view from the field states held in TestWeb, so those statics must
    /// already be filled before this component starts.
    /// </summary>
    public void Start()
    {
        PlayerPrefsKey();
    }

    public void NanGua()
    {
        nanGua.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void XiHongShi()
    {
        xiHongShi.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void QieZi()
    {
        qieZi.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void YvMi()
    {
        yvMi.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void BaiCai()
    {
        baiCai.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void HuLuoBo()
    {
        huLuoBo.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void Fish()
    {
        fish.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    /// <summary>
    /// Unlike the other selection openers, this one plays no click sound.
    /// </summary>
    public void Chicken()
    {
        chicken.SetActive(value: true);
    }

    public void Sheep()
    {
        sheep.SetActive(value: true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void NanGuaExit()
    {
        nanGua.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void XiHongShiExit()
    {
        xiHongShi.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void QieZiExit()
    {
        qieZi.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void YvMiExit()
    {
        yvMi.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void BaiCaiExit()
    {
        baiCai.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void HuLuoBoExit()
    {
        huLuoBo.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void FishExit()
    {
        fish.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void ChickenExit()
    {
        chicken.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void SheepExit()
    {
        sheep.SetActive(value: false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    /// <summary>
    /// Planting: closes the selection panel, shows the growing view and hides the prompt, then
    /// reports state 3 for field 1. PlayerPrefsKey treats state 3 as growing, so the id and state
    /// must stay in step with it.
    /// </summary>
    public void BaiCaiProduction()
    {
        baiCai.SetActive(value: false);
        baiCaiProduction.SetActive(value: true);
        baiCaibubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(1, 3);
    }

    public void NanGuaProduction()
    {
        nanGua.SetActive(value: false);
        nanGuaProduction.SetActive(value: true);
        nanGuabubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(4, 3);
    }

    public void XiHongShiProduction()
    {
        xiHongShi.SetActive(value: false);
        xiHongShiProduction.SetActive(value: true);
        xiHongShibubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(3, 3);
    }

    public void QieZiProduction()
    {
        qieZi.SetActive(value: false);
        qieZiProduction.SetActive(value: true);
        qieZibubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(5, 3);
    }

    public void YvMiProduction()
    {
        yvMi.SetActive(value: false);
        yvMiProduction.SetActive(value: true);
        yvMibubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(6, 3);
    }

    public void HuLuoBoProduction()
    {
        huLuoBo.SetActive(value: false);
        huLuoBoProduction.SetActive(value: true);
        huLuoBobubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(2, 3);
    }

    public void FishProduction()
    {
        fish.SetActive(value: false);
        fishProduction.SetActive(value: true);
        fishbubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(9, 3);
    }

    public void ChickenProduction()
    {
        chicken.SetActive(value: false);
        chickenProduction.SetActive(value: true);
        chickenbubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(7, 3);
    }

    public void SheepProduction()
    {
        sheep.SetActive(value: false);
        sheepProduction.SetActive(value: true);
        sheepbubbles.SetActive(value: false);
        GetComponent<TestWeb>().UpDatePostField(8, 3);
    }

    /// <summary>
    /// The Mature overlay is only switched on here and never hides the growing view, so the ripe
    /// state shows both at once, matching state 4 in PlayerPrefsKey.
    /// </summary>
    public void NanGuaMature()
    {
        nanGuaMature.SetActive(value: true);
    }

    public void XiHongShiMature()
    {
        xiHongShiMature.SetActive(value: true);
    }

    public void QieZiMature()
    {
        qieZiMature.SetActive(value: true);
    }

    public void YvMiMature()
    {
        yvMiMature.SetActive(value: true);
    }

    public void BaiCaiMature()
    {
        baiCaiMature.SetActive(value: true);
    }

    public void HuLuoBoMature()
    {
        huLuoBoMature.SetActive(value: true);
    }

    public void FishMature()
    {
        fishMature.SetActive(value: true);
    }

    public void ChickenMature()
    {
        chickenMature.SetActive(value: true);
    }

    public void SheepMature()
    {
        sheepMature.SetActive(value: true);
    }

    /// <summary>
    /// Called by name through Invoke after the fertilise cooldown; renaming it silently stops the
    /// button from re-enabling, because Invoke gives no compile-time check.
    /// </summary>
    public void nanGuaManureButton()
    {
        nanGuaManure.GetComponent<Button>().enabled = true;
    }

    public void xiHongShiManureButton()
    {
        xiHongShiManure.GetComponent<Button>().enabled = true;
    }

    public void qieZiManureButton()
    {
        qieZiManure.GetComponent<Button>().enabled = true;
    }

    public void yvMiManureButton()
    {
        yvMiManure.GetComponent<Button>().enabled = true;
    }

    public void baiCaiManureButton()
    {
        baiCaiManure.GetComponent<Button>().enabled = true;
    }

    public void huLuoBoManureButton()
    {
        huLuoBoManure.GetComponent<Button>().enabled = true;
    }

    public void fishManureButton()
    {
        fishManure.GetComponent<Button>().enabled = true;
    }

    public void chickenManureButton()
    {
        chickenManure.GetComponent<Button>().enabled = true;
    }

    public void sheepManureButton()
    {
        sheepManure.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// Fertilise cooldown: the Button component is disabled for 1 second and then re-enabled by
    /// name. Only the component is turned off, so the GameObject stays visible during the wait.
    /// Pressing again restarts nothing, because the disabled button takes no clicks.
    /// </summary>
    public void NGBtn()
    {
        nanGuaManure.GetComponent<Button>().enabled = false;
        Invoke("nanGuaManureButton", 1f);
    }

    public void BCBtn()
    {
        baiCaiManure.GetComponent<Button>().enabled = false;
        Invoke("baiCaiManureButton", 1f);
    }

    public void XHSBtn()
    {
        xiHongShiManure.GetComponent<Button>().enabled = false;
        Invoke("xiHongShiManureButton", 1f);
    }

    public void QZBtn()
    {
        qieZiManure.GetComponent<Button>().enabled = false;
        Invoke("qieZiManureButton", 1f);
    }

    public void YMBtn()
    {
        yvMiManure.GetComponent<Button>().enabled = false;
        Invoke("yvMiManureButton", 1f);
    }

    public void HLBBtn()
    {
        huLuoBoManure.GetComponent<Button>().enabled = false;
        Invoke("huLuoBoManureButton", 1f);
    }

    public void YuBtn()
    {
        fishManure.GetComponent<Button>().enabled = false;
        Invoke("fishManureButton", 1f);
    }

    public void JiBtn()
    {
        chickenManure.GetComponent<Button>().enabled = false;
        Invoke("chickenManureButton", 1f);
    }

    public void YangBtn()
    {
        sheepManure.GetComponent<Button>().enabled = false;
        Invoke("sheepManureButton", 1f);
    }

    /// <summary>
    /// A value of 1 shows the fertilise button; any other value, including 0 or a negative, hides
    /// it.
    /// </summary>
    public void ISNanGuaManure(int num)
    {
        if (num == 1)
        {
            nanGuaManure.SetActive(value: true);
        }
        else
        {
            nanGuaManure.SetActive(value: false);
        }
    }

    public void ISXiHongShiManure(int num)
    {
        if (num == 1)
        {
            xiHongShiManure.SetActive(value: true);
        }
        else
        {
            xiHongShiManure.SetActive(value: false);
        }
    }

    public void ISQieZiManure(int num)
    {
        if (num == 1)
        {
            qieZiManure.SetActive(value: true);
        }
        else
        {
            qieZiManure.SetActive(value: false);
        }
    }

    public void ISYvMiManure(int num)
    {
        if (num == 1)
        {
            yvMiManure.SetActive(value: true);
        }
        else
        {
            yvMiManure.SetActive(value: false);
        }
    }

    public void ISBaiCaiManure(int num)
    {
        if (num == 1)
        {
            baiCaiManure.SetActive(value: true);
        }
        else
        {
            baiCaiManure.SetActive(value: false);
        }
    }

    public void ISHuLuoBoManure(int num)
    {
        if (num == 1)
        {
            huLuoBoManure.SetActive(value: true);
        }
        else
        {
            huLuoBoManure.SetActive(value: false);
        }
    }

    public void ISFishManure(int num)
    {
        if (num == 1)
        {
            fishManure.SetActive(value: true);
        }
        else
        {
            fishManure.SetActive(value: false);
        }
    }

    public void ISChickenManure(int num)
    {
        if (num == 1)
        {
            chickenManure.SetActive(value: true);
        }
        else
        {
            chickenManure.SetActive(value: false);
        }
    }

    public void ISSheepManure(int num)
    {
        if (num == 1)
        {
            sheepManure.SetActive(value: true);
        }
        else
        {
            sheepManure.SetActive(value: false);
        }
    }

    /// <summary>
    /// Harvest: clears the ripe and growing views and brings back the prompt, returning the plot to
    /// its empty look. No field state is reported from here.
    /// </summary>
    public void QieZiBtn()
    {
        qieZiMature.SetActive(value: false);
        qieZibubbles.SetActive(value: true);
        qieZiProduction.SetActive(value: false);
    }

    public void XiHongShiBtn()
    {
        xiHongShiMature.SetActive(value: false);
        xiHongShibubbles.SetActive(value: true);
        xiHongShiProduction.SetActive(value: false);
    }

    public void HuLuoBoBtn()
    {
        huLuoBoMature.SetActive(value: false);
        huLuoBobubbles.SetActive(value: true);
        huLuoBoProduction.SetActive(value: false);
    }

    public void NanGuaBtn()
    {
        nanGuaMature.SetActive(value: false);
        nanGuabubbles.SetActive(value: true);
        nanGuaProduction.SetActive(value: false);
    }

    public void BaiCaiBtn()
    {
        baiCaiMature.SetActive(value: false);
        baiCaibubbles.SetActive(value: true);
        baiCaiProduction.SetActive(value: false);
    }

    public void YvMiBtn()
    {
        yvMiMature.SetActive(value: false);
        yvMibubbles.SetActive(value: true);
        yvMiProduction.SetActive(value: false);
    }

    public void SheepBtn()
    {
        sheepMature.SetActive(value: false);
        sheepbubbles.SetActive(value: true);
        sheepProduction.SetActive(value: false);
    }

    public void ChickenBtn()
    {
        chickenMature.SetActive(value: false);
        chickenbubbles.SetActive(value: true);
        chickenProduction.SetActive(value: false);
    }

    public void FishBtn()
    {
        fishMature.SetActive(value: false);
        fishbubbles.SetActive(value: true);
        fishProduction.SetActive(value: false);
    }

    /// <summary>
    /// Maps each field state to a view: 3 means growing, 4 means growing plus ripe (the Mature
    /// overlay sits over the Production view), and 2 means empty with the prompt shown. States 3
    /// and 4 also unlock the plot. Any other value leaves the scene's default objects as they are.
    /// </summary>
    public void PlayerPrefsKey()
    {
        if (TestWeb.BCField == 3)
        {
            baiCaiProduction.SetActive(value: true);
            baiCaibubbles.SetActive(value: false);
        }

        if (TestWeb.BCField == 4)
        {
            baiCaiProduction.SetActive(value: true);
            baiCaiMature.SetActive(value: true);
            baiCaibubbles.SetActive(value: false);
        }

        // State 2 does not touch lockImage or bubbles, so a plot that is locked in the scene stays
        // locked.
        if (TestWeb.BCField == 2)
        {
            baiCaiProduction.SetActive(value: false);
            baiCaibubbles.SetActive(value: true);
        }

        if (TestWeb.NGField == 3)
        {
            nanGuaProduction.SetActive(value: true);
            nanGuabubbles.SetActive(value: false);
            lockImage[3].SetActive(value: false);
            bubbles[3].SetActive(value: false);
        }

        if (TestWeb.NGField == 4)
        {
            nanGuaProduction.SetActive(value: true);
            nanGuaMature.SetActive(value: true);
            nanGuabubbles.SetActive(value: false);
            lockImage[3].SetActive(value: false);
            bubbles[3].SetActive(value: false);
        }

        if (TestWeb.NGField == 2)
        {
            nanGuaProduction.SetActive(value: false);
            nanGuabubbles.SetActive(value: true);
        }

        if (TestWeb.XHSField == 3)
        {
            xiHongShiProduction.SetActive(value: true);
            xiHongShibubbles.SetActive(value: false);
            lockImage[1].SetActive(value: false);
            bubbles[1].SetActive(value: false);
        }

        if (TestWeb.XHSField == 4)
        {
            xiHongShiProduction.SetActive(value: true);
            xiHongShiMature.SetActive(value: true);
            xiHongShibubbles.SetActive(value: false);
            lockImage[1].SetActive(value: false);
            bubbles[1].SetActive(value: false);
        }

        if (TestWeb.XHSField == 2)
        {
            xiHongShiProduction.SetActive(value: false);
            xiHongShibubbles.SetActive(value: true);
        }

        if (TestWeb.QZField == 3)
        {
            qieZiProduction.SetActive(value: true);
            qieZibubbles.SetActive(value: false);
            lockImage[2].SetActive(value: false);
            bubbles[2].SetActive(value: false);
        }

        if (TestWeb.QZField == 4)
        {
            qieZiProduction.SetActive(value: true);
            qieZiMature.SetActive(value: true);
            qieZibubbles.SetActive(value: false);
            lockImage[2].SetActive(value: false);
            bubbles[2].SetActive(value: false);
        }

        if (TestWeb.QZField == 2)
        {
            qieZiProduction.SetActive(value: false);
            qieZibubbles.SetActive(value: true);
        }

        if (TestWeb.YMField == 3)
        {
            yvMiProduction.SetActive(value: true);
            yvMibubbles.SetActive(value: false);
            lockImage[4].SetActive(value: false);
            bubbles[4].SetActive(value: false);
        }

        if (TestWeb.YMField == 4)
        {
            yvMiProduction.SetActive(value: true);
            yvMiMature.SetActive(value: true);
            yvMibubbles.SetActive(value: false);
            lockImage[4].SetActive(value: false);
            bubbles[4].SetActive(value: false);
        }

        if (TestWeb.YMField == 2)
        {
            yvMiProduction.SetActive(value: false);
            yvMibubbles.SetActive(value: true);
        }

        if (TestWeb.HLBField == 3)
        {
            huLuoBoProduction.SetActive(value: true);
            huLuoBobubbles.SetActive(value: false);
            lockImage[0].SetActive(value: false);
            bubbles[0].SetActive(value: false);
        }

        if (TestWeb.HLBField == 4)
        {
            huLuoBoProduction.SetActive(value: true);
            huLuoBoMature.SetActive(value: true);
            huLuoBobubbles.SetActive(value: false);
            lockImage[0].SetActive(value: false);
            bubbles[0].SetActive(value: false);
        }

        if (TestWeb.HLBField == 2)
        {
            huLuoBoProduction.SetActive(value: false);
            huLuoBobubbles.SetActive(value: true);
        }

        if (TestWeb.YVField == 3)
        {
            fishProduction.SetActive(value: true);
            fishbubbles.SetActive(value: false);
            lockImage[7].SetActive(value: false);
            bubbles[7].SetActive(value: false);
        }

        if (TestWeb.YVField == 4)
        {
            fishProduction.SetActive(value: true);
            fishMature.SetActive(value: true);
            fishbubbles.SetActive(value: false);
            lockImage[7].SetActive(value: false);
            bubbles[7].SetActive(value: false);
        }

        if (TestWeb.YVField == 2)
        {
            fishProduction.SetActive(value: false);
            fishbubbles.SetActive(value: true);
        }

        if (TestWeb.JIField == 3)
        {
            chickenProduction.SetActive(value: true);
            chickenbubbles.SetActive(value: false);
            lockImage[5].SetActive(value: false);
            bubbles[5].SetActive(value: false);
        }

        if (TestWeb.JIField == 4)
        {
            chickenProduction.SetActive(value: true);
            chickenMature.SetActive(value: true);
            chickenbubbles.SetActive(value: false);
            lockImage[5].SetActive(value: false);
            bubbles[5].SetActive(value: false);
        }

        if (TestWeb.JIField == 2)
        {
            chickenProduction.SetActive(value: false);
            chickenbubbles.SetActive(value: true);
        }

        if (TestWeb.YANGField == 3)
        {
            sheepProduction.SetActive(value: true);
            sheepbubbles.SetActive(value: false);
            lockImage[6].SetActive(value: false);
            bubbles[6].SetActive(value: false);
        }

        if (TestWeb.YANGField == 4)
        {
            sheepProduction.SetActive(value: true);
            sheepMature.SetActive(value: true);
            sheepbubbles.SetActive(value: false);
            lockImage[6].SetActive(value: false);
            bubbles[6].SetActive(value: false);
        }

        if (TestWeb.YANGField == 2)
        {
            sheepProduction.SetActive(value: false);
            sheepbubbles.SetActive(value: true);
        }
    }
}
