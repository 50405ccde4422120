/*
 * Loads a zlib-compressed plist of localized strings and answers text lookups for the current
 * language. Init picks the language, which is the saved lang preference or DefaultLang. It then
 * loads the asset asynchronously and hands it to LoadText, which inflates and parses it into texts
 * and marks the proxy ready. getText, getTexts and IsLangKey read the sub-table for currentLang.
 * If that is missing they fall back to a language key contained in currentLang, then to
 * DefaultLang. ChangeLanguage reloads nothing, so later lookups simply read the new code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using zlib;

public class LangProxy : MonoBehaviourSingleton<LangProxy>
{
    /// <summary>
    /// The top level maps an uppercase language code to a nested PList of key to string. It stays
    /// null until LoadText runs.
    /// </summary>
    private PList texts;

    public string DefaultLang = SystemLanguage.ChineseSimplified.ToString().ToUpper();
    public string currentLang = SystemLanguage.English.ToString().ToUpper();
    /// <summary>
    /// hasInit turns true after the load callback finishes, even when the asset was missing.
    /// isInited turns true only once LoadText has parsed the table, and it is the flag the lookups
    /// check.
    /// </summary>
    public bool hasInit = false;
    public bool isInited = false;

    //道具
    public const string VIT_FULL = "Full";

    public const string LB_TODAY_LUCKY_COUNT_OF_LESS = "LB_TODAY_LUCKY_COUNT_OF_LESS";


    public const string LANG_NETWORK_ERROR = "网络异常";

    public const string DIALOG_EXITAFFIRM_CONTEXT = "LB_DIALOG_EXITAFFIRM_CONTEXT";
    public const string DIALOG_EXITAFFIRM_TITLE = "LB_DIALOG_EXITAFFIRM_TITLE";
    public const string DIALOG_EXITAFFIRM_BTN_OK = "LB_DIALOG_EXITAFFIRM_BTN_OK";

    public const string DIALOG_EXITAFFIRM_BTN_CENTER = "LB_DIALOG_EXITAFFIRM_BTN_CENTER";

    public const string LB_GAME_OVER_TIP = "LB_GAME_OVER_TIP";


    //弹幕
    public const string LB_COMPLETED_NOTICE_TITLE = "LB_COMPLETED_NOTICE_TITLE";
    public const string LB_COMPLETED_NOTICE_CONTEXT = "LB_COMPLETED_NOTICE_CONTEXT";

    //速度提升
    public const string SPEEDLEVELUP3 = "SPEEDLEVELUP3";
    public const string SPEEDLEVELUP2 = "SPEEDLEVELUP2";
    public const string SPEEDLEVELUP = "SPEEDLEVELUP";

    //引导
    public const string LB_GUIDE_1 = "LB_GUIDE_1";
    public const string LB_GUIDE_2 = "LB_GUIDE_2";
    public const string LB_GUIDE_3 = "LB_GUIDE_3";
    public const string LB_GUIDE_4 = "LB_GUIDE_4";
    public const string LB_GUIDE_5 = "LB_GUIDE_5";
    public const string LB_GUIDE_6 = "LB_GUIDE_6";
    public const string LB_GUIDE_7 = "LB_GUIDE_7";
    public const string LB_GUIDE_8 = "LB_GUIDE_8";
    public const string LB_GUIDE_9 = "LB_GUIDE_9";
    public const string LB_GUIDE_10 = "LB_GUIDE_10";

    //游戏提示
    public const string LB_GAME_TIP = "LB_GAME_TIP";

    public static LangProxy Instance
    {
        get { return GetSingleton(); }
    }

    public List<string> getAllKey()
    {
        List<string> lst = new List<string>();
        foreach (var item in texts)
        {
            lst.Add(item.Key);
        }
        return lst;
    }

    public bool IsChinese => currentLang == SystemLanguage.Chinese.ToString().ToUpper() ||
                             currentLang == SystemLanguage.ChineseSimplified.ToString().ToUpper() ||
                             currentLang == SystemLanguage.ChineseTraditional.ToString().ToUpper();

    public void Init(Action onComplete)
    {
        currentLang = Application.systemLanguage.ToString().ToUpper();
        if (currentLang.Equals(SystemLanguage.Chinese.ToString().ToUpper()))
        {
            currentLang = SystemLanguage.ChineseSimplified.ToString().ToUpper();
        }

        currentLang = PrefsManager.GetValue("lang", currentLang);

        // The default language then overrides the system language; a saved choice stays.
        currentLang = PrefsManager.GetValue("lang", DefaultLang);
        Res.Instance.LoadAsync<TextAsset>("Data/Lang", Res.LoadType.TXT_BYTES, (asset) =>
        {
            if (asset != null)
            {
                LoadText(asset);
            }
            else
            {
                Debug.LogError("Lang Asset is null!");
            }

            // onComplete runs before hasInit is set and before INIT_LANG_COMPLETED is broadcast,
            // so code inside it still sees hasInit false.
            onComplete?.Invoke();
            hasInit = true;
            Message.Send(MsgType.INIT_LANG_COMPLETED);
        }, "data");
    }

    /// <summary>
    /// Saves the code under the same lang preference Init reads, so the choice survives restarts. A
    /// code absent from the table falls back as it does in getText.
    /// </summary>
    public void ChangeLanguage(string language)
    {
        currentLang = language;
        PrefsManager.SetValue("lang", currentLang);
        Message.Send(MsgType.CHANGE_LANGUAGE);
    }

    public void LoadText(TextAsset asset)
    {
        isInited = false;
        MemoryStream ms = new MemoryStream(asset.bytes);
        MemoryStream outStream = new MemoryStream();
        ZOutputStream outZStream = new ZOutputStream(outStream);
        GameUtil.CopyStream(ms, outZStream);
        // GetBuffer returns the whole backing array, which can be longer than the written data, so
        // the decoded string may carry trailing zero bytes.
        byte[] buffer = outStream.GetBuffer();

        var strText = Encoding.UTF8.GetString(buffer);
        var endStr = "plist>";
        // Cuts everything after the last plist> so that padding is dropped. Text with no plist>
        // makes LastIndexOf return -1, and Substring then throws.
        strText = strText.Substring(0, strText.LastIndexOf(endStr, StringComparison.Ordinal)) + endStr;
        Debug.Log("LoadText:\n" + strText);
        texts = new PList(strText);
        // When currentLang is not a table key, it becomes the first key it contains. With a
        // CHINESE table and currentLang CHINESESIMPLIFIED, currentLang turns into CHINESE; with no
        // match it stays as it is.
        if (!texts.ContainsKey(currentLang))
        {
            foreach (var item in texts)
            {
                if (currentLang.Contains(item.Key))
                {
                    currentLang = item.Key;
                    break;
                }
            }
        }

        ms.Close();
        outStream.Close();
        outZStream.Close();
        isInited = true;
    }



    /// <summary>
    /// Replaces each %name% placeholder with its value: "Lv %n%" with n=3 gives "Lv 3". Null or
    /// empty replaces leave the text unchanged.
    /// </summary>
    private string handleReplace(Dictionary<string, string> replaces, ref string result)
    {
        if (replaces != null && replaces.Count > 0)
        {
            foreach (var item in replaces)
            {
                result = result.Replace(string.Format("%{0}%", item.Key), item.Value);
            }
        }

        return result;
    }

    /// <summary>
    /// Collects every value whose key contains the trimmed key as a substring, so LB_LOADING_TIPS
    /// matches LB_LOADING_TIPS_1 and LB_LOADING_TIPS_2. Returns an empty list before loading.
    /// </summary>
    public List<string> getTexts(string key)
    {
        List<string> attList = new List<string>();
        if (!isInited) return attList;
        PList dic = null;
        if (texts.ContainsKey(currentLang))
        {
            dic = texts[currentLang] as PList;
        }
        else
        {
            foreach (var item in texts)
            {
                if (currentLang.Contains(item.Key))
                {
                    currentLang = item.Key;
                    dic = item.Value as PList;
                    break;
                }
            }
        }

        if (dic == null)
        {
            // As a last resort this uses the indexer, so a table lacking DefaultLang throws
            // KeyNotFoundException.
            dic = texts[DefaultLang] as PList;
        }

        foreach (var item in dic)
        {
            if (item.Key.Contains(key.Trim()))
            {
                attList.Add(item.Value as string);
            }
        }

        return attList;
    }

    /// <summary>
    /// Before loading, a null key gives an empty string and any other key comes back unchanged.
    /// After loading, a key missing from the language table also comes back as itself, and then
    /// placeholders are filled.
    /// </summary>
    public string getText(string key, Dictionary<string, string> replaces = null)
    {
        if (key == null || texts == null || !isInited)
        {
            if (key == null) return "";
            return key;
        }

        Record(key);
        PList dic = null;
        if (texts.ContainsKey(currentLang))
        {
            dic = texts[currentLang] as PList;
        }
        else
        {
            foreach (var item in texts)
            {
                if (currentLang.Contains(item.Key))
                {
                    currentLang = item.Key;
                    dic = item.Value as PList;
                    break;
                }
            }
        }

        if (dic == null)
        {
            dic = texts[DefaultLang] as PList;
        }

        string result = key;

        if (dic.ContainsKey(key))
        {
            result = dic[key] as string;
        }

        return handleReplace(replaces, ref result);
    }

    //replaceParams -> key,value...
    public string getText(string key, params string[] replaceParams)
    {
        // replaceParams alternates a placeholder name and a language key, and each key is
        // translated before it is put in. getText("LB_A", "n", "LB_B") fills %n% with the text of
        // LB_B. An odd count throws IndexOutOfRangeException, and a repeated name throws on Add.
        Dictionary<string, string> parms = new Dictionary<string, string>();
        for (int i = 0; i < replaceParams.Length; i += 2)
        {
            parms.Add(replaceParams[i], getText(replaceParams[i + 1], (Dictionary<string, string>)null));
        }

        return getText(key, parms);
    }

    public bool IsLangKey(string key)
    {
        // True only when translation changes the text. Before loading, or when a text equals its
        // own key, this gives false.
        return !getText(key).Equals(key);
    }

    public void OnApplicationQuit()
    {
    }

    List<string> useList = new List<string>();
    public string useKeyPath = "Library/langUseKey.txt";

    public void LoadRecord()
    {
    }

    public void Record(string key)
    {
    }
}
