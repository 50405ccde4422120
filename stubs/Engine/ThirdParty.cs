// Stand-in for the third-party plugins the scripts call: DOTween, ThinkingAnalytics, TalkingData, zlib.net, UnityTimer, Loom.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);

    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal DOSetter<T1> setter;
        internal Func<float, T1> lerp;
        internal override void Apply(float eased) => setter(lerp(eased));
    }
}

namespace DG.Tweening.Plugins.Options
{
    public struct NoOptions { }
}

namespace DG.Tweening
{
    using DG.Tweening.Core;
    using DG.Tweening.Plugins.Options;

    public delegate void TweenCallback();

    public abstract class Tween
    {
        internal float duration, elapsed;
        internal TweenCallback onUpdate, onComplete;
        internal abstract void Apply(float eased);

        internal void Advance(float dt)
        {
            elapsed += dt;
            var t = duration <= 0 || elapsed >= duration - 1e-4f ? 1 : elapsed / duration;
            Apply(-t * (t - 2));
            onUpdate?.Invoke();
            if (t < 1) return;
            EngineHost.tweens.Remove(this);
            onComplete?.Invoke();
        }
    }

    public abstract class Tweener : Tween { }

    public static class DOTween
    {
        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            var start = getter();
            var t = new TweenerCore<int, int, NoOptions> { setter = setter, duration = duration, lerp = e => (int)Math.Round(start + (endValue - start) * e) };
            EngineHost.tweens.Add(t);
            return t;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onUpdate = action;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (!EngineHost.tweens.Remove(t) || !complete) return;
            t.Apply(1);
            t.onComplete?.Invoke();
        }
    }
}

namespace ThinkingAnalytics
{
    public interface IDynamicSuperProperties
    {
        Dictionary<string, object> GetDynamicSuperProperties();
    }

    public static class ThinkingAnalyticsAPI
    {
        public static void Track(string eventName, Dictionary<string, object> properties, string appId = "") =>
            Debug.Log("ThinkingAnalytics Track: " + eventName + " {" + string.Join(", ", (properties ?? new Dictionary<string, object>()).Select(p => p.Key + "=" + p.Value)) + "}");
    }
}

namespace ThinkingAnalytics.Utils
{
    public static class TD_Log
    {
        public static void d(string message) => Debug.Log("ThinkingAnalytics: " + message);
    }
}

namespace zlib
{
    public class ZOutputStream : Stream
    {
        readonly Stream output;
        readonly MemoryStream pending = new MemoryStream();
        public ZOutputStream(Stream output) => this.output = output;
        public override bool CanRead => false;
        public override bool CanSeek => false;
        public override bool CanWrite => true;
        public override long Length => throw new NotSupportedException();
        public override long Position { get => throw new NotSupportedException(); set => throw new NotSupportedException(); }
        public override int Read(byte[] buffer, int offset, int count) => throw new NotSupportedException();
        public override long Seek(long offset, SeekOrigin origin) => throw new NotSupportedException();
        public override void SetLength(long value) => throw new NotSupportedException();
        public override void Write(byte[] buffer, int offset, int count) => pending.Write(buffer, offset, count);

        public override void Flush()
        {
            if (pending.Length == 0) return;
            pending.Position = 0;
            using (var z = new ZLibStream(pending, CompressionMode.Decompress, true)) z.CopyTo(output);
            pending.SetLength(0);
            output.Flush();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Flush();
            base.Dispose(disposing);
        }
    }
}

public static class TalkingDataPlugin
{
    public static void SessionStarted(string appKey, string channelId) => Debug.Log("TalkingData SessionStarted: " + appKey + " " + channelId);
    public static void SessionStoped() => Debug.Log("TalkingData SessionStoped");
    public static void TrackEvent(string actionId) => Debug.Log("TalkingData TrackEvent: " + actionId);
}

public class Timer
{
    public static Timer Register(float duration, Action onComplete)
    {
        EngineHost.timers.Add((EngineHost.time + duration, onComplete));
        return new Timer();
    }
}

public static class Loom
{
    public static void QueueOnMainThread(Action action) => QueueOnMainThread(action, 0);

    public static void QueueOnMainThread(Action action, float time)
    {
        lock (EngineHost.loom) EngineHost.loom.Add((EngineHost.time + time, action));
    }
}
