/*
 * Defines the message types and subtypes and a static bus that keeps one multicast delegate per
 * type.
 */
using System;
using System.Collections.Generic;

public enum MsgType
{
    ADS_STATE_CHANGE,
    ADS_WATCH_CHANGE,
    AD_CLICK,
    GAME_PLAY_STATE,
    BACK_HOME,
    CLOSE_UI,
    OPEN_UI,
    LOADING_PROCESS,
    CHANGE_AVATAR,
    INIT_LANG_COMPLETED,
    CHANGE_LANGUAGE,
    GET_INFO,
}

public enum MsgSubType
{
    AD_Native,
    GAME_RESUME,
    GAME_PAUSE,
    AvatarGirl,
    AvatarBoy,
}

/// <summary>
/// Global message bus: listeners of a type get the payload of every Send of that type.
/// </summary>
public static class Message
{
    private static Dictionary<MsgType, Action<object>> listeners = new Dictionary<MsgType, Action<object>>();

    public static void AddListener(MsgType type, Action<object> listener)
    {
        Action<object> current;
        listeners.TryGetValue(type, out current);
        // For a new type TryGetValue leaves current null, and null plus a delegate is that
        // delegate; adding the same listener twice makes it run twice per Send.
        listeners[type] = current + listener;
    }

    public static void RemoveListener(MsgType type, Action<object> listener)
    {
        Action<object> current;
        if (listeners.TryGetValue(type, out current))
        {
            // Removing the last listener leaves a null entry, which Send skips.
            listeners[type] = current - listener;
        }
    }

    public static void Send(MsgType type, object param = null)
    {
        Action<object> current;
        if (listeners.TryGetValue(type, out current) && current != null)
        {
            // Listeners run synchronously in the order they were added; an exception in one stops
            // the rest and reaches the sender.
            current(param);
        }
    }
}
