/*
 * Downloads two comma-separated tables from serverUrl, turns their rows into HarvestTime and
 * Cropprices objects, and stores one per-item time value in PlayerPrefs. NZWTime starts the
 * DownLoadText coroutine. That coroutine fetches the time table, parses it into the static
 * levelInfos list, runs GEngTime, and only then fetches and parses the price table. GEngTime calls
 * one method per item. Each of those methods picks a levelInfos row by comparing a count read from
 * TestWeb against the row's Quantity, then writes that row's column, multiplied by 60, under a key
 * named after the item.
 */
using DG.Tweening;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Test : MonoBehaviour
{
    /// <summary>
    /// Paths are appended directly to this value, so it must end with a slash. Because the field is
    /// public, a value set in the Inspector replaces this default.
    /// </summary>
    public string serverUrl = "http://203.0.113.10:8989/";//表格服务器地址
    /// <summary>
    /// Filled only by LoadCSvDataQ; rows are appended and never removed here.
    /// </summary>
    private List<Cropprices> croppricesList = new List<Cropprices>();

    /// <summary>
    /// Static, so every Test instance shares one list. LoadCSvData appends to it and nothing here
    /// clears it, so a second download adds its rows after the earlier ones.
    /// </summary>
    public static List<HarvestTime> levelInfos = new List<HarvestTime>();

    public void NZWTime()
    {
        // StartCoroutine needs this component's GameObject to be active; the coroutine then runs
        // across frames until both requests finish.
        StartCoroutine(DownLoadText());
    }

    public void GEngTime()
    {
        // Each call reads its own TestWeb count and writes its own key, so the order of these
        // calls does not change what is stored.
        BCTime();
        NGTime();
        YangTime();
        YMTime();
        QZTime();
        XHSTime();
        HLBTime();
        YuTime();
        JiTime();
    }

    /// <summary>
    /// Walks levelInfos in list order and stops at the first row whose Quantity is at least
    /// TestWeb.BCnum1, storing that row's BCTime times 60. Example: with Quantities 10, 20, 30, a
    /// count of 15 fails row 0 and matches row 1. A count of 40 fails the first test at row 0 but
    /// exceeds the last row's 30, so the last row is used at once. An empty list writes nothing,
    /// and the stored value stays as it was.
    /// </summary>
    public void BCTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.BCnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("BCTime", levelInfos[i].BCTime * 60);
                break;
            }

            if (TestWeb.BCnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("BCTime", levelInfos[levelInfos.Count - 1].BCTime * 60);
                break;
            }
        }

        for (int j = 0; j < croppricesList.Count; j++)
        {
            if (TestWeb.BCnum1 <= croppricesList[j].Quantity || TestWeb.BCnum1 > croppricesList[croppricesList.Count - 1].Quantity)
            {
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using HLBnum1 and the HLBTime column.
    /// </summary>
    public void HLBTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.HLBnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("HLBTime", levelInfos[i].HLBTime * 60);
                break;
            }

            if (TestWeb.HLBnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("HLBTime", levelInfos[levelInfos.Count - 1].HLBTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using QZnum1 and the QZTime column.
    /// </summary>
    public void QZTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.QZnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("QZTime", levelInfos[i].QZTime * 60);
                break;
            }

            if (TestWeb.QZnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("QZTime", levelInfos[levelInfos.Count - 1].QZTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using NGnum1 and the NGTime column.
    /// </summary>
    public void NGTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.NGnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("NGTime", levelInfos[i].NGTime * 60);
                break;
            }

            if (TestWeb.NGnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("NGTime", levelInfos[levelInfos.Count - 1].NGTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using XHSnum1 and the XHSTime column.
    /// </summary>
    public void XHSTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.XHSnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("XHSTime", levelInfos[i].XHSTime * 60);
                break;
            }

            if (TestWeb.XHSnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("XHSTime", levelInfos[levelInfos.Count - 1].XHSTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using YMnum1 and the YMTime column.
    /// </summary>
    public void YMTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.YMnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("YMTime", levelInfos[i].YMTime * 60);
                break;
            }

            if (TestWeb.YMnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("YMTime", levelInfos[levelInfos.Count - 1].YMTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using Yangnum1 and the YangTime column.
    /// </summary>
    public void YangTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.Yangnum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("YangTime", levelInfos[i].YangTime * 60);
                break;
            }

            if (TestWeb.Yangnum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("YangTime", levelInfos[levelInfos.Count - 1].YangTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using Yunum1 and the YuTime column.
    /// </summary>
    public void YuTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.Yunum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("YuTime", levelInfos[i].YuTime * 60);
                break;
            }

            if (TestWeb.Yunum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("YuTime", levelInfos[levelInfos.Count - 1].YuTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Same selection as BCTime, using Jinum1 and the JiTime column.
    /// </summary>
    public void JiTime()
    {
        for (int i = 0; i < levelInfos.Count; i++)
        {
            if (TestWeb.Jinum1 <= levelInfos[i].Quantity)
            {
                PlayerPrefs.SetInt("JiTime", levelInfos[i].JiTime * 60);
                break;
            }

            if (TestWeb.Jinum1 > levelInfos[levelInfos.Count - 1].Quantity)
            {
                PlayerPrefs.SetInt("JiTime", levelInfos[levelInfos.Count - 1].JiTime * 60);
                break;
            }
        }
    }

    /// <summary>
    /// Fetches the time table first and then the price table, one after the other. A failed
    /// request is not parsed, so its table stays as it was.
    /// </summary>
    public IEnumerator DownLoadText()
    {
        string url = serverUrl + "csv/成熟时间.csv";
        UnityWebRequest request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        // On an HTTP or network error nothing is parsed, and levelInfos keeps whatever it already
        // held.
        if (!request.isHttpError && !request.isNetworkError)
            LoadCSvData(request.downloadHandler.text);
        // Releases the first request before the variable is reused for the second.
        request.Dispose();
        // Runs whether or not the first request succeeded.
        GEngTime();
        url = serverUrl + "csv/作物售价.csv";
        request = UnityWebRequest.Get(url);
        yield return request.SendWebRequest();
        if (!request.isHttpError && !request.isNetworkError)
            LoadCSvDataQ(request.downloadHandler.text);
        request.Dispose();
    }

    public void LoadCSvData(string file)
    {
        // Only "\r\n" separates lines. A file with bare "\n" endings stays a single element at
        // index 0, which is skipped as the header, so no rows are added.
        string[] array = file.Split(new string[1] { "\r\n" }, StringSplitOptions.None);
        // Starts at 1 to skip the header line. Empty lines, such as the one left after a trailing
        // line break, are skipped.
        for (int i = 1; i < array.Length; i++)
        {
            if (array[i].Length != 0)
            {
                HarvestTime harvestTime = new HarvestTime();
                // Columns are read by position: 0 is Quantity, then BC, HLB, XHS, QZ, NG, YM, Ji,
                // Yang, Yu. A line with fewer than ten fields, or with a non-integer field, throws
                // and ends the DownLoadText coroutine. Rows added before that line stay in the
                // list.
                harvestTime.Quantity = int.Parse(array[i].Split(',')[0]);
                harvestTime.BCTime = int.Parse(array[i].Split(',')[1]);
                harvestTime.HLBTime = int.Parse(array[i].Split(',')[2]);
                harvestTime.XHSTime = int.Parse(array[i].Split(',')[3]);
                harvestTime.QZTime = int.Parse(array[i].Split(',')[4]);
                harvestTime.NGTime = int.Parse(array[i].Split(',')[5]);
                harvestTime.YMTime = int.Parse(array[i].Split(',')[6]);
                harvestTime.JiTime = int.Parse(array[i].Split(',')[7]);
                harvestTime.YangTime = int.Parse(array[i].Split(',')[8]);
                harvestTime.YuTime = int.Parse(array[i].Split(',')[9]);
                levelInfos.Add(harvestTime);
            }
        }
    }

    public void LoadCSvDataQ(string file)
    {
        // Follows the same line rules as LoadCSvData: header skipped, empty lines skipped, "\r\n"
        // only.
        string[] array = file.Split(new string[1] { "\r\n" }, StringSplitOptions.None);
        for (int i = 1; i < array.Length; i++)
        {
            if (array[i].Length != 0)
            {
                Cropprices cropprices = new Cropprices();
                // Only Quantity is parsed as an integer. The nine price columns are kept as raw
                // strings, so only column 0 must be numeric, but every line still needs at least
                // ten fields.
                cropprices.Quantity = int.Parse(array[i].Split(',')[0]);
                cropprices.BCsellingprice = array[i].Split(',')[1];
                cropprices.HLBsellingprice = array[i].Split(',')[2];
                cropprices.XHSsellingprice = array[i].Split(',')[3];
                cropprices.QZsellingprice = array[i].Split(',')[4];
                cropprices.NGsellingprice = array[i].Split(',')[5];
                cropprices.YMsellingprice = array[i].Split(',')[6];
                cropprices.Jisellingprice = array[i].Split(',')[7];
                cropprices.Yangsellingprice = array[i].Split(',')[8];
                cropprices.Yusellingprice = array[i].Split(',')[9];
                croppricesList.Add(cropprices);
            }
        }
    }
}
/// <summary>
/// One row of the price table: a Quantity plus one unparsed price string per item, in file column
/// order.
/// </summary>
public class Cropprices
{
    public int Quantity;

    public string BCsellingprice;

    public string HLBsellingprice;

    public string XHSsellingprice;

    public string QZsellingprice;

    public string NGsellingprice;

    public string YMsellingprice;

    public string Jisellingprice;

    public string Yangsellingprice;

    public string Yusellingprice;
}
/// <summary>
/// One row of the time table. The selection methods in Test multiply these raw values by 60 before
/// storing them.
/// </summary>
public class HarvestTime
{
    public int Quantity;

    public int BCTime;

    public int HLBTime;

    public int XHSTime;

    public int QZTime;

    public int NGTime;

    public int YMTime;

    public int JiTime;

    public int YangTime;

    public int YuTime;
}
