/*
 * Runs a fragment lottery and the collection view that shows its results. Each draw is numbered 1
 * to num in PlayerPrefs and stored under a rad key holding an index from 0 to 41. Start loads
 * these into randomShuZu, and Update shows the matching tujiansuiPian entries every frame and
 * refreshes the sell buttons. Test spends one stored draw, picks an unused index (through Test1
 * once the baicai, huluobo or xihongshi group is complete) and shows that group's popup. DayTask
 * calls NewDayReset and ResetChouJiangShengYuCiShu when the date changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class Debris : MonoBehaviour {
    /// <summary>
    /// Last index drawn by Test or Test1; overwritten on each reroll.
    /// </summary>
    private int random42;

    /// <summary>
    /// Loop flag shared by Test and Test1 for the reroll loop.
    /// </summary>
    private bool found;

    /// <summary>
    /// Indices drawn so far today, in draw order; used both to show the collection and to reject
    /// repeats.
    /// </summary>
    public List<int> randomShuZu=new List<int>();

    public GameObject baicai;
    public GameObject huluobo;
    public GameObject xihongshi;
    public GameObject qiezi;
    public GameObject nangua;
    public GameObject yvmi;
    public GameObject ji;
    public GameObject yang;
    public GameObject yu;

    /// <summary>
    /// Popup fragment objects indexed by draw index 0 to 41. The groups are 0-2 baicai, 3-5
    /// huluobo, 6-9 xihongshi, 10-12 qiezi, 13-16 nangua, 17-20 yvmi, 21-27 ji, 28-34 yang and
    /// 35-41 yu.
    /// </summary>
    public GameObject[] suiPian;

    /// <summary>
    /// Number of draws today, mirrored in the num key; draw k is stored under rad plus k.
    /// </summary>
    public int num;

    /// <summary>
    /// Collection entries with the same 0 to 41 indexing as suiPian; an active entry means that
    /// fragment has been drawn.
    /// </summary>
    public GameObject[] tujiansuiPian;

    public GameObject baiCaiBtn;
    public GameObject huLuoBoBtn;
    public GameObject xiHongShiBtn;

    public GameObject selling;
    public GameObject duiHuanKa;
    public GameObject gameObjectW;

    /// <summary>
    /// Remaining draws as last read or written. Test checks the stored key, not this field.
    /// </summary>
    public int choujiangshengyucishu;
    public Text choujiangshengyucishuText;
    void Start()
    {
        num = PlayerPrefs.GetInt("num");
        // Rebuilds the drawn list from rad1 up to rad plus num; with num 3 it reads rad1, rad2 and
        // rad3.
        for (int i = 0; i < num;i++)
        {
            randomShuZu.Add(PlayerPrefs.GetInt("rad" + (i + 1)));

        }

    }

    void Update() {

        // Re-activates every drawn entry each frame. The group flag checks sit inside this loop,
        // so they run only while at least one fragment is drawn, and they hide that group's
        // entries again after they were shown.
        for (int i = 0;i < randomShuZu.Count;i++) 
        {

            tujiansuiPian[randomShuZu[i]].SetActive(true);
            if (PlayerPrefs.GetInt("bcsp") == 1)
            {
                BaiCaiSuiPianExit();
            }
            if (PlayerPrefs.GetInt("hlbsp") == 1)
            {
                HuLuoBoSuiPianExit();
            }
            if (PlayerPrefs.GetInt("xhssp") == 1)
            {
                XiHongShiSuiPianExit();
            }
        }
        SellingBtn();
    }
    /// <summary>
    /// The count, set flags, drawn list and shown collection are cleared; the rad keys stay stored,
    /// but draws count again from rad1, so old draws are ignored.
    /// </summary>
    public void NewDayReset()
    {
        PlayerPrefs.DeleteKey("num");
        PlayerPrefs.DeleteKey("bcsp");
        PlayerPrefs.DeleteKey("hlbsp");
        PlayerPrefs.DeleteKey("xhssp");
        num = 0;
        randomShuZu.Clear();
        for (int i = 0; i < tujiansuiPian.Length; i++)
        {
            tujiansuiPian[i].SetActive(false);
        }
    }
    public void Subscript()
    {
        // After NewDayReset deletes num, the field's 0 is stored first, so the day's first draw
        // becomes 1 and is saved under rad1.
        if (!PlayerPrefs.HasKey("num"))
        {
            PlayerPrefs.SetInt("num", num);
        }
        num = PlayerPrefs.GetInt("num");
        num++;
        PlayerPrefs.SetInt("num", num);
        Debug.Log(num);

    }
    int ChouJiangShengYuCiShu()
    {
        // A missing key means the count was never set, so it starts at 20.
        if (!PlayerPrefs.HasKey("choujiangshengyucishu"))
        {
            PlayerPrefs.SetInt("choujiangshengyucishu", 20);
            choujiangshengyucishu = PlayerPrefs.GetInt("choujiangshengyucishu");

            return choujiangshengyucishu;
        }
        choujiangshengyucishu = PlayerPrefs.GetInt("choujiangshengyucishu");
        return choujiangshengyucishu;
    }
    int ChouJiangShengYuCiShuJian()
    {
        // Reads the stored count rather than the field, so the persisted value is what drops; Test
        // calls this only after seeing a count above 0.
        choujiangshengyucishu = PlayerPrefs.GetInt("choujiangshengyucishu");
        choujiangshengyucishu--;
        PlayerPrefs.SetInt("choujiangshengyucishu", choujiangshengyucishu);
        return choujiangshengyucishu;
    }
    public void ResetChouJiangShengYuCiShu()
    {
        PlayerPrefs.SetInt("choujiangshengyucishu", 20);
    }
    public void Test() {
        AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);

        //抽奖剩余次数
        if (ChouJiangShengYuCiShu() <= 0)
        {
            GetComponent<Jump>().ChouJiangInsufficientStart();
        }
        else
        {
            // One draw is spent before the draw itself, including when the draw is passed on to
            // Test1.
            ChouJiangShengYuCiShuJian();
            // When every fragment of the baicai, huluobo or xihongshi group is in the collection,
            // the draw moves to Test1, which skips indices 0 to 9.
            if (tujiansuiPian[0].activeSelf && tujiansuiPian[1].activeSelf && tujiansuiPian[2].activeSelf)
            {
                Test1();
                return;  
            }
            if (tujiansuiPian[3].activeSelf && tujiansuiPian[4].activeSelf && tujiansuiPian[5].activeSelf)
            {
                Test1(); 
                return;
            }
            if (tujiansuiPian[6].activeSelf && tujiansuiPian[7].activeSelf && tujiansuiPian[8].activeSelf && tujiansuiPian[9].activeSelf)
            {
                 Test1();
                return;
            }

            // Random.Range with int arguments excludes the upper bound, so this yields 0 to 41,
            // one value per suiPian entry.
            random42 = Random.Range(0, 42);
            // Subscript must run first so that rad plus num names a new slot for this draw.
            Subscript();

            PlayerPrefs.SetInt("rad" + num, random42);

            // Rerolls until it finds an index not drawn before; the 20 draws a day never use up
            // the range, as a new day clears the drawn list.
            while (!found)
            {
                // Compares the stored rad value, not random42, so the check uses what was saved
                // for this draw.
                if (randomShuZu.Contains(PlayerPrefs.GetInt("rad" + num)) == false)
                {
                    randomShuZu.Add(PlayerPrefs.GetInt("rad" + num));
                    found = true;

                    break;
                }
                else
                {
                    random42 = Random.Range(0, 42);
                    PlayerPrefs.SetInt("rad" + num, random42);

                    found = false;
                }

            }
            // Cleared so the next call's loop runs; a leftover true would skip the loop and let a
            // repeated index through.
            found = false;
                // Picks the group by index range and shows its parent plus the fragment; a draw of
                // 15 falls in 13 to 16, so nangua and suiPian[15] appear.
                if (PlayerPrefs.GetInt("rad" + num) < 3)
                {
                    baicai.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);

                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 3 && PlayerPrefs.GetInt("rad" + num) < 6)
                {
                    huluobo.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 6 && PlayerPrefs.GetInt("rad" + num) < 10)
                {
                    xihongshi.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 10 && PlayerPrefs.GetInt("rad" + num) < 13)
                {
                    qiezi.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 13 && PlayerPrefs.GetInt("rad" + num) < 17)
                {
                    nangua.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 17 && PlayerPrefs.GetInt("rad" + num) < 21)
                {
                    yvmi.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 21 && PlayerPrefs.GetInt("rad" + num) < 28)
                {
                    ji.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 28 && PlayerPrefs.GetInt("rad" + num) < 35)
                {

                    yang.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
                }

                else if (PlayerPrefs.GetInt("rad" + num) >= 35 && PlayerPrefs.GetInt("rad" + num) < 42)
                {
                    yu.SetActive(true);
                    suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);

                }
        }
        
    }

    /// <summary>
    /// Same as the draw in Test but picks only from 10..41; the 20 draws a day never use up those 32.
    /// </summary>
    public void Test1()
    {

        // Starting at 10 leaves out the three groups Test checks, so the branches below for
        // indices under 10 are not reached from this call.
        random42 = Random.Range(10, 42);
        Subscript();

        PlayerPrefs.SetInt("rad" + num, random42);

        while (!found)
        {
            if (randomShuZu.Contains(PlayerPrefs.GetInt("rad" + num)) == false)
            {
                randomShuZu.Add(PlayerPrefs.GetInt("rad" + num));
                found = true;

                break;
            }
            else
            {
                random42 = Random.Range(10, 42);
                PlayerPrefs.SetInt("rad" + num, random42);

                found = false;
            }

        }
        found = false;
        if (PlayerPrefs.GetInt("rad" + num) < 3)
        {
            baicai.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);

        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 3 && PlayerPrefs.GetInt("rad" + num) < 6)
        {
            huluobo.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 6 && PlayerPrefs.GetInt("rad" + num) < 10)
        {
            xihongshi.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 10 && PlayerPrefs.GetInt("rad" + num) < 13)
        {
            qiezi.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 13 && PlayerPrefs.GetInt("rad" + num) < 17)
        {
            nangua.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 17 && PlayerPrefs.GetInt("rad" + num) < 21)
        {
            yvmi.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 21 && PlayerPrefs.GetInt("rad" + num) < 28)
        {
            ji.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 28 && PlayerPrefs.GetInt("rad" + num) < 35)
        {

            yang.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);
        }

        else if (PlayerPrefs.GetInt("rad" + num) >= 35 && PlayerPrefs.GetInt("rad" + num) < 42)
        {
            yu.SetActive(true);
            suiPian[PlayerPrefs.GetInt("rad" + num)].SetActive(true);

        }
    }

    //----------------白菜碎片消失结束
    public void BaiCaiExit()
    {

        // a1 turns false at the last index, so after the loop the baicai parent is hidden along
        // with fragments 0 to 2.
        bool a1 = true;

        for (int i = 0; i <= 2; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 2)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            baicai.SetActive(false);
            a1 = true;
        }

    }
    //----------------胡萝卜碎片消失结束
    public void HuLuoBoExit()
    {

        bool a1 = true;

        for (int i = 3; i <= 5; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 5)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            huluobo.SetActive(false);
            a1 = true;
        }

    }
    //----------------西红柿碎片消失结束
    public void XiHongShiExit()
    {

        bool a1 = true;

        for (int i = 6; i <= 9; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 9)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            xihongshi.SetActive(false);
            a1 = true;
        }

    }

    //----------------茄子碎片消失结束
    public void QieZiExit()
    {

        bool a1 = true;

        for (int i = 10; i <= 12; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 12)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            qiezi.SetActive(false);
            a1 = true;
        }

    }

    //----------------南瓜碎片消失结束
    public void NanGuaExit()
    {

        bool a1 = true;

        for (int i = 13; i <= 16; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 16)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            nangua.SetActive(false);
            a1 = true;
        }

    }
    //----------------玉米碎片消失结束
    public void YvMiExit()
    {

        bool a1 = true;

        for (int i = 17; i <= 20; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 20)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            yvmi.SetActive(false);
            a1 = true;
        }

    }
    //----------------鸡碎片消失结束
    public void ChickenExit()
    {

        // Covers the seven indices 21 to 27, matching the ji range used when drawing.
        bool a1 = true;

        for (int i = 21; i <= 27; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 27)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            ji.SetActive(false);
            a1 = true;
        }

    }
    //------------羊
    public void SpeepExit()
    {

        bool a1 = true;

        for (int i = 28; i <= 34; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 34)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            yang.SetActive(false);
            a1 = true;
        }

    }
    //---------------------------------鱼
    public void FishExit()
    {

        bool a1 = true;

        // 35 to 41 is the last group, ending at the highest index Random.Range can return here.
        for (int i = 35; i <= 41; i++)
        {
            suiPian[i].SetActive(false);
            if (i == 41)
            {
                a1 = false;
            }
        }

        if (a1 == false)
        {
            yu.SetActive(false);
            a1 = true;
        }

    }
    void SellingBtn()
    {
        // A sell option needs every fragment of the group in the collection and at least 10 of
        // that item in Warehouse. Otherwise the button is hidden and the static Selling flag is
        // cleared, checked again every frame.
        if (tujiansuiPian[0].activeSelf && tujiansuiPian[1].activeSelf && tujiansuiPian[2].activeSelf && Warehouse.baiCaiZiNumber >= 10)
        {

            baiCaiBtn.SetActive(true);

            Selling.baiCai = true;

        }
        else
        {
            baiCaiBtn.SetActive(false);
            Selling.baiCai = false;
        }
        //--------------------------HLB
        if (tujiansuiPian[3].activeSelf && tujiansuiPian[4].activeSelf && tujiansuiPian[5].activeSelf && Warehouse.huLuoBoNumber >= 10)
        {

            huLuoBoBtn.SetActive(true);
            Selling.huLuoBo = true;

        }
        else
        {
            huLuoBoBtn.SetActive(false);
            Selling.huLuoBo = false;
        }
        //-------------------xhs
        if (tujiansuiPian[6].activeSelf && tujiansuiPian[7].activeSelf && tujiansuiPian[8].activeSelf && tujiansuiPian[9].activeSelf && Warehouse.xiHongShiNumber >= 10)
        {

            xiHongShiBtn.SetActive(true);
            Selling.xiHongShi = true;
        }
        else
        {
            xiHongShiBtn.SetActive(false);
            Selling.xiHongShi = false;
        }

    }
    //跳转到出售界面
    public void SellingJump()
    {
        // Shows the selling panel and hides duiHuanKa and gameObjectW.
        selling.SetActive(true);
        duiHuanKa.SetActive(false);
        gameObjectW.SetActive(false);
    }


    //----------------图鉴碎片消失结束
    public void BaiCaiSuiPianExit()
    {


        // Hides the baicai collection entries. Update calls this every frame while bcsp is 1,
        // after re-showing the drawn entries; NewDayReset deletes that key.
        tujiansuiPian[0].SetActive(false);
        tujiansuiPian[1].SetActive(false);
        tujiansuiPian[2].SetActive(false);




    }
    //----------------胡萝卜碎片消失结束
    public void HuLuoBoSuiPianExit()
    {


        // Hides huluobo entries 3 to 5; called from Update while hlbsp is 1.
        tujiansuiPian[3].SetActive(false);
        tujiansuiPian[4].SetActive(false);
        tujiansuiPian[5].SetActive(false);




    }
    //----------------西红柿碎片消失结束
    public void XiHongShiSuiPianExit()
    {

        // Hides the four xihongshi entries, indices 6 to 9.
        tujiansuiPian[6].SetActive(false);
        tujiansuiPian[7].SetActive(false);
        tujiansuiPian[8].SetActive(false);
        tujiansuiPian[9].SetActive(false);



    }
}
