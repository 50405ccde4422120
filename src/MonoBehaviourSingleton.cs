/*
 * Keeps one shared instance of each MonoBehaviour subclass T. Static fields in a generic class
 * exist once per T, so each T has its own quit flag, instance and lock. Instance reuses a T found
 * in the scene, or else creates a GameObject named after T with T and DontDestroyOnLoad attached.
 * Awake keeps the first copy and destroys any later one. After OnApplicationQuit sets isQuit,
 * Instance returns null rather than creating objects during shutdown.
 */
using System;
using UnityEngine;

public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static bool isQuit = false;
    private static T instance = null;
    private static object s_lock_instance = new object();

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                if (isQuit)
                {
                    return null;
                }
                lock (s_lock_instance)
                {
                    instance = GameObject.FindObjectOfType<T>();
                    if (null == instance)
                    {
                        var go = new GameObject();
                        go.name = typeof(T).Name;
                        // AddComponent runs Awake on the new, active object at once, so Awake has
                        // already stored this same component before this assignment.
                        instance = go.AddComponent<T>();
                        go.GetOrAddComponent<DontDestroyOnLoad>();
                    }
                }
            }
            return instance;
        }
    }

    protected virtual void Awake()
    {
        if (isQuit)
        {
            return;
        }
        // The first Awake claims the slot (or keeps the one Instance found). A later copy destroys
        // its whole GameObject and skips onAwake.
        if (null == instance || instance == this)
        {
            gameObject.GetOrAddComponent<DontDestroyOnLoad>();
            instance = this as T;
        }
        else if (instance != this)
        {
            GameObject.Destroy(gameObject);
            return;
        }
        onAwake();
    }

    public virtual void OnApplicationQuit()
    {
        isQuit = true;
    }

    public virtual void Initialize()
    {
    }

    protected virtual void onAwake()
    {
    }

    protected void Log(string log, UnityEngine.Object context = null)
    {
        // The GameObject name goes in brackets, so name "Audio" with log "ready" gives
        // "[Audio]ready". The console entry links to context, or to this component when context is
        // null.
        Debug.Log(string.Format("[{0}]{1}", name, log), context == null ? this : context);
    }

    protected void LogError(string log, UnityEngine.Object context = null)
    {
        Debug.LogError(string.Format("[{0}]{1}", name, log), context == null ? this : context);
    }


    /// <summary>
    /// GetInstance and GetSingleton are both aliases of Instance.
    /// </summary>
    public static T GetInstance()
    {
        return Instance;
    }

    public static T GetSingleton()
    {
        return Instance;
    }
}
