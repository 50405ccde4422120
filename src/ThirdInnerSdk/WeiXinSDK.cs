/*
 * Handles WeChat sign-in on Android by driving a Java helper object and the WeChat web API,
 * caching the access token and user profile in PlayerPrefs. Init sets up the helper and restores
 * the cached token, reporting whether it is still within its lifetime. GetWxInfo either reuses
 * that token or starts Login, which hands control to the WeChat app. When the game resumes,
 * OnApplicationPause reads the returned code and chains WaitGetToken into WaitGetInfo. WaitGetInfo
 * stores the profile, broadcasts MsgType.GET_INFO and finally invokes the single stored callback.
 */
using System;
using System.Collections;
using System.Diagnostics;
using LitJson;
using IxleniaPlugins.Runtime.Tool.Utils;
using IxleniaPlugins.Ixlenia.RemoteConfig;
using UI;
using UnityEngine;
using Debug = UnityEngine.Debug;
namespace ThirdInnerSdk
{
    public class WeiXinSDK : MonoBehaviourSingleton<WeiXinSDK>
    {
        public const string KEY_WX_TOKEN = "KEY_WX_TOKEN";
        public const string KEY_WX_USER = "KEY_WX_USER";
        public const string KEY_WX_TOKEN_TIME = "KEY_WX_TOKEN_TIME";
        /// <summary>
        /// Static initializer: it runs when the type is first used and fetches the Java-side
        /// singleton via its static getInstance, so every call below goes to that one helper.
        /// </summary>
        public static AndroidJavaObject androidHelper = new AndroidJavaClass("com.ixlenia.utils.wx.WXHelper").CallStatic<AndroidJavaObject>("getInstance");
        public const string TokenURL = "https://api.weixin.qq.com/sns/oauth2/access_token?appid={0}&secret={1}&code={2}&grant_type=authorization_code";
        public const string InfoURL = "https://api.weixin.qq.com/sns/userinfo?access_token={0}&openid={1}";
        private const string FAKE_CODE = "021o0Ell2oR8X545Bdll2O9qDs3o0ElA";
        public static WeiXinSDK inst => GetSingleton();
        /// <summary>
        /// Only one callback slot exists, so a second GetWxInfo call before the first completes
        /// replaces the earlier callback.
        /// </summary>
        private Action<bool> onCallBack;
        /// <summary>
        /// Set by Login and cleared on resume, so the resume handler only acts once per login
        /// attempt.
        /// </summary>
        private bool isRequestingCode;
        private string fakeCode;
        private WXUser wxUser;
        private WXToken wxToken;
        
        /// <summary>
        /// Returns true only when a cached token exists and has not expired; a missing or non-JSON
        /// token string returns false.
        /// </summary>
        public bool Init()
        {
            GameUtil.Log("WeiXinSDK inited");
            
            androidHelper
                .Call("Init", DeviceUtil.androidContext, ADDefine.Instance().WX_APP_ID, ADDefine.Instance().WX_APP_SECRET);

            var wxTokenStr = PlayerPrefs.GetString(KEY_WX_TOKEN, "");
            var wxUserStr = PlayerPrefs.GetString(KEY_WX_USER, "");
            var wxTokenTime = PlayerPrefs.GetInt(KEY_WX_TOKEN_TIME, 0);
            if (!string.IsNullOrEmpty(wxUserStr) && JsonSplit.IsJson(wxUserStr))
            {
                wxUser = JsonMapper.ToObject<WXUser>(wxUserStr);
            }
            if (!string.IsNullOrEmpty(wxTokenStr) && JsonSplit.IsJson(wxTokenStr))
            {
                wxToken = JsonMapper.ToObject<WXToken>(wxTokenStr);
                Debug.Log("有token");
                // Example: saved time 1000, expires_in 7200, now 9000 gives 8000 > 7200, so the
                // token and its time are deleted and false is returned. The cached user is kept.
                if (wxToken != null && GameUtil.Time.GetTimeStampByUtcNow() - wxTokenTime > wxToken.expires_in)
                {
                    wxToken = null;
                    PlayerPrefs.DeleteKey(KEY_WX_TOKEN_TIME);
                    PlayerPrefs.DeleteKey(KEY_WX_TOKEN);
                    Debug.Log("token 过期了");
                    return false;
                }
                Debug.Log("token 没过期");
                return true;
            }
            Debug.Log("没有token");


            return false;
        }
        
        /// <summary>
        /// The callback fires later, from Login, OnApplicationPause or one of the request
        /// coroutines, never synchronously on the token path.
        /// </summary>
        public void GetWxInfo(Action<bool> onCallBack)
        {
            this.onCallBack = onCallBack;
            if (wxToken == null)
            {
                Login();
            }
            else
            {
                StartCoroutine(WaitGetInfo());
            }
        }

