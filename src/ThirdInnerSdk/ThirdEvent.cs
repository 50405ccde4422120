/*
 * Queues third-party SDK events and dispatches them on whichever thread calls Update. SendEvent
 * wraps the type and parameter in an EventParam and enqueues it under a lock on the queue. Update
 * drains the whole queue under that lock, invoking the single combined delegate stored for each
 * event type. AddListener and RemoveListener maintain that per-type delegate and drop the entry
 * once it is empty.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using UnityEngine;

namespace ThirdInnerSdk
{

    /// <summary>
    /// 事件参数组。
    /// </summary>
    public class EventParam 
    {
        private ThirdSdk.THIRD_EVENT_TYPE _eventType;
        private object _param;
        public EventParam(ThirdSdk.THIRD_EVENT_TYPE eventType, object param)
        {
            this._eventType = eventType;
            this._param = param;
        }
        public ThirdSdk.THIRD_EVENT_TYPE GetEventType()
        {
            return this._eventType;
        }
        public object GetParam()
        {
            return this._param;
        }
    }

    public class ThirdEvent
    {
        // 事件队列
        private Dictionary<ThirdSdk.THIRD_EVENT_TYPE, Action<object>> _listeners = new Dictionary<ThirdSdk.THIRD_EVENT_TYPE, Action<object>>();
        private Queue<EventParam> _executionQueue = new Queue<EventParam>();
        private static readonly ThirdEvent _inst = null;
        static ThirdEvent()
        {
            _inst = new ThirdEvent();
        }
        public static ThirdEvent inst
        {
            get
            {
                return _inst;
            }
        }

        /// <summary>
        /// 外部发送事件，异步添加到队列中。
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="param">事件参数</param>
        public void SendEvent(ThirdSdk.THIRD_EVENT_TYPE eventType, object param = null)
        {
            lock (_executionQueue)
            {
                this._executionQueue.Enqueue(new EventParam(eventType, param));
            }
        }

        /// <summary>
        /// 更新事件队列，逐个访问，执行队列中的事件。
        /// </summary>
        public void Update()
        {
            lock (_executionQueue)
            {
                // The lock is held while listeners run. A listener that calls SendEvent on the
                // same thread re-enters the lock, and its event is handled in this same loop.
                // Other threads calling SendEvent wait until the drain ends.
                while (this._executionQueue.Count > 0)
                {
                    EventParam ep = this._executionQueue.Dequeue();
                    // Events with no listener at dispatch time are dequeued and discarded, not
                    // kept for later.
                    if (this._listeners.ContainsKey(ep.GetEventType()))
                    {
                        this._listeners[ep.GetEventType()](ep.GetParam());
                    }
                }
            }
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="listener">监听函数</param>
        public void AddListener(ThirdSdk.THIRD_EVENT_TYPE eventType, Action<object> listener)
        {
            // For an existing type the listener is removed and re-added. Repeated adds of the same
            // delegate therefore leave one copy, invoked once per event.
            if (this._listeners.ContainsKey(eventType))
            {
                // 预防添加重复事件
                /* +=的方式加载监听，每这样添加一次监听，函数也会被调用一次 */
                this._listeners[eventType] -= listener;
                this._listeners[eventType] += listener;
            }
            else
            {
                this._listeners[eventType] = listener;
            }
        }
        /// <summary>
        /// 移除事件
        /// </summary>
        /// <param name="eventType">事件类型</param>
        /// <param name="listener">监听函数</param>
        public void RemoveListener(ThirdSdk.THIRD_EVENT_TYPE eventType, Action<object> listener)
        {
            if (!this._listeners.ContainsKey(eventType)) return;
            this._listeners[eventType] -= listener;
            // Removing the last delegate leaves null. Deleting the key keeps the ContainsKey
            // checks in Update and AddListener accurate.
            if (this._listeners[eventType] == null)
            {
                this._listeners.Remove(eventType);
            }
        }
    }
}
