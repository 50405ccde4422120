// The start: does Unity's part (scenes, frames, input) and reads typed lines on standard input.
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // UTF-8 output, so Chinese object names and texts print intact.
        Console.OutputEncoding = Encoding.UTF8;
        string server = Arg(args, "--server", null);
        PlayerPrefs.FilePath = Arg(args, "--prefs", "PlayerPrefs.json");
        GameServer.Server local = null;
        if (server == null)
        {
            // Port 0 lets the system pick a free loopback port; the listener is stopped so the
            // local game server can bind that port.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            local = new GameServer.Server(port);
            local.Start();
            server = "http://127.0.0.1:" + port + "/";
        }
        // Set before Register, which builds the remote config address from it.
        Scenes.ServerUrl = server;
        Scenes.Register();
        SceneManager.LoadScene(0);
        EngineHost.Frame(0.02f);
        string line;
        // Reads until end of input or until a command returns false.
        while ((line = Console.ReadLine()) != null && Command(line.Trim()))
        {
        }
        // Quit hooks run while the local server is still up; it is stopped last.
        EngineHost.SendApplicationQuit();
        local?.Stop();
        return 0;
    }

    static string Arg(string[] args, string name, string def)
    {
        int i = Array.IndexOf(args, name);
        // A flag given as the last word, with no value after it, falls back to the default.
        return i >= 0 && i + 1 < args.Length ? args[i + 1] : def;
    }

    /// <summary>
    /// Returns false only for quit. net, press and click are followed by one 0.02 s frame; wait,
    /// show and unknown words are not. A missing argument word throws.
    /// </summary>
    public static bool Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0)
            return true;
        switch (w[0])
        {
            case "quit":
                return false;
            case "wait":
                EngineHost.Run(float.Parse(w[1]));
                return true;
            case "net":
                // Any word other than off means reachable.
                Application.internetReachability = w[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
                break;
            case "show":
                Show(Find(w[1]), "");
                return true;
            case "press":
                Find(w[1]).GetComponent<Button>().onClick.Invoke();
                break;
            case "click":
                var go = Find(w[1]);
                // The form is Component.Method with an optional int argument; the method is looked
                // up by public name on the first component whose type name matches.
                var parts = w[2].Split('.');
                var c = go.GetComponents<MonoBehaviour>().First(m => m.GetType().Name == parts[0]);
                c.GetType().GetMethod(parts[1]).Invoke(c, w.Length > 3 ? new object[] { int.Parse(w[3]) } : null);
                break;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                return true;
        }
        EngineHost.Frame(0.02f);
        return true;
    }

    public static GameObject Find(string name)
    {
        // First match by name; throws when there is none, so show or press of a missing object
        // throws too.
        return EngineHost.AllObjects.FirstOrDefault(g => g.name == name) ?? throw new ArgumentException("no object " + name);
    }

    static void Show(GameObject go, string indent)
    {
        // One line per object with its listed component values, children indented two spaces per
        // level, inactive ones included.
        var sb = new StringBuilder(indent + go.name + (go.activeSelf ? " [on]" : " [off]"));
        foreach (var c in go.GetComponents<Component>())
        {
            if (c is Text t) sb.Append(" text=\"" + t.text + "\"");
            if (c is Slider s) sb.Append(" slider=" + s.value + "/" + s.maxValue);
            if (c is Image i && i.sprite != null) sb.Append(" sprite=" + i.sprite.name);
            if (c is RawImage r && r.texture != null) sb.Append(" texture=" + r.texture.name);
            if (c is Button b) sb.Append(" button=" + (b.enabled ? "enabled" : "disabled"));
            if (c is Toggle g) sb.Append(" toggle=" + g.isOn);
        }
        Console.WriteLine(sb);
        for (int k = 0; k < go.transform.childCount; k++)
            Show(go.transform.GetChild(k).gameObject, indent + "  ");
    }
}
