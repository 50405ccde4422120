// The start's scenes and prefabs: what the Unity editor's scene files would hold, built in code.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Replaced by the start's server address before Register runs.
    /// </summary>
    public static string ServerUrl = "http://127.0.0.1:8988/";

    // Inspector sizes of the serialized arrays.
    static readonly Dictionary<string, int> Sizes = new Dictionary<string, int>
    {
        { "AudioManager1.sprites", 2 }, { "DailyTask.Everydaysliders", 6 }, { "DailyTask.EverydayNum", 6 },
        { "DailyTask.buttons", 5 }, { "Debris.suiPian", 42 }, { "Debris.tujiansuiPian", 42 },
        { "FirstGame.FirstPanel", 7 }, { "Lock.moneyBubbless", 8 }, { "Lock.lockBubbless", 8 },
        { "Lock.bubbless", 8 }, { "Manure.buttons", 5 }, { "Selling.suiPianImage", 9 },
        { "sow.lockImage", 8 }, { "sow.bubbles", 8 }, { "SceneLoadingView.hintIcons", 3 },
    };

    /// <summary>
    /// All farm scripts share one object, so their GetComponent calls on each other and
    /// GameObject.Find("脚本载体") both reach them.
    /// </summary>
    static readonly Type[] FarmScripts =
    {
        typeof(TestWeb), typeof(Test), typeof(sow), typeof(Lock), typeof(DailyTask), typeof(Manure), typeof(Jump),
        typeof(Warehouse), typeof(GGGGG), typeof(MoneyAnimation), typeof(Debris), typeof(Box), typeof(ReQiBall),
        typeof(Selling), typeof(DayTask), typeof(Baicai), typeof(HuLuoBo), typeof(XiHongShi), typeof(QieZi),
        typeof(NanGua), typeof(YvMi), typeof(Fish), typeof(Chicken), typeof(Sheep),
    };

    public static void Register()
    {
        // {ProjectName} stays in the address as written.
        NumberHelper.RemoteConfigUrl = ServerUrl + "admin/main/{ProjectName}/";
        // The launcher is built only when its scene is loaded.
        SceneManager.AddScene(LocalGlobalSetting.SCENE_LAUNCHER, () => Fill(Build("GameLauncher", typeof(GameLauncher), typeof(LaunchView))));
        SceneManager.AddScene(LocalGlobalSetting.SCENE_HOME, Farm);
        EngineHost.BeginLoad();
        // contextTxt exists only after Prefab has filled TipView, so the fitter is added
        // afterwards.
        Prefab(UI.UIType.TipView.Path, typeof(TipView), typeof(Animator)).GetComponent<TipView>().contextTxt.gameObject.AddComponent<ContentSizeFitter>();
        Prefab(UI.UIType.PauseView.Path, typeof(PauseView), typeof(Animator));
        var setting = Build("SettingView", typeof(SettingView), typeof(Animator));
        Fill(setting);
        // Fill has already run and created the ToggleGroup the toggles go under; the first group
        // found is used.
        foreach (var n in new[] { "Girl", "Boy" })   // the avatar toggles under their group, girl first
            Build("SettingView." + n, typeof(Toggle)).transform.parent = setting.GetComponentsInChildren<ToggleGroup>()[0].transform;
        // Registered by hand rather than through Prefab because the toggles are added after Fill.
        Resources.Register(UI.UIType.SettingView.Path, setting);
        Prefab(UI.UIType.SceneLoadingView.Path, typeof(SceneLoadingView));
        Prefab(UI.UIType.DialogView.Path, typeof(DialogView));
        var nativeAd = Build("NativeAd", typeof(UGUINativeAdRoot), typeof(Canvas), typeof(CanvasScaler));
        var card = Build("NativeAd.LevelComplete", typeof(UGUINativeAdUI));
        // The card is parented before Fill, which covers the root and everything under it, so the
        // card is wired too.
        card.transform.parent = nativeAd.transform;
        card.GetComponent<UGUINativeAdUI>().nativeAdType = NativeAdType.LevelComplete;
        Fill(nativeAd);
        Resources.Register("Prefabs/NativeAd", nativeAd);
        EngineHost.EndLoad();
    }

    static GameObject Prefab(string path, params Type[] scripts)
    {
        // The object is named after the last path segment; a path with no slash keeps the whole
        // path, since LastIndexOf gives -1.
        var go = Build(path.Substring(path.LastIndexOf('/') + 1), scripts);
        Fill(go);
        Resources.Register(path, go);
        return go;
    }

    static void Farm()
    {
        var coin = Build("Coin", typeof(MoneyMove));
        var carrier = Build("脚本载体", FarmScripts);
        Build("AudioManager1", typeof(AudioManager1));
        Build("LoginWin", typeof(LoginWin));
        var setWin = Build("SetWin", typeof(SetWin));
        Build("FirstGame", typeof(FirstGame));
        Build("Dian", typeof(Dian));
        Build("network", typeof(network));
        // Coin is assigned before Fill, which leaves set fields alone, so moneyAnimation keeps
        // this object.
        Resources.Register("Prefabs/Coin", coin);
        carrier.GetComponent<MoneyAnimation>().moneyAnimation = coin;
        Fill(carrier);
        // Runs after Fill, so each sow field ending in Manure already holds a GameObject to put a
        // button on.
        foreach (var f in typeof(sow).GetFields().Where(f => f.Name.EndsWith("Manure")))
            ((GameObject)f.GetValue(carrier.GetComponent<sow>())).AddComponent<Button>();   // the fertilise buttons
        // Placeholder GameObjects start inactive; this canvas has to be switched on.
        carrier.GetComponent<MoneyAnimation>().canvas.SetActive(true);
        carrier.GetComponent<TestWeb>().textMoney.gameObject.tag = "Money";
        carrier.GetComponent<TestWeb>().serverUrl = ServerUrl;
        carrier.GetComponent<Test>().serverUrl = ServerUrl;
        // Set before Fill(null), which leaves set fields alone, so SetWin shows the same raw image
        // as TestWeb.
        setWin.GetComponent<SetWin>().rawImage1 = carrier.GetComponent<TestWeb>().raw;
        // Null covers every object, including those built after the carrier.
        Fill(null);
    }

    static GameObject Build(string name, params Type[] scripts)
    {
        var go = new GameObject(name);
        foreach (var t in scripts)
            go.AddComponent(t);
        return go;
    }

    // Wires every empty serialized field as the scene file would: a placeholder named Component.field
    // under the owner, a scene object of the wanted script where one exists, blank art assets.
    static void Fill(GameObject only)
    {
        // Repeats until a pass fills nothing new, because placeholders can bring new game-script
        // components; the done set fills each component once, which ends the loop.
        var done = new HashSet<Component>();
        for (bool more = true; more;)
        {
            more = false;
            // A copy, since filling adds objects while the pass runs.
            foreach (var go in EngineHost.AllObjects.ToList())
            {
                // With a root given, only it and its descendants are filled.
                if (only != null && go != only && !IsUnder(go, only))
                    continue;
                foreach (var c in go.GetComponents<MonoBehaviour>())
                    if (c.GetType().Assembly == typeof(TestWeb).Assembly && done.Add(c))
                    {
                        FillFields(c);
                        more = true;
                    }
            }
        }
    }

    static bool IsUnder(GameObject go, GameObject root)
    {
        for (var t = go.transform.parent; t != null; t = t.parent)
            if (t.gameObject == root)
                return true;
        return false;
    }

    static void FillFields(Component c)
    {
        // Walks up the base types while they stay in the game assembly; DeclaredOnly keeps each
        // field to its own level.
        for (var type = c.GetType(); type.Assembly == typeof(TestWeb).Assembly; type = type.BaseType)
            foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                // Unity's serialization rule: public or [SerializeField], and neither
                // [NonSerialized] nor readonly.
                if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null || f.IsNotSerialized || f.IsInitOnly)
                    continue;
                var label = type.Name + "." + f.Name;
                var ft = f.FieldType;
                // Non-empty arrays and live Unity objects are kept; Unity's bool test also treats
                // a destroyed object as empty, so it is refilled.
                if (ft.IsArray && f.GetValue(c) is Array a && a.Length > 0 || !ft.IsArray && f.GetValue(c) is UnityEngine.Object o && o)
                    continue;
                if (ft.IsArray)
                {
                    var el = ft.GetElementType();
                    // The length comes from Sizes under "Type.field", 0 when unlisted; elements
                    // are filled only for Unity object types, others stay default.
                    var arr = Array.CreateInstance(el, Sizes.TryGetValue(label, out int n) ? n : 0);
                    for (int i = 0; i < arr.Length && typeof(UnityEngine.Object).IsAssignableFrom(el); i++)
                        arr.SetValue(Placeholder(el, label + "[" + i + "]", c), i);
                    f.SetValue(c, arr);
                }
                else if (f.GetValue(c) == null && ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>))
                {
                    // Lists are built only when null; an existing empty list is left as it is.
                    var list = (System.Collections.IList)Activator.CreateInstance(ft);
                    for (int i = 0; i < (Sizes.TryGetValue(label, out int m) ? m : 0); i++)
                        list.Add(Placeholder(ft.GetGenericArguments()[0], label + "[" + i + "]", c));
                    f.SetValue(c, list);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(ft))
                    f.SetValue(c, Placeholder(ft, label, c));
            }
    }

    static UnityEngine.Object Placeholder(Type t, string label, Component owner)
    {
        if (t == typeof(GameObject))
        {
            var go = new GameObject(label);
            // Placeholder objects hang under the owner and start inactive.
            go.transform.parent = owner.transform;
            go.SetActive(false);
            return go;
        }
        if (typeof(Component).IsAssignableFrom(t))
        {
            if (t.Assembly == typeof(TestWeb).Assembly)
            {
                // A game script is shared: the first instance anywhere in the scene is reused, so
                // it must be built before the field is filled.
                var existing = EngineHost.AllObjects.Select(g => g.GetComponent(t)).FirstOrDefault(x => x != null);
                if (existing != null)
                    return existing;
            }
            var go = new GameObject(label);
            go.transform.parent = owner.transform;
            // Selectables get an Image added ahead of them.
            if (typeof(Selectable).IsAssignableFrom(t))
                go.AddComponent<Image>();
            // Transform cannot be added as a component, so the new object's own transform is
            // returned.
            return t == typeof(Transform) || t == typeof(RectTransform) ? go.transform : go.AddComponent(t);
        }
        if (t == typeof(Sprite))
            return Named(Sprite.Create(new Texture2D(1, 1), new Rect(0, 0, 1, 1), Vector2.zero), label);
        if (t == typeof(Texture) || t == typeof(Texture2D))
            return Named(new Texture2D(1, 1), label);
        // Non-public constructors are allowed for other Unity object types.
        return Named((UnityEngine.Object)Activator.CreateInstance(t, true), label);
    }

    static UnityEngine.Object Named(UnityEngine.Object o, string label)
    {
        o.name = label;
        return o;
    }
}
