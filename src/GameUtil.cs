#define ENABLE_LOG

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;
using LitJson;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;
using Random = System.Random;

public static class GameUtil
{
    public static Vector2 ScaleVector(Vector2 origin, Vector2 scale)
    {
        origin.x *= scale.x;
        origin.y *= scale.y;
        return origin;
    }

    public static Vector2 ConvertSize(Vector2 origin)
    {
        var width = Screen.width * origin.x / LocalGlobalSetting.SCENE_WIDTH;
        var height = Screen.height * origin.y / LocalGlobalSetting.SCENE_HEIGHT;

        return new Vector2(width, height);
    }

    public static string GetUUID()
    {
        return Guid.NewGuid().ToString();
    }

    public static void SetTimeScale(float timeScale, string source, Object self)
    {
        LogFormat("Set TimeScale {0} >>>>>>>>>> {1}>>>{2}", timeScale, self, source);
        UnityEngine.Time.timeScale = timeScale;
    }

    private static AndroidJavaClass _androidHelper;
    public static AndroidJavaClass androidHelper => _androidHelper ?? (_androidHelper = new AndroidJavaClass("com.ixlenia.utils.helper.Helper"));

    private static AndroidJavaObject _androidContext;
    public static AndroidJavaObject androidContext => _androidContext ?? (_androidContext = new AndroidJavaClass("com.unity3d.player.UnityPlayer")
        .GetStatic<AndroidJavaObject>("currentActivity"));

    public static string GetIDFA()
    {
        return androidHelper.CallStatic<string>("GetIDFA", androidContext);
    }

    public static void RequestPermission()
    {
      if (!androidHelper.CallStatic<bool>("checkPermission"))
        {
            androidHelper.CallStatic("requestPermission");
        }
    }
    
    public static string GetDeviceIdfa()
    {
        return androidHelper.CallStatic<string>("GetDeviceId", androidContext);
    }

    public static float GetScaleFactor()
    {
        return 1.0f;
    }

    #region 保存数据，方便后期统一修改保存方式

    public static void SetSaveData(string key, string value)
    {
    }

    public static string GetSaveData(string key, string defaultValue)
    {
        return "";
    }

    #endregion

    #region 刘海屏安全区域设置

    public static Rect GetSafeArea()
    {
        var pos_x = 0f;
        var width = Screen.width;
        var pos_y = 0f;
        var height = Screen.height;
#if UNITY_EDITOR || UNITY_IOS || UNITY_ANDROID
        pos_x = 0f;
        width = Screen.width;
        pos_y = 0f;
        height = Screen.height;
#endif
        return new Rect(pos_x, pos_y, width, height);
    }

    #endregion

    #region IO

    public static void GetDirs(string dirPath, ref List<string> dirs, bool searchSubFolder = true)
    {
        var fileArray = Directory.GetFiles(dirPath);
        foreach (var file in fileArray)
        {
            var path = file.Replace('\\', '/');
            if (System.IO.Path.GetExtension(path) == ".unity")
                if (path.IndexOf("Assets/") >= 0)
                    dirs.Add(path.Substring(path.IndexOf("Assets/")));
        }

        if (searchSubFolder)
            if (Directory.GetDirectories(dirPath).Length != 0)
            {
                var fileDirs = Directory.GetDirectories(dirPath);
                foreach (var dir in fileDirs)
                    GetDirs(dir, ref dirs);
            }
    }


    public static void CopyStream(Stream input, Stream output, int totalLength = -1)
    {
        var buffer = new byte[2000];
        int bytesRead;
        var readLength = 2000;
        if (totalLength > 0)
        {
            readLength = totalLength > readLength ? readLength : totalLength;
        }

        while ((bytesRead = input.Read(buffer, 0, readLength)) > 0)
        {
            output.Write(buffer, 0, bytesRead);
            if (totalLength > 0)
            {
                totalLength -= bytesRead;
            }

            readLength = 2000;
            if (totalLength > 0)
            {
                readLength = totalLength > readLength ? readLength : totalLength;
            }
            else if (totalLength == 0)
            {
                break;
            }
        }

        output.Flush();
    }

    #endregion

    #region 规范数值，防止ui自适应后，间距效果不一致

    public static int ReviseValuesY(int value)
    {
        var height = Screen.height;
        return (int) (value / 1280f * height);
    }

