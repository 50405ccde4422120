/*
 * Decides when to show a rate prompt and keeps its state in PrefsManager. A static constructor
 * builds the single instance, which loads the stored flags and timestamp and listens for
 * BACK_HOME. ShowRate prompts the first time an unlocked, unrated player is eligible, stamping the
 * time. After that it needs a new calendar week and IsWeekCompleteAvailable to agree. OnBackHome
 * sets the unlock flag again once a week has turned.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class RateModel
{
    /// <summary>
    /// Set only by the static constructor, which readonly permits.
    /// </summary>
    private static readonly RateModel _inst = null;
    public static RateModel inst
    {
        get
        {
            return _inst;
        }
    }

    private bool _isUnlockRate = false;

    private bool _isRated = false;

    private uint _lastRateTime = 0;

    private int _curWeekCompleteLevels = 0;

    static RateModel()
    {
        _inst = new RateModel();
    }
    private RateModel()
    {
        _isUnlockRate = PrefsManager.inst.GetBool("app_is_rate_unlock", true);
        _isRated = PrefsManager.inst.GetBool("app_is_rated", false);
        _lastRateTime = PrefsManager.inst.GetUint("app_last_rate_time", 0);
        _curWeekCompleteLevels = PrefsManager.inst.GetInt("app_complete_levels", 0);
        Message.AddListener(MsgType.BACK_HOME, OnBackHome);
    }

    public bool IsUnlockRate
    {
        get
        {
            return _isUnlockRate;
        }
        set
        {
            // Equal values return early, so prefs are written only on a real change.
            if (_isUnlockRate == value)
                return;

            _isUnlockRate = value;
            PrefsManager.inst.SetBool("app_is_rate_unlock", value);
        }
    }

    public bool IsRated
    {
        get
        {
            return _isRated;
        }
        set
        {
            if (_isRated == value)
                return;

            _isRated = value;
            PrefsManager.inst.SetBool("app_is_rated", value);
        }
    }

    private uint LastRateTime
    {
        get
        {
            return _lastRateTime;
        }
        set
        {
            if (_lastRateTime == value)
                return;

            _lastRateTime = value;
            PrefsManager.inst.SetUint("app_last_rate_time", value);
        }
    }

    public void HasRated()
    {
        if (!IsRated)
        {
            IsRated = true;
        }
    }

    /// <summary>
    /// Set when the store page is opened, and nothing in this class clears it.
    /// </summary>
    public bool isRating = false;
    public void GotoRate(string source)
    {
        isRating = true;
        // Builds the store listing address from Application.identifier and then logs a GotoRate
        // event tagged with the caller's source.
        Application.OpenURL(new Uri(string.Format("https://play.google.com/store/apps/details?id={0}", Application.identifier)).AbsoluteUri);

        Dictionary<string, object> para = AnalyticsTool.inst.GetTempDic();
        para.Add("source", source);
        AnalyticsTool.inst.EventBuild("GotoRate", para);
    }

    public bool ShowRate()
    {
        // When the config disables rating, nothing is stamped and no prompt shows.
        if (!RateConfig.inst.isEnable)
        {
            return false;
        }

        if (IsUnlockRate && !IsRated)
        {
            // LastRateTime 0 means no prompt has been shown yet. The first eligible call stamps
            // the current UTC time and returns true.
            if (LastRateTime != 0)
            {
                if (IsDifferentWeek() && IsWeekCompleteAvailable())
                {
                    // Stamping the time again makes later calls in this same week return false.
                    LastRateTime = (uint)GameUtil.Time.GetTimeStampByUtcNow();
                    return true;
                }
            }
            else
            {
                LastRateTime = (uint)GameUtil.Time.GetTimeStampByUtcNow();
                return true;
            }
        }
        return false;
    }

    private bool IsWeekCompleteAvailable()
    {
        return false;
    }

    private bool IsDifferentWeek()
    {
        if (LastRateTime != 0)
        {
            // The stored UTC timestamp is moved to local time to match DateTime.Now and
            // DateTime.Today.
            DateTime dtFrom = GameUtil.Time.GetDateTimeByTimeStamp(LastRateTime).ToLocalTime();
            TimeSpan ts = DateTime.Now - dtFrom;
            // Sunday is 0 in DayOfWeek. Mapping it to 7 gives days into a Monday-based week. For
            // example, on Wednesday (3), a prompt before this Monday 00:00 fell in an earlier week.
            int dayOfWeek = Convert.ToInt32(DateTime.Now.DayOfWeek);
            if (dayOfWeek == 0)
            {
                dayOfWeek = 7;
            }
            // Either test is enough. A prompt on Saturday evening, checked on Monday morning, is
            // under 7 days old but falls before Monday 00:00, so this returns true.
            if (ts.TotalDays >= 7 || dtFrom < DateTime.Today.AddDays(1 - dayOfWeek))
            {
                return true;
            }
            return false;
        }
        // A player who was never prompted counts as the same week, so OnBackHome leaves the unlock
        // flag as it is.
        return false;
    }

    private void OnBackHome(object obj)
    {
        if (IsDifferentWeek())
        {
            // Sets the flag only, never clears it, and the setter saves it.
            IsUnlockRate = true;
        }
    }
}
