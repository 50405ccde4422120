/*
 * Toggles the scene objects for nine items (a panel, bubble, production, mature and manure object
 * each) in response to UI calls and to state values held in TestWeb. Start calls PlayerPrefsKey,
 * which rebuilds each item's look from TestWeb's static field values. Open and close methods show
 * or hide a panel with a click sound. Production methods switch an item from bubble to production
 * and report it through the TestWeb component on the same GameObject. Mature methods add the
 * mature object, and collection methods return the item to its bubble look. Btn methods give each
 * manure button a one-second lockout, re-enabled through Invoke by method name.
 */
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
public class sow : MonoBehaviour
{
    /// <summary>
    /// Panel objects, shown by the open methods and hidden by the close and production methods.
    /// </summary>
    public GameObject nanGua;

    public GameObject xiHongShi;

    public GameObject qieZi;

    public GameObject yvMi;

    public GameObject baiCai;

    public GameObject huLuoBo;

    public GameObject fish;

    public GameObject chicken;

    public GameObject sheep;

    /// <summary>
    /// Bubble objects: hidden by the production methods and by PlayerPrefsKey states 3 and 4, and
    /// shown again by the collection methods and state 2.
    /// </summary>
    public GameObject nanGuabubbles;

    public GameObject xiHongShibubbles;

    public GameObject qieZibubbles;

    public GameObject yvMibubbles;

    public GameObject baiCaibubbles;

    public GameObject huLuoBobubbles;

    public GameObject fishbubbles;

    public GameObject chickenbubbles;

    public GameObject sheepbubbles;

    /// <summary>
    /// Production objects: shown by the production methods and states 3 and 4, and hidden by the
    /// collection methods and state 2.
    /// </summary>
    public GameObject nanGuaProduction;

    public GameObject xiHongShiProduction;

    public GameObject qieZiProduction;

    public GameObject yvMiProduction;

    public GameObject baiCaiProduction;

    public GameObject huLuoBoProduction;

    public GameObject fishProduction;

    public GameObject chickenProduction;

    public GameObject sheepProduction;

    /// <summary>
    /// Mature objects: shown by the mature methods and state 4, and hidden only by the collection
    /// methods.
    /// </summary>
    public GameObject nanGuaMature;

    public GameObject xiHongShiMature;

    public GameObject qieZiMature;

    public GameObject yvMiMature;

    public GameObject baiCaiMature;

    public GameObject huLuoBoMature;

    public GameObject fishMature;

    public GameObject chickenMature;

    public GameObject sheepMature;

    /// <summary>
    /// Manure objects, shown or hidden by the IS methods. Each must carry a Button, or GetComponent
    /// returns null and the enable lines below throw.
    /// </summary>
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
    /// Indexed per item in PlayerPrefsKey: 0 huLuoBo, 1 xiHongShi, 2 qieZi, 3 nanGua, 4 yvMi, 5
    /// chicken, 6 sheep, 7 fish. It needs at least eight entries; baiCai has no entry.
    /// </summary>
    public GameObject[] lockImage;

    /// <summary>
    /// Uses the same indices as lockImage and is hidden alongside it.
    /// </summary>
    public GameObject[] bubbles;

    public void Start()
    {
        // Runs once at start, so the TestWeb field values must already be set when this component
        // starts. Later changes to them show only if PlayerPrefsKey is called again.
        PlayerPrefsKey();
    }

