/*
 * Init starts ThinkSDK and then TKDataSDK, and only after both calls return sends USER_START
 * through ThirdEvent. Each analytics event goes to both SDKs with the same name and parameters.
 * Update pumps ThirdEvent every frame while this component is active, and exceptions are handed to
 * GameUtil for logging.
 */
using System;
using System.Collections.Generic;
using ThirdInnerSdk;

namespace ThirdSdk
{
    /// <summary>
    /// Facade over the analytics SDKs: every event goes to ThinkSDK and TKDataSDK.
    /// </summary>
    public class ThirdSDK : MonoBehaviourSingleton<ThirdSDK>
    {
        public static ThirdSDK inst
        {
            get { return GetSingleton(); }
        }

        public void Init()
        {
            ThinkSDK.GetSingleton().Init();
            TKDataSDK.inst.Init();
            ThirdEvent.inst.SendEvent(THIRD_EVENT_TYPE.USER_START);
        }

        public void SendAnalyticsEvent(string eventName, Dictionary<string, object> dicParam)
        {
            ThinkSDK.GetSingleton().SendAnalyticsEvent(eventName, dicParam);
            TKDataSDK.inst.SendAnalyticsEvent(eventName, dicParam);
        }

        public void RecordException(Exception e)
        {
            GameUtil.LogException(e);
        }

        void Update()
        {
            ThirdEvent.inst.Update();
        }
    }
}
