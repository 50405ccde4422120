/*
 * Holds the warehouse counts as static fields and shows them in UI Text fields. Geng is the only
 * path in: it copies TestWeb's productType 1 counts, then writes each number to its text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Warehouse : MonoBehaviour
{   //作物 的数量 增加或减少
    /// <summary>
    /// Static, so any script can read the latest counts; Geng overwrites all of them from TestWeb.
    /// </summary>
    public static int qieZiNumber;
    public static int huLuoBoNumber;
    public static int nanGuaNumber;
    public static int xiHongShiNumber;
    public static int yvMiNumber;
    public static int baiCaiZiNumber;
    //动物
    public static int fishNumber;
    public static int chickenNumber;
    public static int sheepNumber;
    //作物 的数量 显示
    public Text qieZiNumberText;
    /// <summary>
    /// Geng writes to all nine texts, so each must be assigned before it runs.
    /// </summary>
    public Text huLuoBoNumberText;
    public Text nanGuaNumberText;
    public Text xiHongShiNumberText;
    public Text yvMiNumberText;
    public Text baiCaiZiNumberText;
    //动物  显示
    public Text fishNumberText;
    public Text chickenNumberText;
    public Text sheepNumberText;
   private int  A;
 
    void Start()
    {
    }
    void Update()
    {

        
    }
    /// <summary>
    /// Called by TestWeb.GetplayerProduct after its statics are filled; sheep, chicken and fish
    /// come from Yangnum, Jinum and Yunum, which are data indices 7, 6 and 8.
    /// </summary>
    public void Geng()
    {
        qieZiNumber = TestWeb.QZnum;
        huLuoBoNumber = TestWeb.HLBnum;
        nanGuaNumber = TestWeb.NGnum;
        xiHongShiNumber = TestWeb.XHSnum;
        yvMiNumber = TestWeb.YMnum;
        baiCaiZiNumber = TestWeb.BCnum;
        sheepNumber = TestWeb.Yangnum;
        chickenNumber = TestWeb.Jinum;
        fishNumber = TestWeb.Yunum;

        qieZiNumberText.text= qieZiNumber.ToString();
        huLuoBoNumberText.text= huLuoBoNumber.ToString();
        nanGuaNumberText.text= nanGuaNumber.ToString();
        xiHongShiNumberText.text= xiHongShiNumber.ToString();
        yvMiNumberText.text= yvMiNumber.ToString();
        baiCaiZiNumberText.text= baiCaiZiNumber.ToString();
        fishNumberText.text= fishNumber.ToString();
        chickenNumberText.text= chickenNumber.ToString();
        sheepNumberText.text= sheepNumber.ToString();

    }
}