    /// <summary>
    /// Open methods show one panel and play the down clip through AudioManager1.m_Intance, which
    /// must already be set or the call throws after the panel is shown.
    /// </summary>
    public void NanGua()
    {
        nanGua.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void XiHongShi()
    {
        xiHongShi.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void QieZi()
    {
        qieZi.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void YvMi()
    {
        yvMi.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void BaiCai()
    {
        baiCai.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void HuLuoBo()
    {
        huLuoBo.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void Fish()
    {
        fish.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    /// <summary>
    /// Shows the chicken panel without playing the clip that the other open methods play.
    /// </summary>
    public void Chicken()
    {
        chicken.SetActive(true);
    }

    public void Sheep()
    {
        sheep.SetActive(true);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    /// <summary>
    /// Close methods hide the panel and play the same clip; ChickenExit plays it too.
    /// </summary>
    public void NanGuaExit()
    {
        nanGua.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void XiHongShiExit()
    {
        xiHongShi.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void QieZiExit()
    {
        qieZi.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void YvMiExit()
    {
        yvMi.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void BaiCaiExit()
    {
        baiCai.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void HuLuoBoExit()
    {
        huLuoBo.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void FishExit()
    {
        fish.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void ChickenExit()
    {
        chicken.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    public void SheepExit()
    {
        sheep.SetActive(false);
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
    }

    /// <summary>
    /// Production methods close the item's panel, show its production object, hide its bubble, and
    /// report the item to the TestWeb component on this GameObject. If that component is absent,
    /// GetComponent returns null and the call throws after the visual changes are made. The first
    /// argument identifies the item: baiCai 1, huLuoBo 2, xiHongShi 3, nanGua 4, qieZi 5, yvMi 6,
    /// chicken 7, sheep 8, fish 9. The second is always 3, the value PlayerPrefsKey treats as the
    /// production state.
    /// </summary>
    public void BaiCaiProduction()
    {
        baiCai.SetActive(false);
        baiCaiProduction.SetActive(true);
        baiCaibubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(1, 3);
    }

    /// <summary>
    /// Reports item 4.
    /// </summary>
    public void NanGuaProduction()
    {
        nanGua.SetActive(false);
        nanGuaProduction.SetActive(true);
        nanGuabubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(4, 3);
    }

    /// <summary>
    /// Reports item 3.
    /// </summary>
    public void XiHongShiProduction()
    {
        xiHongShi.SetActive(false);
        xiHongShiProduction.SetActive(true);
        xiHongShibubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(3, 3);
    }

    /// <summary>
    /// Reports item 5.
    /// </summary>
    public void QieZiProduction()
    {
        qieZi.SetActive(false);
        qieZiProduction.SetActive(true);
        qieZibubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(5, 3);
    }

    /// <summary>
    /// Reports item 6.
    /// </summary>
    public void YvMiProduction()
    {
        yvMi.SetActive(false);
        yvMiProduction.SetActive(true);
        yvMibubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(6, 3);
    }

    /// <summary>
    /// Reports item 2.
    /// </summary>
    public void HuLuoBoProduction()
    {
        huLuoBo.SetActive(false);
        huLuoBoProduction.SetActive(true);
        huLuoBobubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(2, 3);
    }

    /// <summary>
    /// Reports item 9.
    /// </summary>
    public void FishProduction()
    {
        fish.SetActive(false);
        fishProduction.SetActive(true);
        fishbubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(9, 3);
    }

    /// <summary>
    /// Reports item 7.
    /// </summary>
    public void ChickenProduction()
    {
        chicken.SetActive(false);
        chickenProduction.SetActive(true);
        chickenbubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(7, 3);
    }

    /// <summary>
    /// Reports item 8.
    /// </summary>
    public void SheepProduction()
    {
        sheep.SetActive(false);
        sheepProduction.SetActive(true);
        sheepbubbles.SetActive(false);
        GetComponent<TestWeb>().UpDatePostField(8, 3);
    }

    /// <summary>
    /// Mature methods only show the mature object and leave production visible, the same pair
    /// PlayerPrefsKey shows for state 4.
    /// </summary>
    public void NanGuaMature()
    {
        nanGuaMature.SetActive(true);
    }

    public void XiHongShiMature()
    {
        xiHongShiMature.SetActive(true);
    }

    public void QieZiMature()
    {
        qieZiMature.SetActive(true);
    }

    public void YvMiMature()
    {
        yvMiMature.SetActive(true);
    }

    public void BaiCaiMature()
    {
        baiCaiMature.SetActive(true);
    }

    public void HuLuoBoMature()
    {
        huLuoBoMature.SetActive(true);
    }

    public void FishMature()
    {
        fishMature.SetActive(true);
    }

    public void ChickenMature()
    {
        chickenMature.SetActive(true);
    }

    public void SheepMature()
    {
        sheepMature.SetActive(true);
    }

    /// <summary>
    /// Re-enable methods, called by name through Invoke from the matching Btn methods. Those
    /// strings must match these names exactly, or the button stays disabled.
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
    /// Disables only the Button component, so the object stays visible but ignores clicks. It then
    /// schedules nanGuaManureButton one second later. Invoke uses scaled time, so a time scale of 0
    /// holds the button disabled until the scale rises again.
    /// </summary>
    public void NGBtn()
    {
        nanGuaManure.GetComponent<Button>().enabled = false;
        Invoke("nanGuaManureButton", 1f);
    }

    /// <summary>
    /// Same one-second lockout for the baiCai manure button.
    /// </summary>
    public void BCBtn()
    {
        baiCaiManure.GetComponent<Button>().enabled = false;
        Invoke("baiCaiManureButton", 1f);
    }

    /// <summary>
    /// Same lockout for the xiHongShi manure button.
    /// </summary>
    public void XHSBtn()
    {
        xiHongShiManure.GetComponent<Button>().enabled = false;
        Invoke("xiHongShiManureButton", 1f);
    }

    /// <summary>
    /// Same lockout for the qieZi manure button.
    /// </summary>
    public void QZBtn()
    {
        qieZiManure.GetComponent<Button>().enabled = false;
        Invoke("qieZiManureButton", 1f);
    }

    /// <summary>
    /// Same lockout for the yvMi manure button.
    /// </summary>
    public void YMBtn()
    {
        yvMiManure.GetComponent<Button>().enabled = false;
        Invoke("yvMiManureButton", 1f);
    }

    /// <summary>
    /// Same lockout for the huLuoBo manure button.
    /// </summary>
    public void HLBBtn()
    {
        huLuoBoManure.GetComponent<Button>().enabled = false;
        Invoke("huLuoBoManureButton", 1f);
    }

    /// <summary>
    /// Yu, Ji and Yang map to the fish, chicken and sheep manure objects.
    /// </summary>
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
    /// Only exactly 1 shows the manure object; any other value, including 0 and negatives, hides
    /// it.
    /// </summary>
    public void ISNanGuaManure(int num)
    {
        if (num == 1)
        {
            nanGuaManure.SetActive(true);
        }
        else
        {
            nanGuaManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same 1-shows, anything-else-hides rule for xiHongShi.
    /// </summary>
    public void ISXiHongShiManure(int num)
    {
        if (num == 1)
        {
            xiHongShiManure.SetActive(true);
        }
        else
        {
            xiHongShiManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for qieZi.
    /// </summary>
    public void ISQieZiManure(int num)
    {
        if (num == 1)
        {
            qieZiManure.SetActive(true);
        }
        else
        {
            qieZiManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for yvMi.
    /// </summary>
    public void ISYvMiManure(int num)
    {
        if (num == 1)
        {
            yvMiManure.SetActive(true);
        }
        else
        {
            yvMiManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for baiCai.
    /// </summary>
    public void ISBaiCaiManure(int num)
    {
        if (num == 1)
        {
            baiCaiManure.SetActive(true);
        }
        else
        {
            baiCaiManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for huLuoBo.
    /// </summary>
    public void ISHuLuoBoManure(int num)
    {
        if (num == 1)
        {
            huLuoBoManure.SetActive(true);
        }
        else
        {
            huLuoBoManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for fish.
    /// </summary>
    public void ISFishManure(int num)
    {
        if (num == 1)
        {
            fishManure.SetActive(true);
        }
        else
        {
            fishManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for chicken.
    /// </summary>
    public void ISChickenManure(int num)
    {
        if (num == 1)
        {
            chickenManure.SetActive(true);
        }
        else
        {
            chickenManure.SetActive(false);
        }
    }

    /// <summary>
    /// Same rule for sheep.
    /// </summary>
    public void ISSheepManure(int num)
    {
        if (num == 1)
        {
            sheepManure.SetActive(true);
        }
        else
        {
            sheepManure.SetActive(false);
        }
    }

    /// <summary>
    /// Collection methods hide both the mature and production objects and show the bubble again,
    /// the look PlayerPrefsKey gives state 2 with mature also cleared. Only local objects change;
    /// no TestWeb call is made here.
    /// </summary>
    public void QieZiBtn()
    {
        qieZiMature.SetActive(false);
        qieZibubbles.SetActive(true);
        qieZiProduction.SetActive(false);
    }

    public void XiHongShiBtn()
    {
        xiHongShiMature.SetActive(false);
        xiHongShibubbles.SetActive(true);
        xiHongShiProduction.SetActive(false);
    }

    public void HuLuoBoBtn()
    {
        huLuoBoMature.SetActive(false);
        huLuoBobubbles.SetActive(true);
        huLuoBoProduction.SetActive(false);
    }

    public void NanGuaBtn()
    {
        nanGuaMature.SetActive(false);
        nanGuabubbles.SetActive(true);
        nanGuaProduction.SetActive(false);
    }

    public void BaiCaiBtn()
    {
        baiCaiMature.SetActive(false);
        baiCaibubbles.SetActive(true);
        baiCaiProduction.SetActive(false);
    }

    public void YvMiBtn()
    {
        yvMiMature.SetActive(false);
        yvMibubbles.SetActive(true);
        yvMiProduction.SetActive(false);
    }

    public void SheepBtn()
    {
        sheepMature.SetActive(false);
        sheepbubbles.SetActive(true);
        sheepProduction.SetActive(false);
    }

    public void ChickenBtn()
    {
        chickenMature.SetActive(false);
        chickenbubbles.SetActive(true);
        chickenProduction.SetActive(false);
    }

    public void FishBtn()
    {
        fishMature.SetActive(false);
        fishbubbles.SetActive(true);
        fishProduction.SetActive(false);
    }

    /// <summary>
    /// Applies each item's state from TestWeb's static field values. State 3 shows production and
    /// hides the bubble. State 4 does the same and also shows the mature object. State 2 hides
    /// production and shows the bubble. For every item except baiCai, states 3 and 4 also hide that
    /// item's lockImage and bubbles entries. State 2 leaves those entries and the mature object
    /// untouched. Any other value leaves the item as the scene set it.
    /// </summary>
    public void PlayerPrefsKey()
    {
        // The three checks per item are separate ifs on one value, so at most one branch runs per
        // item, and their order does not matter.
        if (TestWeb.BCField == 3)
        {
            baiCaiProduction.SetActive(true);
            baiCaibubbles.SetActive(false);
        }

        if (TestWeb.BCField == 4)
        {
            baiCaiProduction.SetActive(true);
            baiCaiMature.SetActive(true);
            baiCaibubbles.SetActive(false);
        }

        // State 2 does not hide baiCaiMature, so a mature object already active stays shown.
        if (TestWeb.BCField == 2)
        {
            baiCaiProduction.SetActive(false);
            baiCaibubbles.SetActive(true);
        }

        // From here on each item also hides its lockImage and bubbles entries; nanGua uses index
        // 3.
        if (TestWeb.NGField == 3)
        {
            nanGuaProduction.SetActive(true);
            nanGuabubbles.SetActive(false);
            lockImage[3].SetActive(false);
            bubbles[3].SetActive(false);
        }

        if (TestWeb.NGField == 4)
        {
            nanGuaProduction.SetActive(true);
            nanGuaMature.SetActive(true);
            nanGuabubbles.SetActive(false);
            lockImage[3].SetActive(false);
            bubbles[3].SetActive(false);
        }

        if (TestWeb.NGField == 2)
        {
            nanGuaProduction.SetActive(false);
            nanGuabubbles.SetActive(true);
        }

        // xiHongShi uses index 1.
        if (TestWeb.XHSField == 3)
        {
            xiHongShiProduction.SetActive(true);
            xiHongShibubbles.SetActive(false);
            lockImage[1].SetActive(false);
            bubbles[1].SetActive(false);
        }

        if (TestWeb.XHSField == 4)
        {
            xiHongShiProduction.SetActive(true);
            xiHongShiMature.SetActive(true);
            xiHongShibubbles.SetActive(false);
            lockImage[1].SetActive(false);
            bubbles[1].SetActive(false);
        }

        if (TestWeb.XHSField == 2)
        {
            xiHongShiProduction.SetActive(false);
            xiHongShibubbles.SetActive(true);
        }

        // qieZi uses index 2.
        if (TestWeb.QZField == 3)
        {
            qieZiProduction.SetActive(true);
            qieZibubbles.SetActive(false);
            lockImage[2].SetActive(false);
            bubbles[2].SetActive(false);
        }

        if (TestWeb.QZField == 4)
        {
            qieZiProduction.SetActive(true);
            qieZiMature.SetActive(true);
            qieZibubbles.SetActive(false);
            lockImage[2].SetActive(false);
            bubbles[2].SetActive(false);
        }

        if (TestWeb.QZField == 2)
        {
            qieZiProduction.SetActive(false);
            qieZibubbles.SetActive(true);
        }

        // yvMi uses index 4.
        if (TestWeb.YMField == 3)
        {
            yvMiProduction.SetActive(true);
            yvMibubbles.SetActive(false);
            lockImage[4].SetActive(false);
            bubbles[4].SetActive(false);
        }

        if (TestWeb.YMField == 4)
        {
            yvMiProduction.SetActive(true);
            yvMiMature.SetActive(true);
            yvMibubbles.SetActive(false);
            lockImage[4].SetActive(false);
            bubbles[4].SetActive(false);
        }

        if (TestWeb.YMField == 2)
        {
            yvMiProduction.SetActive(false);
            yvMibubbles.SetActive(true);
        }

        // huLuoBo uses index 0.
        if (TestWeb.HLBField == 3)
        {
            huLuoBoProduction.SetActive(true);
            huLuoBobubbles.SetActive(false);
            lockImage[0].SetActive(false);
            bubbles[0].SetActive(false);
        }

        if (TestWeb.HLBField == 4)
        {
            huLuoBoProduction.SetActive(true);
            huLuoBoMature.SetActive(true);
            huLuoBobubbles.SetActive(false);
            lockImage[0].SetActive(false);
            bubbles[0].SetActive(false);
        }

        if (TestWeb.HLBField == 2)
        {
            huLuoBoProduction.SetActive(false);
            huLuoBobubbles.SetActive(true);
        }

        // YVField drives the fish objects and index 7.
        if (TestWeb.YVField == 3)
        {
            fishProduction.SetActive(true);
            fishbubbles.SetActive(false);
            lockImage[7].SetActive(false);
            bubbles[7].SetActive(false);
        }

        if (TestWeb.YVField == 4)
        {
            fishProduction.SetActive(true);
            fishMature.SetActive(true);
            fishbubbles.SetActive(false);
            lockImage[7].SetActive(false);
            bubbles[7].SetActive(false);
        }

        if (TestWeb.YVField == 2)
        {
            fishProduction.SetActive(false);
            fishbubbles.SetActive(true);
        }

        // JIField drives the chicken objects and index 5.
        if (TestWeb.JIField == 3)
        {
            chickenProduction.SetActive(true);
            chickenbubbles.SetActive(false);
            lockImage[5].SetActive(false);
            bubbles[5].SetActive(false);
        }

        if (TestWeb.JIField == 4)
        {
            chickenProduction.SetActive(true);
            chickenMature.SetActive(true);
            chickenbubbles.SetActive(false);
            lockImage[5].SetActive(false);
            bubbles[5].SetActive(false);
        }

        if (TestWeb.JIField == 2)
        {
            chickenProduction.SetActive(false);
            chickenbubbles.SetActive(true);
        }

        // YANGField drives the sheep objects and index 6.
        if (TestWeb.YANGField == 3)
        {
            sheepProduction.SetActive(true);
            sheepbubbles.SetActive(false);
            lockImage[6].SetActive(false);
            bubbles[6].SetActive(false);
        }

        if (TestWeb.YANGField == 4)
        {
            sheepProduction.SetActive(true);
            sheepMature.SetActive(true);
            sheepbubbles.SetActive(false);
            lockImage[6].SetActive(false);
            bubbles[6].SetActive(false);
        }

        if (TestWeb.YANGField == 2)
        {
            sheepProduction.SetActive(false);
            sheepbubbles.SetActive(true);
        }
    }
}