    #endregion


    //判断某个值是否是在势力掩码上,线检测
    public static bool IsMask(LayerMask layerMask, int layer)
    {
        var layerBit = (int) Mathf.Pow(2, layer);
        return (layerMask.value & layerBit) == layerBit;
    }

    #region Log记录，添加条件编译方式，在发布代码时，可以自动屏蔽log信息

    [Conditional("ENABLE_LOG")]
    public static void Log(string channel, string content)
    {
        StringBuilder str = new StringBuilder();
        str.Append(System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss:fff ")).Append("Debug ").Append(channel).Append(",");
        string[] results = content.Split('\n');
        for (int i = 0; i < results.Length; i++)
        {
            str.AppendFormat("{0}\n", results[i]);
            if ((i > 0 && i % 45 == 0) || i == results.Length - 1)
            {
                Log(str.ToString());
                str.Remove(0, str.Length);
            }
        }

    }

    [Conditional("ENABLE_LOG")]
    public static void Log(object msg)
    {
        Debug.Log(msg);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogFormat(string format, params object[] args)
    {
        Debug.Log(Format(format, args));
    }

    [Conditional("ENABLE_LOG")]
    public static void LogWarning(object msg)
    {
        Debug.LogWarning(msg);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogWarningFormat(string format, params object[] args)
    {
        Debug.LogWarning(Format(format, args));
    }

    [Conditional("ENABLE_LOG")]
    public static void LogWarningFormat(Object context, string format, params object[] args)
    {
        Debug.LogWarning(Format(format, args), context);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogError(object msg)
    {
        Debug.LogError(msg);
    }

    [Conditional("ENABLE_LOG")]
    public static void LogErrorFormat(string format, params object[] args)
    {
        Debug.LogError(Format(format, args));
    }

    [Conditional("ENABLE_LOG")]
    public static void LogException(Exception exception)
    {
        Debug.LogException(exception);
    }


    private static MethodInfo clearMethod = null;

    [Conditional("UNITY_EDITOR")]
    public static void ClearConsole()
    {
    }

    [Conditional("UNITY_EDITOR")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color)
    {
        Debug.DrawLine(start, end, color);
    }

    [Conditional("UNITY_EDITOR")]
    public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration)
    {
        Debug.DrawLine(start, end, color, duration);
    }

    internal static bool isDebugBuild()
    {
        return Debug.isDebugBuild || Application.isEditor;
    }

    #endregion

    #region 获取类型

    public static Type GetTypeByName(string TypeName, string assemblyName = "Assembly-CSharp")
    {
        return Assembly.Load(assemblyName).GetType(TypeName);
    }

    public static T GetStaticField<T>(string typeName, string fieldName)
    {
        var ty = Type.GetType(typeName);
        if (ty != null)
        {
            var pi = ty.GetField(fieldName, BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
            if (pi != null)
            {
                return (T) pi.GetRawConstantValue();
            }
        }

        return default;
    }

    #endregion

    #region 获取某参数下votaile值

    /// <summary>
    ///     获取反射参数值
    /// </summary>
    public static T GetPublicField<T>(object instance, string fieldname)
    {
        try
        {
            var bf = BindingFlags.Instance | BindingFlags.Public; // 访问字段方式     
            var field = instance.GetType().GetField(fieldname, bf);
            if (field != null) return (T) field.GetValue(instance);
            return default;
        }
        catch (Exception e)
        {
            LogWarningFormat("{0} get public field '{1}' fail,error {2} ", instance, fieldname, e.Message);
            return default;
        }
    }

    public static T GetPrivateField<T>(object instance, string fieldname)
    {
        if (instance == null)
            return default;
        var bf = BindingFlags.Instance | BindingFlags.NonPublic; // 访问字段方式     
        var field = instance.GetType().GetField(fieldname, bf);
        if (field != null) return (T) field.GetValue(instance);
        return default;
    }

    public static void SetField(object instance, string fieldname, object value)
    {
        try
        {
            var bf = BindingFlags.Instance | BindingFlags.NonPublic; // 访问字段方式     
            var field = instance.GetType().GetField(fieldname, bf);
            if (field != null)
                field.SetValue(instance, value);
            else
                Log("SetPrivateProperty", "Not Found Field: " + fieldname);
        }
        catch (Exception e)
        {
            LogWarningFormat("instance ‘{0}’, fieldname ‘{1}’, value ‘{2}’, \r\n e.Message ‘{3}’, \r\n e.StackTrace ‘{4}’ .", instance, fieldname,
                value, e.Message, e.StackTrace);
        }
    }

    #endregion

    public static string GetUIURL(string uiName)
    {
        return GetStaticField<string>(uiName, "URL") ?? "";
    }

    #region 收集数组，变成list，删除重复元素，多item

    public static List<T> CombineArray2List<T>(params T[][] srcLists)
    {
        var tempList = new List<T>();
        foreach (var srcList in srcLists)
        foreach (var item in srcList)
            if (!tempList.Contains(item))
                tempList.Add(item);
        return tempList;
    }

    #endregion

    #region 绕某点旋转多少度

    public static Vector3 V3RotateAround(Vector3 origin, float angle)
    {
        return V3RotateAround(origin, angle, Vector3.zero, Vector3.forward);
    }

    //绕某个点，绕某个轴旋转
    public static Vector3 V3RotateAround(Vector3 origin, float angle, Vector3 point, Vector3 axis)
    {
        //直角坐标绕点旋转
        var quat = Quaternion.AngleAxis(angle, axis);
        var dir = origin - point;
        dir = quat * dir;
        return point + dir;
    }

    #endregion
    
    #region 检测数组越界
    
    public static T GetIndex<T>(T[] arr, int index)
    {
        if (arr != null && index >= 0 && index < arr.Length)
        {
            return arr[index];
        }
        return default;
    }
    #endregion 

    #region 检测多个数组长度一致性

    public static bool CheckArrayLengthEqual(params object[] args)
    {
        if (args != null && args.Length > 0)
        {
            var length = -1;
            for (var i = 0; i < args.Length; i++)
                if (args[i] is Array)
                {
                    if (i == 0)
                    {
                        length = (args[i] as Array).Length;
                    }
                    else
                    {
                        if (length != (args[i] as Array).Length)
                        {
                            LogWarningFormat("检查数组长度是否一致, 第一个 ‘{0}’ 和当前‘{1}’ 长度不一样 ‘{2}’ ", length,
                                args[i], (args[i] as Array).Length);
                            return false;
                        }
                    }
                }
                else
                {
                    LogWarningFormat(" ‘{0}’ 非数组 ‘{1}’ ", i, args[i]);
                    return false;
                }
        }

        return true;
    }

    #endregion

    #region unity对象层级函数操作以及本地化

    public static void SetLayer(GameObject obj, int layer, string sourtingLayer, int sourtingOrder = -1)
    {
        if (!obj) return;

        obj.layer = layer;
        var renderer = obj.GetComponent<Renderer>();
        if (renderer)
        {
            renderer.sortingLayerName = sourtingLayer;
            if (sourtingOrder >= 0)
                renderer.sortingOrder = sourtingOrder;
        }

        if (obj.transform.childCount > 0)
            for (var i = 0; i < obj.transform.childCount; i++)
                SetLayer(obj.transform.GetChild(i).gameObject, layer, sourtingLayer, sourtingOrder * 2 + i);
    }

    #endregion

    #region 字节数组、位移、位

    public static void PrintByteArray(byte[] bytes)
    {
        var result = "";
        for (var i = 0; i < bytes.Length; i++) result += bytes[i] + ",";
        Debug.LogFormat("info={0}", result);
    }

    #endregion

    #region callback异常处理机制

    public static void TryCatchAction(Action callback, Action<string> failCallBack = null)
    {
        try
        {
            callback?.Invoke();
        }
        catch (Exception err)
        {
            Debug.LogErrorFormat("TryCatchAction Exception (callback)  , error : {0} , stackTrace: {1} .", err.Message,
                err.StackTrace);
            failCallBack?.Invoke(err.Message);
        }
    }

    public static T TryCatchAction<T>(Func<T> callback)
    {
        try
        {
            if (callback != null) return callback();
        }
        catch (Exception err)
        {
            Debug.LogErrorFormat("TryCatchAction Exception <T: '{0}' >(callback)  , error : {1} , stackTrace: {2} .", typeof(T),
                err.Message, err.StackTrace);
        }

        return default;
    }

    public static Sprite TextureToSprite(Texture texture)
    {
        Sprite sprite = null;
        if (texture)
        {
            var texture2d = (Texture2D) texture;
            sprite = Sprite.Create(texture2d, new Rect(0, 0, texture2d.width, texture2d.height), Vector2.zero);
        }

        return sprite;
    }

    #endregion

    #region base64加密

    /**
     * Base64解码
     * 
     * */
    public static string Base64Decode(string str)
    {
        var c = Convert.FromBase64String(str);
        c = Convert.FromBase64String(Encoding.Default.GetString(c));
        return Encoding.Default.GetString(c);
    }

    /**
     * Base64编码  
     */
    public static string Base64Encode(string str)
    {
        var s = Convert.ToBase64String(Encoding.Default.GetBytes(str));
        return Convert.ToBase64String(Encoding.Default.GetBytes(s));
    }

    #endregion

    #region 规范参数

    /// <summary>
    ///     List。泛型元组,list数据，随机化
    /// </summary>
    public static List<T> ListRandom<T>(List<T> myList)
    {
        var ran = new Random();
        var newList = new List<T>();
        var index = 0;
        T temp;
        for (var i = 0; i < myList.Count; i++)
        {
            index = ran.Next(i, myList.Count);
            if (index != i)
            {
                temp = myList[i];
                myList[i] = myList[index];
                myList[index] = temp;
            }
        }

        return myList;
    }

    #endregion

    #region c#字符串格式化,降低在堆上分配内存导致的GC

    [ThreadStatic] private static StringBuilder s_ThreadStringBuilder;
    private static StringBuilder s_CachedStringBuilder => s_ThreadStringBuilder ?? (s_ThreadStringBuilder = new StringBuilder(1024));

    public static string Format(string format, object arg0)
    {
        if (format == null)
        {
            LogWarning("Format is invalid.");
            return string.Empty;
        }

        s_CachedStringBuilder.Length = 0;
        s_CachedStringBuilder.AppendFormat(format, arg0);
        return s_CachedStringBuilder.ToString();
    }

    public static string Format(string format, object arg0, object arg1)
    {
        if (format == null)
        {
            LogWarning("Format is invalid.");
            return string.Empty;
        }

        s_CachedStringBuilder.Length = 0;
        s_CachedStringBuilder.AppendFormat(format, arg0, arg1);
        return s_CachedStringBuilder.ToString();
    }

    public static string Format(string format, object arg0, object arg1, object arg2)
    {
        if (format == null)
        {
            LogWarning("Format is invalid.");
            return string.Empty;
        }

        s_CachedStringBuilder.Length = 0;
        s_CachedStringBuilder.AppendFormat(format, arg0, arg1, arg2);
        return s_CachedStringBuilder.ToString();
    }

    public static string Format(string format, params object[] args)
    {
        if (format == null)
        {
            LogWarning("Format is invalid.");
            return string.Empty;
        }

        if (args == null)
        {
            LogWarning("Args is invalid.");
            return string.Empty;
        }

        s_CachedStringBuilder.Length = 0;
        s_CachedStringBuilder.AppendFormat(format, args);
        return s_CachedStringBuilder.ToString();
    }

    #endregion
    
    /// <summary>
    /// 网络连接开关
    /// </summary>
    public static bool IsNetworkReachability()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaCarrierDataNetwork://数据网络
                return true;
            case NetworkReachability.ReachableViaLocalAreaNetwork://Wifi
                return true;
            case NetworkReachability.NotReachable:
            default:
                return false;
        }
    }

    #region 将一组键值信息转成json信息

    //将key-value信息 转化为 json信息
    public static string ConvertKeyValue2Json(params string[] infos)
    {
        if (infos.Length % 2 != 0 || infos.Length == 0)
        {
            Log("SendUnityMessage: Params Count Error");
            return "";
        }

        var dic = new Dictionary<string, string>();

        for (var i = 0; i < infos.Length; i += 2)
        {
            var key = infos[i];
            var value = infos[i + 1];
            Log("dictionary key=" + key + "   value=" + value);
            dic.Add(key, value);
        }

        var jsonData = JsonMapper.ToJson(dic);
        Log("jsonData:" + jsonData);
        return jsonData;
    }

    #endregion

    #region byte[] and sbyte[],将sbyte[] 转化为byte[]

    public static byte[] ConvertSbyteArray2byteArray(sbyte[] sbytes)
    {
        var result = new byte[sbytes.Length];
        Buffer.BlockCopy(sbytes, 0, result, 0, sbytes.Length);
        return result;
    }

    #endregion

    #region 获取mac地址

    public static string GetMacAddress()
    {
        return androidHelper.CallStatic<string>("GetMacAddress", androidContext);
    }

    #endregion

    #region 获取animator的clip时长

    public static float GetClipLength(Animator animator, string clipName)
    {
        if (null == animator || string.IsNullOrEmpty(clipName) || null == animator.runtimeAnimatorController) return 0f;

        var animatorClips = animator.runtimeAnimatorController.animationClips;
        if (animatorClips == null || animatorClips.Length == 0) return 0f;

        for (int i = 0, length = animatorClips.Length; i < length; i++)
        {
            var ani = animatorClips[i];
            if (null != ani && ani.name == clipName) return ani.length;
        }

        return 0f;
    }

    #endregion

    #region 获取程序编译数字

    public static int GetVersionInt()
    {
        return Convert.ToInt32(Application.version.Replace(".", ""));
    }

    #endregion

    #region 时间工具类

    public static class Time
    {
        public const int TOTAL_MINUTE_SECOND = 60;
        public const int TOTAL_HOUR_SECOND = 3600;
        public const int TOTAL_DAY_SECOND = 86400;

        public static DateTime GetDateTimeByTimeStamp(long timeStamp, bool isMilliseconds = false)
        {
            var dtStart = new DateTime(1970, 1, 1, 0, 0, 0);
            if (isMilliseconds) return dtStart.AddMilliseconds(timeStamp);
            return dtStart.AddSeconds(timeStamp);
        }

        public static long GetTimeStampByDateTime(DateTime time)
        {
            return Convert.ToInt64((time - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalSeconds);
        }

        public static long GetMillisecondsByNow()
        {
            return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        public static long GetTimeStampByUtcNow()
        {
            return GetTimeStampByDateTime(DateTime.UtcNow);
        }

        public static long CurrentMilliseconds
        {
            get
            {
                return Convert.ToInt64((DateTime.Now - new DateTime(1970, 1, 1, 0, 0, 0, 0))
                    .TotalMilliseconds);
            }
        }

        public static long GetMillisecondsByUtcNow()
        {
            return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0)).TotalMilliseconds);
        }

        public static long GetZeroMillisecondsByUtcNow()
        {
            var startNow = new DateTime(DateTime.UtcNow.Year, DateTime.UtcNow.Month,
                DateTime.UtcNow.Day, 0, 0, 0, 0);
            var timeSpan = startNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(timeSpan.TotalMilliseconds);
        }

        public static long GetZeroSecondsByNow()
        {
            var startNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                DateTime.Now.Day, 0, 0, 0, 0);
            var timeSpan = startNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            return Convert.ToInt64(timeSpan.TotalSeconds);
        }

        public static long GetTotalSecondNow()
        {
            var startNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                DateTime.Now.Day, 0, 0, 0, 0);
            var timeSpan = DateTime.Now - startNow;
            return Convert.ToInt64(timeSpan.TotalSeconds);
        }

