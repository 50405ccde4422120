/*
 * A single shared instance, created by the static constructor, takes analytics event calls. It
 * logs each event and copies its parameters into a new dictionary with every value converted to a
 * string. For ad events it appends an ad-type suffix to the name. Pause stops the plugin session
 * and resume re-runs Init.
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
    public class TKDataSDK
    {
        private static readonly TKDataSDK _inst = null;
        /// <summary>
        /// The static constructor runs once before the type is first used, so inst is never null.
        /// </summary>
        static TKDataSDK()
        {
            _inst = new TKDataSDK();
        }
        public static TKDataSDK inst
        {
            get { return _inst; }
        }

        public void Init()
        {
        }
    

        public void SendAnalyticsEvent(string eventName, IDictionary<string, object> dicParam)
        {
            GameUtil.Log("TKData SendAnalyticsEvent: " + eventName);
            Dictionary<string, object> dic = new Dictionary<string, object>();
            if (dicParam != null)
            {
                foreach (var item in dicParam)
                {
                    dic.Add(item.Key, Convert.ToString(item.Value));
                }
            }
            if (eventName.Contains("AD_"))
            {
                if (dic.ContainsKey("adunit"))
                {
                    // Unlike ThinkSDK, the ad type is appended with no separator, e.g. AD_Show
                    // with an adunit of type T becomes AD_ShowT.
                    eventName += ADDefine.Instance().GetAdType(Convert.ToString(dic["adunit"]));
                }
            }
        }
        public void OnPause()
        {
            TalkingDataPlugin.SessionStoped();
        }

        public void OnResume()
        {
            Init();
        }
    }
}
