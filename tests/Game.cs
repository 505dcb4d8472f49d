// Test helpers: a fresh run of the game from a scene, with saved values set first, and looks at
// what the player gets.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Game
{
    static readonly Dictionary<FieldInfo, object> initial = typeof(GameManager).Assembly.GetTypes()
        .Where(t => !t.Name.Contains("<")).SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
        .Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

    /// <summary>Starts the game afresh from a scene, as a new run would: the engine and the scripts' static state are reset.</summary>
    public static void Run(string scene, params (string key, object value)[] prefs) => Run(scene, null, prefs);

    /// <summary>The same, with the scripts' static values the test sets before the scene loads.</summary>
    public static void Run(string scene, Action before, params (string key, object value)[] prefs)
    {
        foreach (var (field, value) in initial) field.SetValue(null, value is Array a ? a.Clone() : value);
        Player.Start(scene, () =>
        {
            before?.Invoke();
            foreach (var (key, value) in prefs)
                if (value is int i) PlayerPrefs.SetInt(key, i); else PlayerPrefs.SetString(key, (string)value);
        });
    }

    public static GameObject Obj(string name) => Engine.Objects.First(g => g.name == name);
    public static T Get<T>() where T : Component => Engine.Objects.Select(g => g.GetComponent<T>()).First(c => c);
    public static bool Logged(string text) => Engine.Log.Any(l => l.Contains(text));
    public static string Scene => Application.loadedLevelName;
    public static int Int(string key) => PlayerPrefs.GetInt(key);
    public static string Str(string key) => PlayerPrefs.GetString(key);

    /// <summary>Raises a billing event from the test's own code, as the service would on a paid purchase.</summary>
    public static void Raise(string eventName, params object[] args)
    {
        var handler = (Delegate)typeof(GoogleIABManager).GetField(eventName, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        handler.DynamicInvoke(args);
    }
}