        public static long GetTotalLeftSecondNow()
        {
            var startNow = new DateTime(DateTime.Now.Year, DateTime.Now.Month,
                DateTime.Now.Day, 0, 0, 0, 0).AddDays(1);
            var timeSpan = startNow - DateTime.Now;
            return Convert.ToInt64(timeSpan.TotalSeconds);
        }

        public static string GetTimeStampStrByUtcNow()
        {
            return GetTimeStampByDateTime(DateTime.UtcNow).ToString();
        }

        public static string GetTimeStrToMMSS(int time)
        {
            int minuteTens = time / 600;
            time -= minuteTens * 600;
            int minuteOnes = time / TOTAL_MINUTE_SECOND;
            time -= minuteOnes * TOTAL_MINUTE_SECOND;
            int secondTens = time / 10;
            time -= secondTens * 10;
            return GameUtil.Format("{0}{1}:{2}{3}", minuteTens, minuteOnes, secondTens, time);
        }

        //获得时间
        public static string GetTimeStr(int time)
        {
            if (time > TOTAL_DAY_SECOND)
            {
                return GameUtil.Format("{0} 天", time / TOTAL_DAY_SECOND);
            }

            if (time >= TOTAL_HOUR_SECOND)
            {
                return GameUtil.Format("{0} 小时", time / TOTAL_HOUR_SECOND);
            }

            int minuteTens = time / 600;
            time -= minuteTens * 600;
            int minuteOnes = time / TOTAL_MINUTE_SECOND;
            time -= minuteOnes * TOTAL_MINUTE_SECOND;
            int secondTens = time / 10;
            time -= secondTens * 10;
            if (minuteTens == 0)
            {
                return GameUtil.Format("{0}:{1}{2}", minuteOnes, secondTens, time);
            }
            else
            {
                return GameUtil.Format("{0}{1}:{2}{3}", minuteTens, minuteOnes, secondTens, time);
            }
        }

