/*
 * Forwards a fixed set of game events to ThinkingAnalytics when ADDefine enables it. Init must run
 * first: it sets isInited and subscribes OnUserStart to ThirdEvent's USER_START, so APP_Open is
 * tracked when ThirdEvent.Update later dispatches that event. SendAnalyticsEvent filters by name,
 * copies parameters, suffixes ad events with their ad type and calls Track. Dynamic super
 * properties are exposed through IDynamicSuperProperties.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ThinkingAnalytics;
using LitJson;
using ThinkingAnalytics.Utils;

namespace ThirdInnerSdk
{
	public class ThinkSDK : MonoBehaviourSingleton<ThinkSDK> , IDynamicSuperProperties
	{
        /// <summary>
        /// Names are matched whole and before any ad suffix is added, so the list must hold base
        /// names such as AD_Show.
        /// </summary>
        private static readonly List<string> REPORT_EVENTS = new List<string> { "APP_Open", "AD_Show", "AD_Click", "Level_Finish","RED_SAVE_FINISH" };
    
        private static Dictionary<string, object> _superProperties;
        private Dictionary<string, object> DynamicSuperProperties = new Dictionary<string, object>();
        private Dictionary<string, object> UserProperties = new Dictionary<string, object>();

        /// <summary>
        /// Built lazily on first read; appcode is read from ADDefine at that moment and then
        /// cached.
        /// </summary>
        private static Dictionary<string, object> superProperties
        {
            get
            {
                if (_superProperties == null)
                {
                    Dictionary<string, object> dic = new Dictionary<string, object>();
                    dic.Add("appcode", ADDefine.Instance().THINK_APPCODE);
                    _superProperties = dic;
                }
                return _superProperties;
            }
        }

        private bool isInited = false;
        
        public void Init()
        {
            // Reset first so that a later Init with the SDK disabled turns sending off.
            isInited = false;
            if (!ADDefine.Instance().EnableThinkSDK)
            {
                return ;
            }
            isInited = true;
            // AddListener removes and re-adds the same delegate, so calling Init again does not
            // make APP_Open fire twice.
            ThirdEvent.inst.AddListener(ThirdSdk.THIRD_EVENT_TYPE.USER_START, OnUserStart);
        }
        private void OnUserStart(object obj)
        {
            SendAnalyticsEvent("APP_Open", null);
        }
        public bool IsTargetEvent(string eventName)
        {
            return REPORT_EVENTS.Contains(eventName);
        }
        public void SendAnalyticsEvent(string eventName,IDictionary<string,object> dicParam)
        {
            if (!isInited || !ADDefine.Instance().EnableThinkSDK)
            {
                return;
            }
            if (IsTargetEvent(eventName))
            {
                GameUtil.Log("ThinkSDK SendAnalyticsEvent: " + eventName);
                Dictionary<string, object> dic = new Dictionary<string, object>();
                if (dicParam != null)
                {
                    foreach (var item in dicParam)
                    {
                        dic.Add(item.Key, item.Value);
                    }
                }
                if (eventName.Contains("AD_"))
                {
                    if (dic.ContainsKey("adunit"))
                    {
                        // For example, AD_Click whose adunit maps to type T becomes AD_Click_T;
                        // without an adunit key the name is left unchanged.
                        eventName = eventName + "_" + ADDefine.Instance().GetAdType(Convert.ToString(dic["adunit"]));
                    }
                }

                TD_Log.d("Send Event:" + eventName + ", dic:" + JsonMapper.ToJson(dic));
                ThinkingAnalyticsAPI.Track(eventName, dic, "");
            }
        }
        
        public Dictionary<string, object> GetDynamicSuperProperties()
        {
            return DynamicSuperProperties;
        }
        
        
	}
}