        /// <summary>
        /// Calls compile away entirely unless ENABLE_LOG is defined, including the argument
        /// expressions.
        /// </summary>
        [Conditional("ENABLE_LOG")]
        private void Log(string tag, string context="")
        {
            
            Debug.LogFormat("WeiXinSDK tag:{0} context:{1}", tag, context);
        }

        public bool IsWxInstalled()
        {
            return androidHelper.Call<bool>("IsWxInstalled");
        }
        public void Login()
       {
            Log("Login");
            if (IsWxInstalled())
            {
                Log("Login", "IsWxInstalled");
                isRequestingCode = true;
                Log("Login", "androidHelper Call Login " + DeviceUtil.androidContext);

                androidHelper.Call("Login", DeviceUtil.androidContext);
                Log("Login", "androidHelper End Call Login " + DeviceUtil.androidContext);
            }
            else
            {
                // Without WeChat the flow ends here with a tip and a false result;
                // isRequestingCode stays false.
                ContextManager.PushTip("微信未安装", 2f);

                onCallBack?.Invoke(false);
            }
        }
        /// <summary>
        /// Read live from the helper's "code" field on every access, and twice per get because of
        /// the log line.
        /// </summary>
        public string code
        {
            get
            {
                Debug.Log("fakeCode11111=" + androidHelper.Get<string>("code"));
                return androidHelper.Get<string>("code");
            }
        }
        private IEnumerator WaitGetToken()
        {
            Log("WaitGetToken ");
            // The app secret and the authorization code travel in the query string of this GET.
            var tokenURL = string.Format(TokenURL, ADDefine.Instance().WX_APP_ID, ADDefine.Instance().WX_APP_SECRET ,code);
            // Logs the same URL with the secret and code replaced by asterisks.
            Log("WaitGetToken ", string.Format(TokenURL, ADDefine.Instance().WX_APP_ID, "***", "***"));
            
            yield return StartCoroutine(NetworkUtils.GetSingleton().HttpGet(tokenURL, (isSuccess, result) =>
            {
                Log("WaitGetToken ", isSuccess.ToString());

                if (isSuccess)
                {
                    GameUtil.Log("onResponse received");
                    if (!CheckHasError(result))
                    {
                        Log("WaitGetInfo ", "if (!CheckHasError(result))");
                        wxToken = JsonMapper.ToObject<WXToken>(result);
                        SaveToken(result);
                        // Profile fetch is started from inside the response callback, so the outer
                        // coroutine finishes before the info request does.
                        StartCoroutine(WaitGetInfo());
                        Log("WaitGetInfo ", "if (!CheckHasError(result)) end");
                    }
                    else
                    {
                        Log("WaitGetInfo ", "else");
                        onCallBack?.Invoke(false);
                    }
                }
                else
                    onCallBack?.Invoke(false);
                

                return;
            }));
        }

        /// <summary>
        /// Any response that parses with errcode 0 (including one with no errcode key, which leaves
        /// the default 0) counts as success; e.g. errcode 40029 returns true.
        /// </summary>
        private bool CheckHasError(string json)
        {
            Log("WaitGetInfo ", "CheckHasError");

            ErrorInfo error = JsonMapper.ToObject<ErrorInfo>(json);
            if (error.errcode != 0)
            {
                PrintError(error);
                return true;
            }
            return false;
        }
        
        private IEnumerator WaitGetInfo()
        {
            Log("WaitGetInfo ");

            var infoURL = string.Format(InfoURL, wxToken.access_token, wxToken.openid);
            Log("WaitGetInfo ", infoURL);

            yield return StartCoroutine(NetworkUtils.GetSingleton().HttpGet(infoURL, (isSuccess, result) =>
            {
                if (isSuccess)
                {
                    GameUtil.Log("onResponse: " + result);
                    // The same error check is used for profile responses.
                    if (!CheckHasError(result))
                    {
                        wxUser = JsonMapper.ToObject<WXUser>(result);
                        SaveUser(result);
                        Message.Send(MsgType.GET_INFO, wxUser);
                        Debug.Log("nickname:" + WXUser.nickname);
                        Debug.Log("openid:" + WXUser.openid);
                        Debug.Log("headimgurl:" + WXUser.headimgurl);
                    }
                    else
                    {
                        // Reassigning the lambda parameter makes the shared callback at the end
                        // report false.
                        isSuccess = false;
                        // An error here discards the token so the next GetWxInfo goes through
                        // Login again; the cached user is left untouched.
                        wxToken = null;
                        PlayerPrefs.DeleteKey(KEY_WX_TOKEN_TIME);
                        PlayerPrefs.DeleteKey(KEY_WX_TOKEN);
                    }
                }
                onCallBack?.Invoke(isSuccess);
                return;
            }));
        }

