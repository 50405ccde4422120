/*
 * Manages eight purchasable plots, each holding a slot at the same index in three arrays: a price
 * bubble, a lock bubble and the bubble shown once the plot is unlocked. A purchase method checks
 * the static TestWeb.money against a fixed price. If the check passes, it swaps the bubbles, posts
 * 2 to that plot's server field, passes the negative price to MoneyUpdate and logs an analytics
 * event; otherwise it asks Jump for the insufficient-money tip. LockZhuangTai replays the same
 * bubble swap from field values held in TestWeb, so it belongs after those values are loaded.
 * TestWeb and Jump must sit on this same GameObject because they are fetched with GetComponent.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
    /// <summary>
    /// Indexes 0 to 7 follow the order HuLuoBo, XiHongShi, QieZi, NanGua, YvMi, Chicken, Sheep,
    /// Fish, and each array needs at least eight entries.
    /// </summary>
    public GameObject[] moneyBubbless;
    public GameObject[] lockBubbless;
    public GameObject[] bubbless;
    void Awake()
    {
    }

    /// <summary>
    /// Each helper only unlocks: a field other than 2 leaves that plot's bubbles as they are, so
    /// this method never re-locks a plot.
    /// </summary>
    public void LockZhuangTai()
    {
        HLBUnlock();
        XHSUnlock();
        QZUnlock();
        NGUnlock();
        YMUnlock();
        JIUnlock();
        YANGUnlock();
        YVUnlock();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
    public void HuLuoBoLock()
    {
        if(TestWeb.money >= 5)
        {
            moneyBubbless[0].SetActive(false);
            lockBubbless[0].SetActive(false);
            bubbless[0].SetActive(true);
            // The first argument is the plot's server field id, and 2 is the unlocked value that
            // the restore helpers test for.
            GetComponent<TestWeb>().UpDatePostField(2, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-5);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("胡萝卜土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }


    }
    public void XiHongShiLock()
    {
        if (TestWeb.money >= 10)
        {
            moneyBubbless[1].SetActive(false);
            lockBubbless[1].SetActive(false);
            bubbless[1].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(3, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-10);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("西红柿土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }
    }
    public void QieZiLock()
    {
        if (TestWeb.money >= 10)
        {
            moneyBubbless[2].SetActive(false);
            lockBubbless[2].SetActive(false);
            bubbless[2].SetActive(true);
            // Field ids do not follow array order: index 2 posts field 5 while index 3 in
            // NanGuaLock posts field 4. A new plot's id therefore cannot be derived from its
            // index.
            GetComponent<TestWeb>().UpDatePostField(5, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-10);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("茄子土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }
    }
    public void NanGuaLock()
    {
        if (TestWeb.money >= 20)
        {
            moneyBubbless[3].SetActive(false);
            lockBubbless[3].SetActive(false);
            bubbless[3].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(4, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-20);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("南瓜土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }
    }
    public void YvMiLock()
    {
        if (TestWeb.money >= 20)
        {
            moneyBubbless[4].SetActive(false);
            lockBubbless[4].SetActive(false);
            bubbless[4].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(6, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-20);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("玉米土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }

    }
    public void dddd()
    {
        // Adds 500 through MoneyUpdate with no check and no sound.
        GetComponent<TestWeb>().MoneyUpdate(500);
    }
    public void ChickenLock()
    {
        if (TestWeb.money >= 50)
        {
            moneyBubbless[5].SetActive(false);
            lockBubbless[5].SetActive(false);
            bubbless[5].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(7, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-50);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("鸡土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }

    }
    public void SheepLock()
    {
        // Prices rise with index across the eight plots: 5, 10, 10, 20, 20, 50, 100, 150.
        if (TestWeb.money >= 100)
        {
            moneyBubbless[6].SetActive(false);
            lockBubbless[6].SetActive(false);
            bubbless[6].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(8, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-100);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("羊土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }

    }
    public void FishLock()
    {
        if (TestWeb.money >= 150)
        {
            moneyBubbless[7].SetActive(false);
            lockBubbless[7].SetActive(false);
            bubbless[7].SetActive(true);
            GetComponent<TestWeb>().UpDatePostField(9, 2);              //上交服务器状态信息
            GetComponent<TestWeb>().MoneyUpdate(-150);
            AudioManager1.m_Intance.EffAudio(AudioManager1.m_Intance.m_downClip);
            TalkingDataPlugin.TrackEvent("鱼土地解锁");
        }
        else
        {
            GetComponent<Jump>().MoneyInsufficientStart();
        }


    }


    private void HLBUnlock()
    {
        // The restore mirrors the purchase swap without charging, posting or playing sound, so it
        // can run repeatedly.
        if(TestWeb.HLBField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[0].SetActive(true);
            moneyBubbless[0].SetActive(false);
            lockBubbless[0].SetActive(false);
        }

    }
    private void XHSUnlock()
    {
        if (TestWeb.XHSField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[1].SetActive(true);
            moneyBubbless[1].SetActive(false);
            lockBubbless[1].SetActive(false);
        }

    }
    private void QZUnlock()
    {
        if (TestWeb.QZField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[2].SetActive(true);
            moneyBubbless[2].SetActive(false);
            lockBubbless[2].SetActive(false);
        }

    }
    private void NGUnlock()
    {
        if (TestWeb.NGField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[3].SetActive(true);
            moneyBubbless[3].SetActive(false);
            lockBubbless[3].SetActive(false);
        }

    }
    private void YMUnlock()
    {
        if (TestWeb.YMField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[4].SetActive(true);
            moneyBubbless[4].SetActive(false);
            lockBubbless[4].SetActive(false);
        }

    }
    private void JIUnlock()
    {
        if (TestWeb.JIField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[5].SetActive(true);
            moneyBubbless[5].SetActive(false);
            lockBubbless[5].SetActive(false);
        }

    }
    private void YANGUnlock()
    {
        if (TestWeb.YANGField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[6].SetActive(true);
            moneyBubbless[6].SetActive(false);
            lockBubbless[6].SetActive(false);
        }

    }
    private void YVUnlock()
    {
        if (TestWeb.YVField == 2)              //如果服务器上这个字段的值为2就解锁这个土地
        {
            bubbless[7].SetActive(true);
            moneyBubbless[7].SetActive(false);
            lockBubbless[7].SetActive(false);
        }

    }

    public void test()
    {
        // Posts the value 1 to fields 1 through 9, nine calls in total, which covers every field
        // id the purchases use. Since 1 is not the value the restore helpers test for,
        // LockZhuangTai does not reopen plots from that value.
        for(int i = 1; i <= 9; i++)
        {
            GetComponent<TestWeb>().UpDatePostField(i, 1);              //上交服务器状态信息

        }
    }

}
