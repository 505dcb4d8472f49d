// The host's part: what a player does on the phone, as commands: tap, drag, key, click, wait, show
// and prefs. The start (Program) and the tests both play through it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using UnityEngine;

public static class Player
{
    static bool loaded;

    /// <summary>A fresh run from a scene: the engine reset, every scene registered, what the caller sets before the load, the scene loaded and its first frame run.</summary>
    public static void Start(string scene, Action before = null)
    {
        Engine.Reset();
        Scenes.RegisterAll();
        Engine.SceneLoaded = name => { Console.WriteLine("scene: " + name); loaded = true; };
        before?.Invoke();
        Engine.LoadFirst(scene);
        Step();
    }

    /// <summary>Runs a frame, and the first frame of a scene loaded in it, as the player sees a scene only once it has started.</summary>
    static void Step()
    {
        for (loaded = true; loaded;)
        {
            loaded = false;
            Engine.Step();
        }
    }

    static GameObject Active(string name) => Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy
        && (g.GetComponent<GUITexture>() || g.GetComponent<Collider>()))
        ?? Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

    /// <summary>Where the object's centre shows: a GUITexture's screen rect, else the object through Camera.main; false when off the screen.</summary>
    static bool OnScreen(GameObject go, out Vector2 centre)
    {
        var texture = go.GetComponent<GUITexture>();
        var cam = Camera.main;
        Vector3 p = texture ? texture.GetScreenRect().center : cam ? cam.WorldToScreenPoint(go.transform.position) : new Vector3(-1, -1, -1);
        centre = p;
        return (texture || p.z > 0) && p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height;
    }

    /// <summary>A finger, and the left mouse button, go down on the centre of the object for one frame, up the next; only where that centre is on the screen.</summary>
    public static void Tap(string name)
    {
        var go = Active(name) ?? throw new ArgumentException("no active object " + name);
        if (!OnScreen(go, out var p)) throw new ArgumentException(name + " is off the screen");
        Input.HostPointer(p, true);
        Input.HostTouches(new Touch { position = p, phase = TouchPhase.Began });
        Step();
        Input.HostPointer(p, false);
        Input.HostTouches(new Touch { position = p, phase = TouchPhase.Ended });
        Step();
    }

    /// <summary>A finger goes down on the left half of the screen, moves by dx, dy pixels over ten frames, and lifts.</summary>
    public static void Drag(float dx, float dy)
    {
        var p = new Vector2(Screen.width * 0.25f, Screen.height * 0.5f);
        Input.HostTouches(new Touch { position = p, phase = TouchPhase.Began });
        Step();
        var delta = new Vector2(dx / 10, dy / 10);
        for (int i = 0; i < 10; i++)
        {
            p += delta;
            Input.HostTouches(new Touch { position = p, deltaPosition = delta, phase = TouchPhase.Moved });
            Step();
        }
        Input.HostTouches(new Touch { position = p, phase = TouchPhase.Ended });
        Step();
    }

    public static void Key(KeyCode key)
    {
        Input.HostKey(key, true);
        Step();
        Input.HostKey(key, false);
        Step();
    }

    /// <summary>What a UI Button's On Click does: calls the method, with the string where given, on the object's component that has it.</summary>
    public static void Click(string name, string method, string arg = null)
    {
        var go = Active(name) ?? throw new ArgumentException("no active object " + name);
        var target = go.GetComponentsInChildren<MonoBehaviour>().Where(b => b.gameObject == go)
            .Select(b => (b, m: b.GetType().GetMethod(method))).FirstOrDefault(x => x.m != null);
        if (target.m == null) throw new ArgumentException(name + " has no " + method);
        try { target.m.Invoke(target.b, arg == null ? null : new object[] { arg }); }
        catch (TargetInvocationException e) { Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (at " + method + ")"); }
        Step();
    }

    public static void Wait(float seconds)
    {
        Engine.StepSeconds(seconds);
        if (loaded) Step();
    }

    public static IEnumerable<string> Show()
    {
        yield return "scene: " + Application.loadedLevelName;
        foreach (var g in Engine.Objects.Where(g => g.activeInHierarchy).ToArray())
        {
            var gui = g.GetComponent<GUIText>();
            var mesh = g.GetComponent<TextMesh>();
            var text = g.GetComponent<UnityEngine.UI.Text>();
            if (gui && gui.enabled) yield return g.name + " = " + gui.text;
            bool shown = g.transform.lossyScale.x != 0;
            if (mesh && shown) yield return g.name + " = " + mesh.text;
            if (text && text.enabled && shown) yield return g.name + " = " + text.text;
        }
        yield return "buttons: " + string.Join(" ", Engine.Objects.Where(g => g.activeInHierarchy
            && (g.GetComponent<GUITexture>() is GUITexture t && t && t.enabled || g.GetComponent<Collider>() is Collider c && c && c.enabled) && OnScreen(g, out _)).Select(g => g.name));
    }

    public static IEnumerable<string> Prefs() => Engine.Prefs.Select(p => p.Key + " = " + p.Value);

    /// <summary>Reads the saved values from a file, as the phone keeps them between runs.</summary>
    public static void Load(string file)
    {
        foreach (var p in JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(file)))
            if (p.Value.ValueKind == JsonValueKind.Number) PlayerPrefs.SetInt(p.Key, p.Value.GetInt32());
            else PlayerPrefs.SetString(p.Key, p.Value.GetString());
    }

    /// <summary>Writes the saved values to a file, each with its type: an int as a number, a string as a string.</summary>
    public static void Save(string file) => File.WriteAllText(file, JsonSerializer.Serialize(Engine.Prefs.ToDictionary(p => p.Key, p => p.Value)));

    /// <summary>Runs one command line; an unknown or malformed one is said and skipped.</summary>
    public static void Command(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0) return;
        try
        {
            switch (w[0])
            {
                case "tap": Tap(w[1]); break;
                case "drag": Drag(Number(w[1]), Number(w[2])); break;
                case "key": Key(Enum.Parse<KeyCode>(w[1])); break;
                case "click": Click(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
                case "wait": Wait(Number(w[1])); break;
                case "show": foreach (var l in Show()) Console.WriteLine(l); break;
                case "prefs": foreach (var l in Prefs()) Console.WriteLine(l); break;
                default: Console.WriteLine("unknown command: " + w[0]); break;
            }
        }
        catch (Exception e)
        {
            Console.WriteLine("cannot: " + line + " (" + e.Message + ")");
        }
    }

    static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);
}