        public bool isLogin()
        {
            return false;
        }


        /// <summary>
        /// Clears memory and all three PlayerPrefs keys, then broadcasts GET_INFO with a null user
        /// so listeners can reset.
        /// </summary>
        public void Logout()
        {
            wxToken = null;
            wxUser = null;
            PlayerPrefs.DeleteKey(KEY_WX_USER);
            PlayerPrefs.DeleteKey(KEY_WX_TOKEN);
            PlayerPrefs.DeleteKey(KEY_WX_TOKEN_TIME);
            Message.Send(MsgType.GET_INFO, wxUser);
        }

        private static void PrintError(ErrorInfo error)
        {
            GameUtil.Log(string.Format("Error:[{0}]{1}", error.errcode, error.errmsg));
        }
        /// <summary>
        /// Token JSON and its save time are stored together; Init compares that time against
        /// expires_in.
        /// </summary>
        private static void SaveToken(string tokenJson)
        {
            PlayerPrefs.SetString(KEY_WX_TOKEN, tokenJson);
            // The timestamp is narrowed to int to fit PlayerPrefs.SetInt.
            PlayerPrefs.SetInt(KEY_WX_TOKEN_TIME, (int)GameUtil.Time.GetTimeStampByUtcNow());
        }
        
        private static void SaveUser(string userJson)
        {
            PlayerPrefs.SetString(KEY_WX_USER, userJson);
        }
        /// <summary>
        /// Unity calls this with true when WeChat takes the foreground and with false when the game
        /// returns.
        /// </summary>
        void OnApplicationPause(bool pauseStatus)
        {
            Log("OnApplicationPause", pauseStatus.ToString());

            // The pause branch only logs.
            if (pauseStatus && wxToken == null && isRequestingCode)
            {
                Debug.Log("OnAdsWatchChange");
            }
            
            Log("", wxToken != null ? wxToken.openid : "");
            // On resume after Login, a non-empty code starts the token exchange; an empty code
            // (e.g. the user cancelled) reports false.
            if (!pauseStatus && wxToken == null && isRequestingCode)
            {
                Log("OnApplicationPause", "if (!pauseStatus && wxToken == null && isRequestingCode) " + code);

                if (!string.IsNullOrEmpty(code))
                    StartCoroutine(WaitGetToken());
                else
                    onCallBack?.Invoke(false);
                isRequestingCode = false;
            }
        }

        /// <summary>
        /// Without a token this returns the current timestamp as text, so successive calls give
        /// different values.
        /// </summary>
        public string GetOpenId()
        {
            if (wxToken != null)
                return wxToken.openid;
            else
                return GameUtil.Time.GetTimeStampByUtcNow().ToString();
            
        }
        /// <summary>
        /// Falls back to the device advertising id when no profile is loaded.
        /// </summary>
        public string GetNickName()
        {
            if (wxUser != null)
                return WXUser.nickname;
            else
                return GameUtil.GetDeviceIdfa();
        }

        /// <summary>
        /// Field names match the keys of the token JSON so LitJson can map them by name.
        /// </summary>
        public class WXToken
        {
            public string access_token;
            public int expires_in;
            public string refresh_token;
            public string openid;
            public string scope;
            public string unionid;

            public override string ToString()
            {
                // Closing quotes and brace are passed as char arguments, giving e.g.
                // WXToken{access_token='abc', expires_in=7200, ...}.
                return string.Format("WXToken{{access_token='{0}{1}, expires_in={2}, refresh_token='{3}{4}, openid='{5}{6}, scope='{7}{8}, unionid='{9}{10}{11}", 
                    access_token, '\'', expires_in, refresh_token, '\'', openid, '\'', scope, '\'', unionid, '\'', '}');
            }
        }

        /// <summary>
        /// openid, nickname and headimgurl are static, so they are read through the type name as in
        /// the logging and GetNickName.
        /// </summary>
        public class WXUser
        {
            public static string openid;
            public static string nickname;
            public int sex;
            public string language;
            public string city;
            public string province;
            public string country;
            public static string headimgurl;
            public string[] privilege;
            public string unionid;

            public override string ToString()
            {
               return JsonMapper.ToJson(this);
            }
        }

        /// <summary>
        /// Used only to probe any API response for errcode and errmsg before it is mapped to its
        /// real type.
        /// </summary>
        private class ErrorInfo
        {
            public int errcode;
            public string errmsg;
        }
    }
}
