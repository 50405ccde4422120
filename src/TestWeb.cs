/*
 * Talks to the game server for one player. Login reads the player's openid, then starts coroutines
 * that fetch gold, fertilizer, inventory, sign-in days, land statuses and the scarecrow count, and
 * it downloads the avatar. Each request signs itself with a SHA-1 token built from a fixed prefix,
 * the openid and a Unix-second timestamp. Results land in static fields or on sibling components
 * (Manure, DailyTask, Warehouse, sow, Lock, Test), so other scripts can read them without a
 * reference. The public *Update methods start POST coroutines, and the gold and fertilizer posts
 * send a running total rather than the change. Requests run in parallel, so their replies can
 * arrive in any order.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using ThirdInnerSdk;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class TestWeb : MonoBehaviour
{
    /// <summary>
    /// Shared gold total: GetGold sets it from the server, PostGold raises or lowers it, and Update
    /// draws it to textMoney every frame.
    /// </summary>
    public static int money;//玩家金币数量
    /// <summary>
    /// Product counts for productType 1. GetplayerProduct fills them from fixed positions in the
    /// reply's data array, and Warehouse.Geng copies them to the UI.
    /// </summary>
    public static int BCnum;//白菜
    public static int HLBnum;//胡萝卜
    public static int NGnum;//南瓜
    public static int YMnum;//玉米
    public static int XHSnum;//西红柿
    public static int QZnum;//茄子
    public static int Yangnum;//羊
    public static int Yunum;//鱼
    public static int Jinum;//鸡
    /// <summary>
    /// Second set of counts. GetplayerProduct1 fills them from the productType 2 reply using the
    /// same index layout, then calls Test.GEngTime.
    /// </summary>
    public static int BCnum1;//白菜
    public static int HLBnum1;//胡萝卜
    public static int NGnum1;//南瓜
    public static int YMnum1;//玉米
    public static int XHSnum1;//西红柿
    public static int QZnum1;//茄子
    public static int Yangnum1;//羊
    public static int Yunum1;//鱼
    public static int Jinum1;//鸡
    public Text textMoney;//金币ui显示
    /// <summary>
    /// Filled by Getscarecrow; Postscarecrow sends a quantity without changing it.
    /// </summary>
    public static int ScarecrowNum;
    /// <summary>
    /// Has no texture until GetSprite succeeds, and Update shows the image fallback while it is
    /// empty.
    /// </summary>
    public RawImage raw;//头像图片
    public Image image;
    /// <summary>
    /// Land statuses from GetField, parsed from each entry's status value; Fie turns a 3 into 2
    /// when no matching *_time key exists in PlayerPrefs.
    /// </summary>
    public static int BCField;//1str=Bai cai
    public static int HLBField;//2 str=HuLuoBo
    public static int XHSField;//3 str=XiHongShi
    public static int QZField;//4 str=QieZi
    public static int NGField;//5 str=NanGua
    public static int YMField;//6 str=YuMi
    public static int JIField;//7 str=Chicken
    public static int YANGField;//8 str=Sheep
    public static int YVField;//9 str=Fish

    /// <summary>
    /// Every endpoint path is appended without a separator, so this base must end with a slash.
    /// </summary>
    public string serverUrl = "http://203.0.113.10:8988/";//游戏服务器地址
    /// <summary>
    /// Copied from the SDK user in Login; each request reads it as soon as its coroutine starts, so
    /// Login must set it first.
    /// </summary>
    private string OpenID;
    /// <summary>
    /// Set only when GetGold succeeds. PostGold waits on it so that a change is added to the
    /// server's total, not to zero; if the fetch fails it stays false and pending gold posts keep
    /// waiting.
    /// </summary>
    private bool goldLoaded;//金币已从服务器获取

    public void Awake()
    {
    }

    public void Login()
    {
        // StartCoroutine runs each body up to its first yield at once, and the URL and token are
        // built before that yield, so OpenID has to be assigned before the calls below.
        OpenID = WeiXinSDK.WXUser.openid;
        StartCoroutine(LoginWait());
        StartCoroutine(GetGold());//获取金币
        StartCoroutine(GetManure());// 获取肥料数量
        StartCoroutine(GetplayerProduct());// 获取仓库
        StartCoroutine(GetplayerProduct1());//库存
        StartCoroutine(GetDays());// 获取天数
        StartCoroutine(GetField());//土地状态
        StartCoroutine(Getscarecrow());//稻草人
        GetSpriteUpdate();//头像
        // Called directly, not as a coroutine, right after the requests are started, so it runs
        // before any of their replies is handled.
        GetComponent<Test>().NZWTime();//作物下载

    }
    /// <summary>
    /// amount is a change, positive or negative; PostGold adds it to money once gold has loaded.
    /// </summary>
    public void MoneyUpdate(int amount)
    {
        StartCoroutine(PostGold(amount));

    }
    /// <summary>
    /// amount is a change; PostManure adds it to Manure.manureNum and sends the total.
    /// </summary>
    public void ManureUpdate(int amount)
    {
        StartCoroutine(PostManure(amount));
    }
    /// <summary>
    /// amount is added to DailyTask.signinDay and the new total is sent.
    /// </summary>
    public void DaysUpdate(int amount)
    {
        StartCoroutine(PostDays(amount));
    }
    //更新土地状态
    public void UpDatePostField(int productId, int status)
    {
        // Sends status as given; the matching static field such as BCField is left unchanged here.
        StartCoroutine(PostField(productId, status));
    }
    public void PlayerProductUpdate(int productId, int quantity)
    {
        // quantity is sent as the stored amount, not as a change, and no static count is updated
        // locally.
        StartCoroutine(PostplayerProduct(productId, quantity));
    }
    public void PlayerProductUpdate1(int productId, int quantity)
    {
        // Same endpoint and form as PlayerProductUpdate; only the logging differs.
        StartCoroutine(PostplayerProduct1(productId, quantity));
    }
    public void GetSpriteUpdate()
    {
        StartCoroutine(GetSprite());
    }
    public void ScarecrowUpdate(int quantity)
    {
        StartCoroutine(Postscarecrow(quantity));
    }
    void Update()
    {
        // Redrawn every frame, so changes to the static money appear without an explicit refresh.
        textMoney.text = money.ToString();
        // The image acts as a placeholder while no avatar texture has been loaded.
        if (raw.texture == null)
        {
            image.gameObject.SetActive(true);
        }
        else
        {
            image.gameObject.SetActive(false);
        }
    }
    //下载微信头像
    private IEnumerator GetSprite()
    {
        // Requests the avatar at the SDK user's headimgurl, which DownloadHandlerTexture decodes
        // into a texture.
        UnityWebRequest webRequest = UnityWebRequest.Get(WeiXinSDK.WXUser.headimgurl);
        DownloadHandlerTexture texture = new DownloadHandlerTexture();
        webRequest.downloadHandler = texture;
        yield return webRequest.SendWebRequest();
        // On failure raw keeps its previous texture, so the placeholder stays visible.
        if (!webRequest.isNetworkError && !webRequest.isHttpError)
        {
            raw.texture = texture.texture;
            // Full white, opaque tint so the texture is drawn with its own colors.
            raw.color = new Color(1, 1, 1, 1);
        }
    }
    // 更新土地状态
    IEnumerator PostField(int productId, int status)
    {
        // The POST form carries the same openid, token and timestamp trio as every other request,
        // plus productId and status.
        var url =serverUrl+ "api/game_farmland";
        var openid = OpenID;
        var time = GetTime();
        // The token is the lowercase hex SHA-1 of prefix + openid + timestamp, and the same
        // timestamp value goes into the form alongside it.
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        Debug.Log("更新土地参数: openid=" + openid + ",productId=" + productId + ",status=" + status);
        WWWForm form = new WWWForm();
        form.AddField("openid", openid);
        form.AddField("token", token);
        form.AddField("timestamp", time.ToString());
        form.AddField("productId", productId);
        form.AddField("status", status);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            Debug.Log(www.error);//万一报错进入空请求的话
            yield break;
        }
        else
        {//返回请求结果
            Debug.Log(www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            // IsBoolean is checked before the cast, so a non-boolean isSuccess skips the success
            // branch instead of failing the cast.
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("更新成功");//返回请求成功的数据

        }
    }
    //GET请求土地状态
    IEnumerator GetField()
    {
        var url = serverUrl + "api/game_farmland?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        // Sends the same openid, token and timestamp as the POSTs, but as query parameters.
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time;
        Debug.Log("获取土地url" + url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            Debug.Log(www.error);//万一报错进入空请求的话
        }
        else
        {//返回请求结果
            Debug.Log("获取土地:" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
              // Logs the first nine entries; data needs at least nine elements here and in the
              // assignments below.
              for(int i = 0; i < 9; i++)
				{
                    Debug.Log("土地"+j["data"][i]["status"]);
				}
                // Status values go through ToString and int.Parse, which accepts a number or a
                // numeric string. The data index picks the plot: 0 is BCField, 1 is HLBField and 2
                // is XHSField.
                BCField = int.Parse(j["data"][0]["status"].ToString());//返回数据为  string 类型
                Debug.Log("获取土地B CField:"+ BCField);
                HLBField = int.Parse(j["data"][1]["status"].ToString());
                XHSField = int.Parse(j["data"][2]["status"].ToString());
                // QZField reads index 4 and NGField reads index 3, the reverse of their
                // declaration order.
                QZField = int.Parse(j["data"][4]["status"].ToString());
                NGField = int.Parse(j["data"][3]["status"].ToString());
                YMField = int.Parse(j["data"][5]["status"].ToString());
                JIField = int.Parse(j["data"][6]["status"].ToString());
                YANGField = int.Parse(j["data"][7]["status"].ToString());
                YVField = int.Parse(j["data"][8]["status"].ToString());
                // sow.PlayerPrefsKey and Lock.LockZhuangTai run once with the server statuses,
                // then again after Fie may have changed some 3s to 2.
                GetComponent<sow>().PlayerPrefsKey();
                GetComponent<Lock>().LockZhuangTai();
                Fie();//没有计时记录的状态3改为2
                GetComponent<sow>().PlayerPrefsKey();
                GetComponent<Lock>().LockZhuangTai();//焕活作物状态

            }
        }
    }
    //状态重赋值or改状态
    public void Fie()
    {
        // For each plot, a status of 3 becomes 2 when PlayerPrefs has no *_time key for that crop;
        // other statuses, and a 3 with a saved key, stay as they are. Example: BCField 3 with no
        // BaiCai_time gives 2, and with the key it stays 3.
        if (!PlayerPrefs.HasKey("BaiCai_time") && BCField == 3)
        {
            BCField = 2;
        }
        if (!PlayerPrefs.HasKey("HuLuoBo_time") && HLBField == 3)
        {
            HLBField = 2;
        }
        if (!PlayerPrefs.HasKey("XiHongShi_time") && XHSField == 3)
        {
            XHSField = 2;
        }
        if (!PlayerPrefs.HasKey("QieZi_time") && QZField == 3)
        {
            QZField = 2;
        }
        if (!PlayerPrefs.HasKey("NanGua_time") && NGField == 3)
        {
            NGField = 2;
        }
        if (!PlayerPrefs.HasKey("Chicken_time") && JIField == 3)
        {
            JIField = 2;
        }
        if (!PlayerPrefs.HasKey("Sheep_time") && YANGField == 3)
        {
            YANGField = 2;
        }
        // YMField is checked against the YvMi_time key.
        if (!PlayerPrefs.HasKey("YvMi_time") && YMField == 3)
        {
            YMField = 2;
        }
        if (!PlayerPrefs.HasKey("Fish_time") && YVField == 3)
        {
            YVField = 2;
        }
    }
    //时间戳
    private long GetTime()
    {
        // Whole seconds since 1970-01-01 from UtcNow; Convert.ToInt64 rounds the fractional
        // TotalSeconds to the nearest value, so 90.6 s gives 91.
        return Convert.ToInt64((DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds);
    }
    //签名认证
    public static string SHA1Encryption(string str)
    {
        // Hashes the UTF-8 bytes with SHA-1 and joins them as two lowercase hex digits per byte:
        // 20 bytes give a 40-character string, and a byte of 10 becomes 0a.
        SHA1 sha1 = SHA1.Create();
        var sourceBytes = Encoding.UTF8.GetBytes(str);
        var hashBytes = sha1.ComputeHash(sourceBytes);
        return string.Join("", hashBytes.Select(b => b.ToString("x2")).ToArray());
    }
    //GET请求肥料
    IEnumerator GetManure()
    {
        var url = serverUrl + "api/game_fertilizer?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
        }
        else
        {//返回请求结果
            Debug.Log("获取肥料:" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                // data is cast straight to int, so it must be a JSON integer; a failed request
                // leaves manureNum as it was.
                GetComponent<Manure>().manureNum = (int)j["data"];
            }
        }
    }
    //POST提交肥料数量
    IEnumerator PostManure(int amount)
    {
        var url =serverUrl+ "api/game_fertilizer";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("openid", openid);
        form.AddField("token", token);
        form.AddField("timestamp", time.ToString());
        // The local count changes before the request is sent and is kept even if the request
        // fails. Example: manureNum 5 and amount -2 give 3, which is stored and posted.
        int manure = GetComponent<Manure>().manureNum + amount;
        GetComponent<Manure>().manureNum = manure;
        form.AddField("quantity", manure);
        Debug.Log("更新土地参数: openid=" + openid + ",quantity=" + manure);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("更新肥料成功");//返回请求成功的数据

        }
    }

    // 获取金币
    IEnumerator GetGold()
    {
        var url = serverUrl + "api/game_money?";
        var openid = OpenID;
        Debug.Log("获取金币openid:" + openid);
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time;
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
        }
        else
        {//返回请求结果
            Debug.Log("获取金币数量：" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                // Gold is written to DailyTask's instance and to the static money before
                // goldLoaded opens the gate for PostGold.
                int ma = (int)j["data"];
                DailyTask.m_instance.money = ma;
                money = ma;
                goldLoaded = true;
                Debug.Log("获取金币数量：" + ma);

            }
        }
    }
    //更改金币
    IEnumerator PostGold(int amount)
    {
        // Polls once per frame until GetGold has stored the server total.
        while (!goldLoaded)//总数要从服务器金币算起
            yield return null;
        var url =serverUrl+ "api/game_money";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("openid", openid);
        form.AddField("token", token);
        form.AddField("timestamp", time.ToString());
        // Sends the new total: money 100 with amount -30 posts 70. money is read and written with
        // no yield in between, so concurrent posts each add to the latest total.
        int Mon = money + amount;
        money = Mon;
        form.AddField("quantity", Mon);
        Debug.Log("更新金币参数: openid=" + openid + ",quantity=" + Mon);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            Debug.Log("更新金币:" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("更新金币成功");//返回请求成功的数据

        }
    }

    //GET连续登陆天数
    IEnumerator GetDays()
    {
        var url = serverUrl + "api/game_signin?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time;
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            Debug.Log(www.error);
            Debug.Log("当前连续登陆天数更新失败");
        }
        else
        {//返回请求结果
            Debug.Log("获取连续登陆天数" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                // Cast to int, so data must be a JSON integer; the count goes to
                // DailyTask.signinDay.
                int days = (int)j["data"];
                GetComponent<DailyTask>().signinDay = days;
                Debug.Log(days + "：当前连续登陆天数");
            }
        }
    }
    //POST连续登陆天数
    IEnumerator PostDays(int amount)
    {
        var url =serverUrl+ "api/game_signin";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("openid", openid);
        form.AddField("token", token);
        form.AddField("timestamp", time.ToString());
        // signinDay is raised locally first, and the new total, not amount, is posted as days.
        GetComponent<DailyTask>().signinDay += amount;
        form.AddField("days", GetComponent<DailyTask>().signinDay);
        Debug.Log("更新天数参数: openid=" + openid + ",quantity=" + GetComponent<DailyTask>().signinDay);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            Debug.Log("更新天数:" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("更新天数成功");//返回请求成功的数据
        }
    }

    // 上传玩家仓库
    IEnumerator PostplayerProduct(int productId, int quantity)
    {
        // Posts an absolute quantity for one productId; the reply is only logged.
        var url = serverUrl + "api/game_playerProduct";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("openid", openid);
        form.AddField("timestamp", time.ToString());
        form.AddField("productId", productId);
        form.AddField("quantity", quantity);
        Debug.Log("更新库存参数: openid=" + openid + ",productId=" + productId + ",quantity=" + quantity);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            Debug.Log(www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("更新库存成功");//返回请求成功的数据

        }
    }
    //获取玩家库存
    IEnumerator GetplayerProduct()
    {
        var url = serverUrl + "api/game_playerProduct?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        // productType 1 selects the set mapped onto BCnum through Yunum.
        int productType = 1;
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time + "&productType=" + productType;
        Debug.Log("获取库存url" + url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            Debug.Log("作物" + www.error);
        }
        else
        {//返回请求结果
            Debug.Log("获取库存:" + www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                BCnum = int.Parse(j["data"][0]["quantity"].ToString());//返回数据为  string 类型
                HLBnum = int.Parse(j["data"][1]["quantity"].ToString());
                XHSnum = int.Parse(j["data"][2]["quantity"].ToString());
                // Here NGnum takes index 4 and QZnum index 3, while GetField reads NGField from 3
                // and QZField from 4.
                NGnum = int.Parse(j["data"][4]["quantity"].ToString());
                QZnum = int.Parse(j["data"][3]["quantity"].ToString());
                YMnum = int.Parse(j["data"][5]["quantity"].ToString());
                Jinum = int.Parse(j["data"][6]["quantity"].ToString());
                Yangnum = int.Parse(j["data"][7]["quantity"].ToString());
                Yunum = int.Parse(j["data"][8]["quantity"].ToString());
                // Warehouse.Geng copies these statics into its own counts and texts, so it must
                // run after all nine are set.
                GetComponent<Warehouse>().Geng();
            }
        }
    }
    //  上传动物数量
    IEnumerator PostplayerProduct1(int productId, int quantity)
    {
        var url = serverUrl + "api/game_playerProduct";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("openid", openid);
        form.AddField("timestamp", time.ToString());
        form.AddField("productId", productId);
        form.AddField("quantity", quantity);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {

            }
        }
    }
    // 获取动物数量
    IEnumerator GetplayerProduct1()
    {
        var url = serverUrl + "api/game_playerProduct?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        // productType 2 fills the *1 fields with the same index layout as productType 1.
        int productType = 2;
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time + "&productType=" + productType;
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
        }
        else
        {//返回请求结果
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                BCnum1 = int.Parse(j["data"][0]["quantity"].ToString());//返回数据为  string 类型
                HLBnum1 = int.Parse(j["data"][1]["quantity"].ToString());
                XHSnum1 = int.Parse(j["data"][2]["quantity"].ToString());
                NGnum1 = int.Parse(j["data"][4]["quantity"].ToString());
                QZnum1 = int.Parse(j["data"][3]["quantity"].ToString());
                YMnum1 = int.Parse(j["data"][5]["quantity"].ToString());
                Jinum1 = int.Parse(j["data"][6]["quantity"].ToString());
                Yangnum1 = int.Parse(j["data"][7]["quantity"].ToString());
                Yunum1 = int.Parse(j["data"][8]["quantity"].ToString());
                // Test.GEngTime is called only after all nine *1 values are set.
                GetComponent<Test>().GEngTime();
            }
        }
    }



    /// <summary>
    /// Posts the player record with a fixed name. It runs alongside the GET coroutines from Login,
    /// so those reads are not held back until it answers.
    /// </summary>
    IEnumerator LoginWait()
    {
        var url = serverUrl + "api/game_player";
        var openid = OpenID;
        Debug.Log("登录后的openid:" + openid);
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        Debug.Log(url);
        Debug.Log("time=" + time);
        WWWForm form = new WWWForm();
        form.AddField("openid", openid);
        form.AddField("token", token);
        form.AddField("timestamp", time.ToString());
        form.AddField("name", "farmer");
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            Debug.Log(www.error);//万一报错进入空请求的话
           
        }
        else
        {//返回请求结果
            Debug.Log(www.downloadHandler.text);
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
                Debug.Log("登录成功");//返回请求成功的数据
        }
    }
    /// <summary>
    /// Posts the scarecrow quantity as given; ScarecrowNum is not changed, and the reply is parsed
    /// but not acted on.
    /// </summary>
    IEnumerator Postscarecrow(int quantity)
    {
        var url = serverUrl + "api/game_scarecrow";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        WWWForm form = new WWWForm();
        form.AddField("token", token);
        form.AddField("openid", openid);
        form.AddField("timestamp", time.ToString());
        form.AddField("quantity", quantity);
        UnityWebRequest www = UnityWebRequest.Post(url, form);
        yield return www.SendWebRequest();//延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
            yield break;
        }
        else
        {//返回请求结果
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {

            }
        }
    }
    /// <summary>
    /// Reads data through ToString and int.Parse, so either a number or a numeric string works.
    /// </summary>
    IEnumerator Getscarecrow()//获取稻草人
    {
        var url = serverUrl + "api/game_scarecrow?";
        var openid = OpenID;
        var time = GetTime();
        var token = SHA1Encryption("YOUR_TOKEN_SALT" + openid + time);
        url = url + "openid=" + openid + "&token=" + token + "&timestamp=" + time;
        Debug.Log(url);
        UnityWebRequest www = UnityWebRequest.Get(url);
        yield return www.SendWebRequest();
        //延迟函数
        if (www.isHttpError || www.isNetworkError)
        {//连接错误  或者http错误 返回当前的错误信息
        }
        else
        {//返回请求结果
            JsonData j = JsonMapper.ToObject(www.downloadHandler.text);
            if (j["isSuccess"].IsBoolean && (bool)j["isSuccess"])
            {
                Debug.Log("稻草人" + j["data"]);
                ScarecrowNum = int.Parse(j["data"].ToString());
            }
        }
    }



}
