// The start: boots the game and runs the player's commands, for Program and the tests alike.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Commands
{
    const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

    /// <summary>True after quit (or after the game called Application.Quit): read no more commands.</summary>
    public static bool Finished { get; private set; }

    /// <summary>Starts the game afresh: reset the engine stand-in (re-reading the settings), register the scenes, load "init".</summary>
    public static void Boot()
    {
        Finished = false;
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("init");
        Engine.Frame();
    }

    /// <summary>Runs one command line: wait, tap, type, back, pause, resume, offline, online, screen, quit.</summary>
    public static void Run(string line)
    {
        if (Finished || line == null) return;
        line = line.TrimEnd('\r', '\n');
        var trimmed = line.TrimStart();
        if (trimmed.Length == 0) return;
        Console.WriteLine("> " + line);
        int space = trimmed.IndexOfAny(new[] { ' ', '\t' });
        string cmd = space < 0 ? trimmed : trimmed.Substring(0, space);
        string rest = space < 0 ? "" : trimmed.Substring(space + 1);
        if (cmd.StartsWith("#")) return;

        bool frame = true;
        Try(() =>
        {
            switch (cmd)
            {
                case "wait": frame = false; Engine.Run(float.Parse(rest.Trim(), CultureInfo.InvariantCulture)); break;
                case "tap": Tap(rest); break;
                case "type": TypeText(rest); break;
                case "back": Engine.PressKey(KeyCode.Escape); Engine.Frame(); break;   // down this frame, up the next
                case "pause": Engine.Pause(true); break;
                case "resume": Engine.Pause(false); break;
                case "screen": Screen(); break;
                case "offline": case "online": Engine.Offline = cmd == "offline"; break;   // the phone loses (or gets back) its network
                case "quit": frame = false; Quit(); break;
                default: frame = false; Console.WriteLine("unknown command: " + cmd + " (wait, tap, type, back, pause, resume, offline, online, screen, quit)"); break;
            }
        });
        if (frame && !Finished) Try(Engine.Frame);
        if (Engine.QuitRequested && !Finished)
        {
            Console.WriteLine("(the game called Application.Quit)");
            Quit();
        }
    }

    /// <summary>OnApplicationQuit to the game, then no more commands.</summary>
    public static void Quit()
    {
        if (Finished) return;
        Try(Engine.Quit);
        Finished = true;
    }

    static void Try(Action action)
    {
        try { action(); }
        catch (Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            var site = e is CommandError || e.StackTrace == null ? "" : e.StackTrace.Split('\n')[0].Trim();
            Console.WriteLine("error: " + (e is CommandError ? "" : e.GetType().Name + ": ") + e.Message + (site.Length > 0 ? " (" + site + ")" : ""));
        }
    }

    // ---- screen: the renderer's stand-in

    /// <summary>Every active, enabled Text and InputField with a non-empty text under an active Canvas, in hierarchy order: "name: text".</summary>
    static void Screen()
    {
        var shown = Engine.ActiveComponents(typeof(Text)).Cast<Text>().Where(t => t.enabled).Select(t => new { c = (Component)t, text = t.text })
            .Concat(Engine.ActiveComponents(typeof(InputField)).Cast<InputField>().Where(f => f.enabled).Select(f => new { c = (Component)f, text = f.text }))
            .Where(s => !string.IsNullOrEmpty(s.text) && OnCanvas(s.c.transform)).ToList();
        var roots = new List<Transform>();
        foreach (var c in Engine.ActiveComponents(typeof(Transform)))
        {
            var root = c.transform.root;
            if (!roots.Contains(root)) roots.Add(root);
        }
        var lines = new List<string>();
        var byObject = shown.ToLookup(s => s.c.gameObject, s => s.text);
        foreach (var root in roots) Visit(root, byObject, lines);
        foreach (var l in lines) Console.WriteLine(l);
        if (lines.Count == 0) Console.WriteLine("(no text on screen)");
    }

    static bool OnCanvas(Transform t)
    {
        for (; t != null; t = t.parent)
        {
            var canvas = t.GetComponent<Canvas>();
            if (canvas != null && canvas.enabled) return true;
        }
        return false;
    }

    static void Visit(Transform t, ILookup<GameObject, string> texts, List<string> lines)
    {
        foreach (var text in texts[t.gameObject]) lines.Add(t.gameObject.name + ": " + text.Replace("\r", "").Replace("\n", "\\n"));
        for (int i = 0; i < t.childCount; i++) Visit(t.GetChild(i), texts, lines);
    }

    // ---- type: into the active InputField

    static void TypeText(string text)
    {
        var field = Engine.ActiveComponents(typeof(InputField)).Cast<InputField>().FirstOrDefault();
        if (field == null) { Console.WriteLine("no active InputField"); return; }
        field.text = text;
        Console.WriteLine("typed \"" + text + "\" into " + field.gameObject.name);
    }

    // ---- tap <Target>.<Member> [args]

    static void Tap(string rest)
    {
        var args = Split(rest);
        if (args.Count == 0) { Console.WriteLine("usage: tap <Type|Type#N|Type@Name>.<member path> [args]"); return; }
        Type type; object target; string path;
        string spec = args[0];
        Resolve(spec, out type, out target, out path);
        args.RemoveAt(0);

        // walk the path to the last member; a method there is called, anything else is pressed
        var segments = path.Split('.');
        object owner = target;
        Type ownerType = target != null ? target.GetType() : type;
        for (int i = 0; i < segments.Length - 1; i++)
        {
            owner = Member(owner, ownerType, segments[i], path);
            if (owner == null) throw new CommandError(string.Join(".", segments.Take(i + 1)) + " is null");
            ownerType = owner.GetType();
        }
        var last = segments[segments.Length - 1];
        var methods = Methods(ownerType, last);
        // a finger reaches only the game's own components on screen, as its scenes wire them: no static code, no stand-in
        bool reached = owner is Component && target != null && ownerType.Assembly == typeof(GameLogic).Assembly;
        string refused = spec + ": no finger reaches it (only the game's own components on screen take taps)";
        if (methods.Count > 0)
        {
            methods.RemoveAll(m => m.IsStatic);
            if (!reached || methods.Count == 0) throw new CommandError(refused);
            Call(owner, methods, args, target, type);
            return;
        }
        var value = Member(owner, ownerType, last, path);
        if (!reached && (value is GameObject || value is Component)) throw new CommandError(refused);
        Press(value, path);
    }

    /// <summary>Type (first active), Type#N (N-th active from 0) or Type@Name (the active one on the object so named).</summary>
    static void Resolve(string spec, out Type type, out object target, out string path)
    {
        var parts = spec.Split('.');
        for (int k = 1; k < parts.Length; k++)
        {
            var head = string.Join(".", parts.Take(k));
            int cut = head.IndexOfAny(new[] { '#', '@' });
            type = Types.Find(cut < 0 ? head : head.Substring(0, cut));
            if (type == null) continue;
            path = string.Join(".", parts.Skip(k));
            string selector = cut < 0 ? "" : head.Substring(cut);
            target = null;
            if (typeof(Component).IsAssignableFrom(type))
            {
                var live = Engine.ActiveComponents(type);
                if (selector.StartsWith("#")) { int n = int.Parse(selector.Substring(1)); target = n < live.Count ? live[n] : null; }
                else if (selector.StartsWith("@")) target = live.FirstOrDefault(c => c.gameObject.name == selector.Substring(1));
                else target = live.FirstOrDefault();
                if (target == null && !IsStatic(type, parts[k].Split('[')[0]))
                    throw new CommandError("no active " + head + " (" + live.Count + " active " + type.Name + ")");
            }
            return;
        }
        throw new CommandError(parts.Length < 2 ? "tap needs <Target>.<Member>" : "no type named " + parts[0].Split('#', '@')[0]);
    }

    static bool IsStatic(Type type, string name)
    {
        for (var t = type; t != null; t = t.BaseType)
            foreach (var m in t.GetMember(name, All))
                if ((m as FieldInfo)?.IsStatic == true || (m as MethodInfo)?.IsStatic == true || (m as PropertyInfo)?.GetMethod?.IsStatic == true) return true;
        return false;
    }

    static List<MethodInfo> Methods(Type type, string name)
    {
        var list = new List<MethodInfo>();
        for (var t = type; t != null; t = t.BaseType)
            list.AddRange(t.GetMethods(All).Where(m => m.Name == name && !m.IsGenericMethodDefinition && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
        return list;
    }

    /// <summary>A field or property (private too, up the base classes) of obj, with indexes: "name", "name[1]".</summary>
    static object Member(object obj, Type type, string segment, string path)
    {
        int bracket = segment.IndexOf('[');
        string name = bracket < 0 ? segment : segment.Substring(0, bracket);
        object value = null; bool found = false;
        for (var t = type; t != null && !found; t = t.BaseType)
        {
            var f = t.GetField(name, All);
            if (f != null) { value = f.GetValue(f.IsStatic ? null : obj); found = true; break; }
            var p = t.GetProperty(name, All);
            if (p != null && p.GetIndexParameters().Length == 0) { value = p.GetValue(p.GetMethod.IsStatic ? null : obj); found = true; }
        }
        if (!found) throw new CommandError(type.Name + " has no member " + name + " (in " + path + ")");
        while (bracket >= 0)
        {
            int close = segment.IndexOf(']', bracket);
            int index = int.Parse(segment.Substring(bracket + 1, close - bracket - 1));
            var list = value as IList;
            if (list == null) throw new CommandError(name + " is no list");
            if (index < 0 || index >= list.Count) throw new CommandError(name + "[" + index + "] is out of range (" + list.Count + ")");
            value = list[index];
            bracket = segment.IndexOf('[', close);
        }
        return value;
    }

    static void Call(object owner, List<MethodInfo> methods, List<string> args, object target, Type targetType)
    {
        var component = owner as Component;
        if (component != null)
        {
            var buttons = Scenes.WiredButtons(component, methods[0].Name);
            if (buttons.Count > 0 && !buttons.Any(Pressable))
            {
                Console.WriteLine(component.GetType().Name + "." + methods[0].Name + ": its button " + buttons[0].gameObject.name + " is "
                    + (Live(buttons[0]) ? "disabled" : "not on screen") + ": nothing happens");
                return;
            }
            string need;   // the scene gave it an EventTrigger, and the game has taken it away (a product already tapped)
            if (Scenes.Needs.TryGetValue(component.GetType().Name, out need) && need.Contains("+EventTrigger")
                && component.GetComponentInChildren<UnityEngine.EventSystems.EventTrigger>() == null)
            { Console.WriteLine(component.GetType().Name + "." + methods[0].Name + ": its EventTrigger is gone: nothing happens"); return; }
            var graphic = component.GetComponent<Graphic>();   // a hidden image takes no finger (a tapped heart)
            if (graphic != null && !graphic.enabled) { Console.WriteLine(component.GetType().Name + "." + methods[0].Name + ": its " + graphic.GetType().Name + " is hidden: nothing happens"); return; }
        }
        Exception why = null;
        foreach (var m in methods.OrderBy(m => m.GetParameters().Length))
        {
            var ps = m.GetParameters();
            if (args.Count > ps.Length || args.Count < ps.Count(p => !p.HasDefaultValue)) continue;
            object[] values;
            try { values = ps.Select((p, i) => i < args.Count ? Convert(args[i], p.ParameterType, target, targetType) : p.DefaultValue).ToArray(); }
            catch (Exception e) { why = e; continue; }
            Console.WriteLine("called " + (owner != null ? owner.GetType() : m.DeclaringType).Name + "." + m.Name + "(" + string.Join(", ", args) + ")");
            var result = m.Invoke(m.IsStatic ? null : owner, values);
            if (m.ReturnType != typeof(void) && !(result is IEnumerator)) Console.WriteLine("= " + (result ?? "null"));
            if (result is IEnumerator && owner is MonoBehaviour) ((MonoBehaviour)owner).StartCoroutine((IEnumerator)result);
            return;
        }
        throw why ?? new CommandError(methods[0].Name + " takes " + string.Join(" or ", methods.Select(m => m.GetParameters().Length).Distinct()) + " argument(s), not " + args.Count);
    }

    /// <summary>An argument: a literal of the parameter's type, or a path on the target resolving to an object.</summary>
    static object Convert(string arg, Type type, object target, Type targetType)
    {
        if (type == typeof(string)) return arg;
        if (type.IsEnum) return Enum.Parse(type, arg, true);
        if (type == typeof(bool)) return bool.Parse(arg);
        if (type.IsPrimitive || type == typeof(decimal)) return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
        if (arg == "null") return null;
        object value = target;
        Type t = target != null ? target.GetType() : targetType;
        foreach (var segment in arg.Split('.'))
        {
            if (value == null && t != targetType) throw new CommandError(arg + " is null");
            value = Member(value, t, segment, arg);
            t = value != null ? value.GetType() : null;
        }
        if (value == null || type.IsInstanceOfType(value)) return value;
        var go = value as GameObject ?? (value as Component)?.gameObject;
        if (go != null && type == typeof(GameObject)) return go;
        if (go != null && typeof(Component).IsAssignableFrom(type) && go.GetComponent(type) != null) return go.GetComponent(type);
        throw new CommandError(arg + " is a " + value.GetType().Name + ", not a " + type.Name);
    }

    static bool Live(Component c) { return Engine.ActiveComponents(c.GetType()).Contains(c); }
    static bool Pressable(Button b) { return b != null && b.enabled && b.interactable && Live(b); }

    /// <summary>A finger on a Button (its onClick runs) or a Toggle (turned on).</summary>
    static void Press(object value, string path)
    {
        var go = value as GameObject ?? (value as Component)?.gameObject;
        if (go == null) { Console.WriteLine(path + " = " + (value == null ? "null" : value is string ? "\"" + value + "\"" : value) + " (nothing to tap)"); return; }
        var button = go.GetComponent<Button>();
        var toggle = go.GetComponent<Toggle>();
        var control = (Selectable)button ?? toggle;
        if (control == null) { Console.WriteLine(path + " (" + go.name + ") has no Button: nothing to tap"); return; }
        if (!Live(control)) { Console.WriteLine(path + " (" + go.name + ") is not on screen: nothing happens"); return; }
        if (!control.enabled || !control.interactable) { Console.WriteLine(path + " (" + go.name + ") is disabled: nothing happens"); return; }
        if (button != null)
        {
            if (button.onClick == null) { Console.WriteLine(path + " (" + go.name + ") has no listeners: nothing happens"); return; }
            Console.WriteLine("pressed " + path + " (" + go.name + ")");
            button.onClick.Invoke();
        }
        else
        {
            if (toggle.isOn) { Console.WriteLine(path + " (" + go.name + ") is already on: nothing happens"); return; }
            Console.WriteLine("turned on " + path + " (" + go.name + ")");
            toggle.isOn = true;
        }
    }

    /// <summary>Splits on blanks; "double quotes" keep blanks.</summary>
    static List<string> Split(string s)
    {
        var list = new List<string>();
        var sb = new StringBuilder();
        bool quoted = false, any = false;
        foreach (var ch in s)
        {
            if (ch == '"') { quoted = !quoted; any = true; }
            else if (char.IsWhiteSpace(ch) && !quoted) { if (any) list.Add(sb.ToString()); sb.Clear(); any = false; }
            else { sb.Append(ch); any = true; }
        }
        if (any) list.Add(sb.ToString());
        return list;
    }
}

/// <summary>A command that can't be carried out (no such target, member or argument).</summary>
public class CommandError : Exception
{
    public CommandError(string message) : base(message) { }
}
