// Stand-in for Unity's UnityEngine services and assets: Application, Debug, PlayerPrefs, Screen, SystemInfo, Input, rendering, audio, animation, Android bridge.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, Android = 11, LinuxPlayer = 13 }
    public enum SystemLanguage { Chinese = 6, English = 10, ChineseSimplified = 40, ChineseTraditional = 41 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum ApplicationInstallMode { Unknown }
    public enum ApplicationSandboxType { Unknown }
    public enum ScreenOrientation { Portrait = 1 }
    public enum KeyCode { Escape = 27 }

    public static class Application
    {
        public static string version => "1.0";
        public static string identifier => "com.DefaultCompany.Game";
        public static string dataPath => AppContext.BaseDirectory.TrimEnd('/', '\\');
        public static string unityVersion => "2019.4.40f1";
        public static bool isEditor => false;
        public static RuntimePlatform platform => OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
        public static SystemLanguage systemLanguage => SystemLanguage.ChineseSimplified;
        public static ApplicationInstallMode installMode => ApplicationInstallMode.Unknown;
        public static ApplicationSandboxType sandboxType => ApplicationSandboxType.Unknown;
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// This stub only logs the URL, while Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            EngineHost.SendApplicationQuit();
        }
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
    }

    public static class Debug
    {
        class Logger : ILogger
        {
            public bool logEnabled { get; set; } = true;
        }

        public static ILogger unityLogger { get; } = new Logger();
        public static bool isDebugBuild => true;
        public static void Log(object message) => Console.WriteLine(message);
        public static void Log(object message, Object context) => Log(message);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarning(object message) => Log("Warning: " + message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => Log("Error: " + message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
        public static void LogException(Exception exception) => LogError(exception);
        public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0) { }
    }

    public static class PlayerPrefs
    {
        static string path = "PlayerPrefs.json";
        static Dictionary<string, object> prefs;

        public static string FilePath
        {
            get => path;
            set { path = value; prefs = null; }
        }

        static Dictionary<string, object> Prefs => prefs ??= !File.Exists(path) ? new Dictionary<string, object>() :
            JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(path)).ToDictionary(p => p.Key, p =>
                p.Value.ValueKind == JsonValueKind.String ? p.Value.GetString() : p.Value.TryGetInt32(out var i) ? i : (object)p.Value.GetSingle());

        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Prefs[key] = value;
        public static void SetString(string key, string value) => Prefs[key] = value;
        public static void DeleteKey(string key) => Prefs.Remove(key);
        public static void Save() => File.WriteAllText(path, JsonSerializer.Serialize(Prefs));
    }

    public struct Resolution
    {
        public int width, height, refreshRate;
    }

    public static class Screen
    {
        public static int width => 720;
        public static int height => 1280;
        public static float dpi => 96;
        public static ScreenOrientation orientation => ScreenOrientation.Portrait;
        public static Resolution currentResolution => new Resolution { width = width, height = height, refreshRate = 60 };
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier =>
            Convert.ToHexString(SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName))).ToLowerInvariant();
        public static string deviceName => Environment.MachineName;
        public static string deviceModel => RuntimeInformation.OSArchitecture + " PC";
        public static string processorType => RuntimeInformation.ProcessArchitecture.ToString();
        public static int processorCount => Environment.ProcessorCount;
        public static int systemMemorySize => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        public static string operatingSystem => RuntimeInformation.OSDescription;
        public static string graphicsDeviceName => "Null Device";
        public static string graphicsDeviceVendor => "Unity Technologies";
        public static string graphicsDeviceVersion => "NULL 1.0 [1.0]";
        public static int graphicsDeviceID => 0;
        public static int graphicsDeviceVendorID => 0;
        public static int graphicsMemorySize => 0;
        public static Rendering.GraphicsDeviceType graphicsDeviceType => Rendering.GraphicsDeviceType.Null;
    }

    /// <summary>
    /// No input is read here: the pointer always sits at the origin and no key ever reports a
    /// press, where Unity reports the device state.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition => Vector3.zero;
        public static bool GetKeyDown(KeyCode key) => false;
    }

    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, pivot = pivot };
    }

    public sealed class Shader : Object
    {
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
        public Material(Shader shader) => this.shader = shader;
    }

    public class Renderer : Component
    {
        public Material material { get; set; }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class AnimationClip : Object
    {
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object
    {
        /// <summary>
        /// This is always empty, whereas Unity lists the controller's clips.
        /// </summary>
        public AnimationClip[] animationClips => new AnimationClip[0];
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; } = new RuntimeAnimatorController();
        /// <summary>
        /// Play does nothing in this stub, whereas Unity switches the animator to the named state.
        /// </summary>
        public void Play(string stateName, int layer = -1) { }
    }

    public sealed class AudioClip : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public void Play() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public sealed class Camera : Behaviour
    {
        public static Camera[] allCameras => EngineHost.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.comps).OfType<Camera>().Where(c => c.enabled).ToArray();
    }

    public class AndroidJavaObject : IDisposable
    {
        public AndroidJavaObject(string className, params object[] args) { }
        /// <summary>
        /// No Java code runs. Calls give default, or a new empty object when one is asked for.
        /// </summary>
        static T Result<T>() => typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject("") : default;
        public void Call(string methodName, params object[] args) { }
        public T Call<T>(string methodName, params object[] args) => Result<T>();
        public void CallStatic(string methodName, params object[] args) { }
        public T CallStatic<T>(string methodName, params object[] args) => Result<T>();
        public T Get<T>(string fieldName) => Result<T>();
        public T GetStatic<T>(string fieldName) => Result<T>();
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.Rendering
{
    public enum GraphicsDeviceType { Null = 4 }
}
