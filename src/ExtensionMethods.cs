using System.Collections.Generic;
using UnityEngine;

public static class ExtensionMethods
{
    public static T GetOrAddComponent<T>(this GameObject go) where T : Component
    {
        // Unity's null test also treats a destroyed component as missing, so a new one is added.
        T component = go.GetComponent<T>();
        if (component == null)
        {
            component = go.AddComponent<T>();
        }
        return component;
    }

    public static T GetOrAddComponent<T>(this Component component) where T : Component
    {
        return component.gameObject.GetOrAddComponent<T>();
    }

    public static int getIntX(this Vector2 v)
    {
        // Truncates toward zero: -1.7 gives -1.
        return (int)v.x;
    }

    public static int getIntY(this Vector2 v)
    {
        return (int)v.y;
    }

    /// <summary>
    /// Returns default(TValue) when the key is missing.
    /// </summary>
    public static TValue TryGet<TKey, TValue>(this Dictionary<TKey, TValue> dic, TKey key)
    {
        TValue value;
        // A stored default and a missing key return the same value.
        dic.TryGetValue(key, out value);
        return value;
    }
}
