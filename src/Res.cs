using System;
using UnityEngine;

/// <summary>
/// Loads assets from Resources; the callback runs at once.
/// </summary>
public class Res
{
    public enum LoadType
    {
        TXT_BYTES,
    }

    public static readonly Res Instance = new Res();

    public void LoadAsync<T>(string path, LoadType loadType, Action<T> onLoaded, string bundle) where T : UnityEngine.Object
    {
        onLoaded(Resources.Load<T>(path));
    }
}
