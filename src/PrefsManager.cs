/*
 * Reads and writes typed values in PlayerPrefs; the instance methods are thin wrappers over the
 * static GetValue and SetValue pair, and any missing key returns the given default.
 */
using System;
using UnityEngine;

/// <summary>
/// Typed access to PlayerPrefs: bool and int are stored as ints, other types as strings.
/// </summary>
public class PrefsManager
{
    public static PrefsManager inst = new PrefsManager();

    public bool GetBool(string key, bool def)
    {
        return GetValue(key, def);
    }

    public void SetBool(string key, bool value)
    {
        SetValue(key, value);
    }

    public int GetInt(string key, int def)
    {
        return GetValue(key, def);
    }

    public uint GetUint(string key, uint def)
    {
        return GetValue(key, def);
    }

    public void SetUint(string key, uint value)
    {
        SetValue(key, value);
    }

    public static T GetValue<T>(string key, T def = default(T))
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return def;
        }
        object value;
        if (typeof(T) == typeof(bool))
        {
            // Any nonzero stored int reads back as true.
            value = PlayerPrefs.GetInt(key) != 0;
        }
        else if (typeof(T) == typeof(int))
        {
            value = PlayerPrefs.GetInt(key);
        }
        else
        {
            // Other types, uint among them, come from the stored ToString text through
            // Convert.ChangeType, which throws if the text cannot convert to T.
            value = Convert.ChangeType(PlayerPrefs.GetString(key), typeof(T));
        }
        return (T)value;
    }

    public static void SetValue<T>(string key, T value)
    {
        if (value is bool)
        {
            PlayerPrefs.SetInt(key, (bool)(object)value ? 1 : 0);
        }
        else if (value is int)
        {
            PlayerPrefs.SetInt(key, (int)(object)value);
        }
        else
        {
            // ToString here needs a non-null value, so a null reference value throws.
            PlayerPrefs.SetString(key, value.ToString());
        }
    }
}
