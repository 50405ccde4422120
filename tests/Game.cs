// Test helper: a fresh engine, prefs file and server stand-in per test, the start's scenes, its typed lines, and the log.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    /// <summary>
    /// The local game server, kept between Start calls when keepPrefs is true so its balances and
    /// fields carry over a restart; with fresh prefs it is stopped and a new one is made.
    /// </summary>
    public static GameServer.Server server;
    /// <summary>
    /// Receives everything written to Console once Start redirects it; it is cleared at each Start,
    /// so Log holds only what the current run wrote.
    /// </summary>
    static readonly StringWriter log = new StringWriter();
    public static string Url;

    public static string Log => log.ToString();

    /// <summary>
    /// The order matters: the engine and console are reset first, then prefs and server, then the
    /// static game state, and only then is the scene loaded, which reads the server URL and the
    /// prefs.
    /// </summary>
    public static void Start(string scene = "SampleScene", bool keepPrefs = false, bool withServer = true)
    {
        EngineHost.Reset();
        Console.SetOut(log);
        log.GetStringBuilder().Clear();
        if (!keepPrefs)
            PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");
        // With keepPrefs the existing server is reused, so a restarted game reads the data saved
        // before the restart; a new one is made only when prefs are fresh or no server exists yet.
        if (!keepPrefs || server == null)
        {
            server?.Stop();
            // Binding to port 0 lets the system choose a free port; the listener is stopped at
            // once so the server can bind that port itself.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new GameServer.Server(port);
            // With withServer false the server exists but is not started, so requests fail until a
            // test calls server.Start.
            if (withServer)
                server.Start();
            Url = "http://127.0.0.1:" + port + "/";
        }
        // The ad and config libraries keep plain static state past the engine's objects: start it afresh.
        foreach (var t in typeof(AdManager).GetNestedTypes().Append(typeof(AdManager)).Append(typeof(NumberHelper)))
            typeof(SimpleSingleton<>).MakeGenericType(t).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(ADDefine).GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        NumberConfig.Init("");
        // Both last-shown times are set to -int.MaxValue, as far back as an int allows.
        AdTool.inst.lastShowSplashTime = AdTool.inst.lastShowIntTime = -int.MaxValue;
        AdTool.inst.IsRewardUnlock = true;
        TGameData.NextLevel = 0;
        Scenes.ServerUrl = Url;
        Scenes.Register();
        SceneManager.LoadScene(scene);
        EngineHost.Frame(0.02f);
    }

    public static void Login() => Run("press LoginWin.WeChatBtn", "wait 0.5");

    public static void Run(params string[] lines)
    {
        foreach (var l in lines)
            Program.Command(l);
    }

    public static GameObject Find(string name) => Program.Find(name);

    /// <summary>
    /// Every game component is looked up on the object named 脚本载体.
    /// </summary>
    public static T Get<T>() where T : Component => Find("脚本载体").GetComponent<T>();

    // What the server stand-in holds now, asked the way the game asks it.
    public static string Server(string api, string query = "")
    {
        using var http = new HttpClient();
        return http.GetStringAsync(Url + "api/" + api + "?openid=" + query).Result;
    }

    public static void Post(string api, string form)
    {
        using var http = new HttpClient();
        // EnsureSuccessStatusCode throws on a non-success status, so a failed setup request stops
        // the test before the game runs.
        http.PostAsync(Url + "api/" + api, new StringContent("openid=&" + form, System.Text.Encoding.UTF8, "application/x-www-form-urlencoded")).Result.EnsureSuccessStatusCode();
    }
}
