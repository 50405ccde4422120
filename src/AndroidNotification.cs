/*
 * Implements INotification on Android by logging each registration; unregister, clear and dispose
 * do nothing, and the clicked-notification type always reads as 0.
 */
using System;
using UnityEngine;

public class AndroidNotification : INotification, IDisposable
{
    public void Register(int id, string name, string title, string content, DateTime triggerTime, bool repeat)
    {
        
        GameUtil.Log("AndroidNotification:id:" +id+ ",name:" + name + ",title:" + title + ",content:" + content + ",time:" + triggerTime);
    }

    public void Unregister(int id)
    {
    }

    public void ClearAll()
    {
        // Clearing goes through Unregister with id 0, so any change to Unregister also changes
        // this.
        Unregister(0);
    }

    public void Dispose()
    {
    }

    protected virtual void Dispose(bool disposing)
    {
    }

    public int GetClickNoticationType()
    {
        return 0;
    }
    public void ClearClickNoticationType()
    {
    }

    ~AndroidNotification()
    {
        Dispose(false);
    }
}