        public static IEnumerator GetTimeStampByNet(Action<long> action)
        {
            using var www = new WWW("http://www.hko.gov.hk/cgi-bin/gts/time5a.pr?a=1");
            yield return www;
            if (string.IsNullOrEmpty(www.text) || string.IsNullOrEmpty(www.text.Trim()))
            {
                action?.Invoke(GetTimeStampByUtcNow());
            }
            else
            {
                action?.Invoke(long.Parse(www.text.Substring(2)));
            }
        }
    }
    #endregion

    #region MD5工具类

    public static class MD5Util
    {
        public static string GetMD5Hash(string input)
        {
            var md5Hasher = MD5.Create();

            // Convert the input string to a byte array and compute the hash.
            var data = md5Hasher.ComputeHash(Encoding.UTF8.GetBytes(input));

            // Create a new Stringbuilder to collect the bytes
            // and create a string.
            var sBuilder = new StringBuilder();

            // Loop through each byte of the hashed data 
            // and format each one as a hexadecimal string.
            for (var i = 0; i < data.Length; i++) sBuilder.Append(data[i].ToString("x2"));


            //str md5加密后的字符串
            string str = "";
            foreach (byte b in data)
            //x表示结果为字母使用小写
            //X表示结果为字母使用大写
            {
                string stmp = Convert.ToString(Convert.ToInt16(b), 16);
                str += ((stmp.Length < 2) ? "0" + stmp : stmp);
            }
            return sBuilder.ToString();
        }

        public static string MD5Encrypt(string input)
        {
            return MD5Encrypt(input, new UTF8Encoding());
        }

        // <summary>
        /// MD5加密
        /// </summary>
        /// <param name="input">加密的字符串</param>
        /// <param name="length">加密后的长度</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5Encrypt(string input, int length)
        {
            string result = MD5Encrypt(input, new UTF8Encoding());
            if (length == 16)
            {
                result = result.Substring(0, 16);
            }
            return result;
        }

        /// <summary>
        /// MD5加密
        /// </summary>
        /// <param name="input">加密的字符串</param>
        /// <param name="encode">字符编码</param>
        /// <returns>加密后的字符串</returns>
        public static string MD5Encrypt(string input, Encoding encode)
        {
            if (string.IsNullOrEmpty(input)) return null;
            var buffer = encode.GetBytes(input);
            var cryptHandler = new MD5CryptoServiceProvider();
            buffer = cryptHandler.ComputeHash(buffer);
            var stringBuilder = new StringBuilder();
            for (var index = 0; index < buffer.Length; index++) stringBuilder.Append(buffer[index].ToString("X2"));
            return stringBuilder.ToString();
        }

        public static byte[] MD5Byte(string input, Encoding encode)
        {
            if (string.IsNullOrEmpty(input)) return null;
            var buffer = encode.GetBytes(input);
            var cryptHandler = new MD5CryptoServiceProvider();
            return cryptHandler.ComputeHash(buffer);
        }
    }
    #endregion

    #region 路径工具类

    public static class Path
    {
        private static string UNITY_PATH = GetRegularPath(Application.dataPath);

        public static string GetUnityAssetPath(string path)
        {
            return GetRegularPath(path).Replace(UNITY_PATH, "Assets");
        }
        
        /// <summary>
        /// 获取规范化目录 “\” 规范使用 ”/“
        /// </summary>
        public static string GetRegularPath(string path)
        {
            if (path == null)
                return null;
            return path.Replace('\\', '/');
        }
        
        public static string GetCombinePath(params string[] path)
        {
            if (path == null
                || path.Length < 1)
            {
                return null;
            }
            var combine = path[0];
            for (int i = 1; i < path.Length; ++i)
            {
                combine = System.IO.Path.Combine(combine, path[i]);
            }
            return GetRegularPath(combine);
        }
    }
    #endregion

    #region 字符串加密、解密工具类

    public sealed class StringSecurity
    {
        private StringSecurity()
        {
        } // Private Constructor For Monostate Pattern

        private static byte[] key = Encoding.ASCII.GetBytes("YOUR_KEY");
        private static byte[] iv = Encoding.ASCII.GetBytes("YOUR_IV_");

        /// <summary>
        /// DES加密
        /// </summary>
        public static string DESEncrypt(string inputString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;
            StreamWriter sw = null;
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            try
            {
                ms = new MemoryStream();
                cs = new CryptoStream(ms, cryptoProvider.CreateEncryptor(key, iv), CryptoStreamMode.Write);
                sw = new StreamWriter(cs);
                sw.Write(inputString);
                sw.Flush();
                cs.FlushFinalBlock();
                return Convert.ToBase64String(ms.GetBuffer(), 0, (int) ms.Length);

            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }

                if (cs != null)
                {
                    cs.Close();
                }

                if (ms != null)
                {
                    ms.Close();
                }
            }

        }

        /// <summary>
        /// DES解密
        /// </summary>
        public static string DESDecrypt(string inputString)
        {
            MemoryStream ms = null;
            CryptoStream cs = null;
            StreamReader sr = null;
            DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
            try
            {
                ms = new MemoryStream(Convert.FromBase64String(inputString));
                cs = new CryptoStream(ms, cryptoProvider.CreateDecryptor(key, iv), CryptoStreamMode.Read);
                sr =new StreamReader(cs);
                return sr.ReadToEnd();
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }

                if (cs != null)
                {
                    cs.Close();
                }

                if (ms != null)
                {
                    ms.Close();
                }
            }

        }
    }

    #endregion
    
    public static class Encryption
    {
        // qcxor加密的最大长度
        public const int QuickEncryptLength = 220;
        // 快速的异或运算加密数据(最大加密前220位，大于220位会截取[0-219]进行加密)
        public static byte[] GetQuickXorBytes(byte[] bytes, byte[] code)
        {
            return GetXorBytes(bytes, code, QuickEncryptLength);
        }

        public static void GetQuickSelfXorBytes(byte[] bytes, byte[] code)
        {
            GetSelfXorBytes(bytes, code, QuickEncryptLength);
        }

        // 异或运算加密数据
        public static byte[] GetXorBytes(byte[] bytes, byte[] code)
        {
            return GetXorBytes(bytes, code, -1);
        }

        public static void GetSelfXorBytes(byte[] bytes, byte[] code)
        {
            GetSelfXorBytes(bytes, code, -1);
        }

        /// <summary>
        /// 根据异或运算的特点使此方法既可以加密也可解密
        /// </summary>
        /// <param name="bytes">二进制数据</param>
        /// <param name="code">密钥</param>
        /// <param name="length">一次加密的长度</param>
        public static byte[] GetXorBytes(byte[] bytes, byte[] code, int length)
        {
            if (bytes == null)
            {
                return null;
            } 
            
            var max = bytes.Length;
            var source = new byte[max];
            Buffer.BlockCopy(bytes, 0, source, 0, max);
            GetSelfXorBytes(source, code, length);
            return source;
        }
        /// <summary>
        /// 根据异或运算的特点使此方法既可以加密也可解密
        /// </summary>
        /// <param name="bytes">二进制数据</param>
        /// <param name="code">密钥</param>
        /// <param name="length">一次加密的长度</param>
        public static void GetSelfXorBytes(byte[] bytes, byte[] code, int length)
        {
            if (bytes == null)
            {
                return;
            }

            if (code == null)
            {
                throw new Exception("Code is invalid.");
            }
            
            var max = code.Length;
            if (max <= 0)
            {
                throw new Exception("Code length is invalid.");
            }

            var aryLen = bytes.Length;

            if (length < 0 || length > aryLen)
            {
                length = aryLen;
            }
            var j = 0;
            for (var i = 0; i < length; i++)
            {
                bytes[i] ^= code[j++];
                j %= max;
            }
        }
    }
}
