// Stand-in for the iTween tweening plugin: a small working replacement written from the game's
// calls. Each tween is a component that moves, turns, scales or fades its object over scaled time
// on a linear curve. Not iTween's code.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType { linear, easeOutExpo }

    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2) h[args[i].ToString().ToLowerInvariant()] = args[i + 1];
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) => Launch(target, args, "move", false);
    public static void MoveFrom(GameObject target, Hashtable args) => Launch(target, args, "move", true);
    public static void MoveBy(GameObject target, Hashtable args) => Launch(target, args, "moveby", false);
    public static void RotateBy(GameObject target, Hashtable args) => Launch(target, args, "rotateby", false);
    public static void ScaleFrom(GameObject target, Hashtable args) => Launch(target, args, "scale", true);
    public static void PunchScale(GameObject target, Hashtable args) => Launch(target, args, "punchscale", false);
    public static void FadeTo(GameObject target, Hashtable args) => Launch(target, args, "fade", false);

    static void Launch(GameObject target, Hashtable args, string kind, bool from)
    {
        var t = target.AddComponent<iTween>();
        t.kind = kind; t.args = args; t.from = from;
        t.time = Number(args, "time", 1); t.delay = Number(args, "delay", 0);
        t.local = args["islocal"] is bool b && b;
        t.pingPong = string.Equals(args["looptype"]?.ToString(), "pingPong", StringComparison.OrdinalIgnoreCase);
    }

    static float Number(Hashtable args, string key, float otherwise) => args[key] == null ? otherwise : Convert.ToSingle(args[key]);

    public string kind;
    Hashtable args;
    bool from, local, pingPong, begun;
    float time, delay, elapsed;
    Vector3 start, end;

    Vector3 Given(Vector3 v) => new Vector3(Number(args, "x", v.x), Number(args, "y", v.y), Number(args, "z", v.z));
    Vector3 Amount => new Vector3(Number(args, "x", 0), Number(args, "y", 0), Number(args, "z", 0));
    Vector3 Position { get => local ? transform.localPosition : transform.position; set { if (local) transform.localPosition = value; else transform.position = value; } }

    float Alpha
    {
        get
        {
            var g = GetComponent<GUITexture>(); var m = GetComponent<TextMesh>();
            return g ? g.color.a : m ? m.color.a : 1;
        }
        set
        {
            var g = GetComponent<GUITexture>(); if (g) { var c = g.color; c.a = value; g.color = c; }
            var m = GetComponent<TextMesh>(); if (m) { var c = m.color; c.a = value; m.color = c; }
        }
    }

    void Begin()
    {
        begun = true;
        switch (kind)
        {
            case "move": start = Position; end = Given(start); break;
            case "moveby": start = transform.position; end = start + transform.rotation * Amount; break;
            case "rotateby": start = transform.localEulerAngles; end = start + Amount * 360; break;
            case "scale": start = transform.localScale; end = Given(start); break;
            case "punchscale": start = transform.localScale; end = Amount; break;
            case "fade": start = new Vector3(Alpha, 0, 0); end = new Vector3(Number(args, "alpha", 0), 0, 0); break;
        }
        if (from) { var s = start; start = end; end = s; }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < delay) return;
        if (!begun) Begin();
        float t = time <= 0 ? 1 : (elapsed - delay) / time;
        if (pingPong) { t %= 2; if (t > 1) t = 2 - t; }
        else t = Math.Min(t, 1);
        // Every tween here moves linearly, and the easetype argument is never read, whereas iTween
        // eases its tweens and uses easeOutExpo by default.
        var v = Vector3.Lerp(start, end, t);
        switch (kind)
        {
            case "move": Position = v; break;
            case "moveby": transform.position = v; break;
            case "rotateby": transform.localEulerAngles = v; break;
            case "scale": transform.localScale = v; break;
            case "punchscale": transform.localScale = start + end * ((float)Math.Sin(t * Math.PI * 4) * (1 - t)); break;
            case "fade": Alpha = v.x; break;
        }
        // When it finishes, the tween component only removes itself. No oncomplete or other
        // callback argument is ever sent, unlike iTween, which calls the named method when a tween
        // ends.
        if (!pingPong && t >= 1) Destroy(this);
    }
}
