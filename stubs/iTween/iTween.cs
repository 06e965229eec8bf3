// Stand-in for iTween: each call adds an iTween component that tweens (linearly) for "time" after "delay" and calls back by SendMessage.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class iTween : MonoBehaviour
{
    /// <summary>
    /// The ease type passed under "easetype" is never read, so every tween here is linear. The real
    /// iTween shapes progress with the chosen ease curve.
    /// </summary>
    public enum EaseType { easeInQuint, easeOutCubic, easeOutCirc, easeInCirc, easeInOutExpo, easeOutBack, easeInBack, easeOutElastic, linear, punch }
    public enum LoopType { loop, pingPong }

    enum Kind { Move, Scale, Rotate, Value, Color, ShakeScale, ShakeRotation }

    Kind kind;
    Hashtable args;
    float time = 1f, delay, clock;
    bool started, isLocal, looping, pingPong, fromSet;
    Vector3 fromV, toV;
    Color fromC, toC;
    object fromValue, toValue;

    // ---- the static API ----

    // Keys are case-insensitive, as "easeType"/"easetype" and "loopType"/"looptype" both appear.
    public static Hashtable Hash(params object[] args)
    {
        var h = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            var key = args[i] is string ? ((string)args[i]).ToLowerInvariant() : args[i];
            h[key] = args[i + 1];
        }
        return h;
    }

    public static void MoveTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, false); }
    public static void MoveFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Move, true); }
    public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, false); }
    public static void ScaleFrom(GameObject target, Hashtable args) { Launch(target, args, Kind.Scale, true); }
    public static void RotateBy(GameObject target, Hashtable args) { Launch(target, args, Kind.Rotate, false); }
    public static void ValueTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Value, false); }
    public static void ColorTo(GameObject target, Hashtable args) { Launch(target, args, Kind.Color, false); }
    public static void ShakeRotation(GameObject target, Hashtable args) { Launch(target, args, Kind.ShakeRotation, false); }
    public static void ShakeScale(GameObject target, Vector3 amount, float time)
    {
        Launch(target, Hash("amount", amount, "time", time), Kind.ShakeScale, false);
    }

    static void Launch(GameObject target, Hashtable args, Kind kind, bool from)
    {
        if (target == null) return;
        args = args ?? new Hashtable();
        var tween = target.AddComponent<iTween>();
        tween.kind = kind;
        tween.args = args;
        if (args.ContainsKey("time")) tween.time = Number(args["time"]);
        if (args.ContainsKey("delay")) tween.delay = Number(args["delay"]);
        tween.isLocal = args["islocal"] is bool && (bool)args["islocal"];
        tween.looping = args.ContainsKey("looptype");
        tween.pingPong = args["looptype"] is LoopType && (LoopType)args["looptype"] == LoopType.pingPong;
        if (from)
        {
            // The "From" calls jump to the given values now and tween back to where the object was.
            var current = tween.ReadVector();
            tween.fromV = tween.Target(current);
            tween.toV = current;
            tween.WriteVector(tween.fromV);
            tween.fromSet = true;
        }
    }

    static float Number(object o) { return Convert.ToSingle(o); }

    // ---- the running tween ----

    void Update()
    {
        if (args == null) return;
        clock += Time.deltaTime;
        if (clock < delay) return;
        if (!started)
        {
            started = true;
            Begin();
            Send("onstart", args["onstartparams"]);
        }
        float t = time > 0f ? (clock - delay) / time : 1f;
        if (looping)
        {
            if (pingPong) { t = t % 2f; if (t > 1f) t = 2f - t; }
            else t = t % 1f;
            Apply(t);
            return;
        }
        if (t < 1f)
        {
            Apply(t);
            return;
        }
        Apply(1f);
        Send("oncomplete", args["oncompleteparams"]);
        args = null;
        Destroy(this);
    }

    // Captures the start values when the tween starts (after its delay).
    void Begin()
    {
        switch (kind)
        {
            case Kind.Move:
            case Kind.Scale:
                if (!fromSet) { fromV = ReadVector(); toV = Target(fromV); }
                break;
            case Kind.Rotate:
                fromV = transform.localEulerAngles;
                toV = fromV + Amount() * 360f;
                break;
            case Kind.ShakeScale:
            case Kind.ShakeRotation:
                // A shake here ends where it started and never moves the object. The real iTween
                // applies random offsets scaled by "amount" and then settles.
                fromV = toV = ReadVector();
                break;
            case Kind.Color:
                var g = GetComponent<Graphic>();
                fromC = g != null ? g.color : Color.white;
                // This stub reads only a whole "color" on a Graphic. The real iTween's ColorTo
                // also takes "r", "g", "b" and "a" keys one by one.
                toC = args.ContainsKey("color") ? (Color)args["color"] : fromC;
                break;
            case Kind.Value:
                fromValue = args["from"];
                toValue = args["to"];
                break;
        }
    }

    void Apply(float t)
    {
        switch (kind)
        {
            case Kind.Move:
            case Kind.Scale:
            case Kind.Rotate:
            case Kind.ShakeScale:
            case Kind.ShakeRotation:
                WriteVector(Vector3.Lerp(fromV, toV, t));
                break;
            case Kind.Color:
                var g = GetComponent<Graphic>();
                if (g != null) g.color = Color.Lerp(fromC, toC, t);
                break;
            case Kind.Value:
                Send("onupdate", Value(t));
                return;
        }
        // This stub calls onupdate with no argument and ignores "onupdateparams". The real iTween
        // passes that value to non-value tweens.
        if (args.ContainsKey("onupdate")) Send("onupdate", null);
    }

    // ValueTo: a float (numbers of any kind), as given in "from" and "to".
    object Value(float t)
    {
        return Mathf.Lerp(Number(fromValue), Number(toValue), t);
    }

    // The transform value the kind works on: position (local with "islocal"), local scale or local rotation angles.
    Vector3 ReadVector()
    {
        switch (kind)
        {
            case Kind.Move: return isLocal ? transform.localPosition : transform.position;
            case Kind.Scale: case Kind.ShakeScale: return transform.localScale;
            default: return transform.localEulerAngles;
        }
    }

    void WriteVector(Vector3 v)
    {
        switch (kind)
        {
            case Kind.Move: if (isLocal) transform.localPosition = v; else transform.position = v; break;
            case Kind.Scale: case Kind.ShakeScale: transform.localScale = v; break;
            default: transform.localEulerAngles = v; break;
        }
    }

    // The end value: "position"/"scale" as a whole, then "x", "y", "z" each replacing one component.
    Vector3 Target(Vector3 current)
    {
        var v = current;
        string whole = kind == Kind.Move ? "position" : "scale";
        if (args.ContainsKey(whole) && args[whole] is Vector3) v = (Vector3)args[whole];
        if (args.ContainsKey("x")) v.x = Number(args["x"]);
        if (args.ContainsKey("y")) v.y = Number(args["y"]);
        if (args.ContainsKey("z")) v.z = Number(args["z"]);
        return v;
    }

    Vector3 Amount()
    {
        var v = args.ContainsKey("amount") && args["amount"] is Vector3 ? (Vector3)args["amount"] : Vector3.zero;
        if (args.ContainsKey("x")) v.x = Number(args["x"]);
        if (args.ContainsKey("y")) v.y = Number(args["y"]);
        if (args.ContainsKey("z")) v.z = Number(args["z"]);
        return v;
    }

    // Sends args[key] (a method name) to args[key + "target"] (default this object) with SendMessage.
    void Send(string key, object value)
    {
        var method = args[key] as string;
        if (string.IsNullOrEmpty(method)) return;
        var target = args[key + "target"] as GameObject;
        if (target == null) target = gameObject;
        target.SendMessage(method, value, SendMessageOptions.DontRequireReceiver);
    }
}
