/*
 * Converts dictionaries to and from JSON text through LitJson's JsonMapper, using string keys in
 * the JSON. DicToJson turns each key into text with ToString before serializing. JsonToDic reads
 * JSON into a string-keyed dictionary, then parses the keys back to int, uint or string. Errors
 * are logged to the Unity console rather than thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// Размещаем утилиты для json'а здесь

/// <summary>
/// Dictionary 变换代理
/// </summary>
public static class JsonUtlis {
    //! <summary>
    //! Dictionary 2 json
    //! </summary>
    public static string DicToJson<T1, T2>(IDictionary<T1, T2> dic) {
        // Keys become their ToString text, so an int key 5 is written as "5". Two keys with the
        // same text make Add throw here, before the try block.
        var jsDic = new Dictionary<string, T2>();
        foreach (var pair in dic) {
            jsDic.Add(pair.Key.ToString(), pair.Value);
        }
        string jsonStr = string.Empty;
        try {
            jsonStr = LitJson.JsonMapper.ToJson(jsDic);
        }
        catch (Exception ex) {
            Debug.LogError("@JsonUtlis DicToJson error !@" + ex.Message);
            return string.Empty;
        }
        return jsonStr;
    }

    //! <summary>
    //! json 2 Dictionary
    //! </summary>
    public static Dictionary<T1, T2> JsonToDic<T1, T2>(string json) {
        var dic = new Dictionary<T1, T2>();
        try {
            Dictionary<string, T2> jsDic = LitJson.JsonMapper.ToObject<Dictionary<string, T2>>(json);
            foreach (KeyValuePair<string, T2> pair in jsDic) {
                // The key type is chosen at runtime, so "12" becomes 12 when T1 is int. Keys of
                // any other type are skipped with a warning and are absent from the result.
                if (typeof(T1) == typeof(int)) {
                    dic.Add((T1)(System.Object)int.Parse(pair.Key), pair.Value);
                }
                else if (typeof(T1) == typeof(uint)) {
                    dic.Add((T1)(System.Object)uint.Parse(pair.Key), pair.Value);
                }
                else if (typeof(T1) == typeof(string)) {
                    dic.Add((T1)(System.Object)pair.Key, pair.Value);
                }
                else {
                    Debug.LogWarning("@JsonUtlis JsonToDic un handle type = " + typeof(T1) + "!");
                }
            }
        }
        catch (Exception ex) {
            // A failed parse of the JSON or of a key ends the loop, so the entries added before
            // the failure are still returned.
            Debug.LogError("@JsonUtlis parse json error !@" + ex.Message);
            return dic;
        }
        return dic;
    }
}
