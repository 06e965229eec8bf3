// Stand-in for the Unity engine: the host API (Engine) playing the Unity player's part: frames, lifecycle, destroy, scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static partial class Engine
{
	public static string DataPath, WwwRoot;
	public static SystemLanguage Language;
	public static bool Offline;
	public static bool QuitRequested { get; internal set; }

	/// <summary>
	/// Every frame has this fixed length, so deltaTime never varies, unlike in a real player.
	/// </summary>
	internal const float Dt = 1f / 30f;
	internal static float time;
	internal static int frame;
	static bool paused;
	internal static readonly List<GameObject> objects = new();
	internal static readonly List<Component> components = new();
	internal static readonly List<Action> later = new();   // run at the start of the next frame
	internal static readonly List<AudioSource> audio = new();
	internal static HashSet<KeyCode> pressed = new(), down = new(), up = new();
	static readonly List<KeyValuePair<Object, float>> destroys = new();
	static readonly Dictionary<string, Action> scenes = new();
	static readonly List<KeyValuePair<string, AsyncOperation>> loads = new();
	static readonly Dictionary<string, MethodInfo> methods = new();
	const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

	static Engine() { LoadSettings(); }

	static string Env(string n) { var v = Environment.GetEnvironmentVariable(n); return string.IsNullOrEmpty(v) ? null : v; }

	public static void LoadSettings()
	{
		DataPath = Path.GetFullPath(Env("GAME_DATA_PATH") ?? "data");
		var root = Env("GAME_WWW_ROOT") ?? Path.Combine("stubs", "www");
		WwwRoot = Path.GetFullPath(root);
		if (!Path.IsPathRooted(root))
			for (var dir = new DirectoryInfo(Directory.GetCurrentDirectory()); dir != null; dir = dir.Parent)
				if (Directory.Exists(Path.Combine(dir.FullName, root))) { WwwRoot = Path.Combine(dir.FullName, root); break; }
		Language = Enum.TryParse(Env("GAME_LANGUAGE") ?? "", true, out SystemLanguage lang) ? lang : SystemLanguage.Japanese;
		var off = (Env("GAME_OFFLINE") ?? "").Trim().ToLowerInvariant();
		Offline = off == "1" || off == "true";
	}

	public static void RegisterScene(string name, Action build) => scenes[name] = build;
	public static void MarkAsset(GameObject go) { go.assetMark = true; SyncTree(go); }
	public static void PressKey(KeyCode key) => pressed.Add(key);
	public static void Pause(bool paused) { Engine.paused = paused; Broadcast("OnApplicationPause", paused); }   // a paused app runs no frames
	public static void Quit() => Broadcast("OnApplicationQuit");
	public static void Run(float seconds) { for (int i = (int)Math.Ceiling(seconds / Dt - 1e-3); i > 0; i--) Frame(); }

	public static void Frame()
	{
		if (paused) return;
		// A key passed to PressKey reads as down on the next frame and as up on the frame after,
		// as if tapped; no key is ever held.
		up = down; down = pressed; pressed = new HashSet<KeyCode>();
		var now = later.ToArray(); later.Clear();
		foreach (var a in now) a();
		foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
			if (!mb.destroyed && !mb.started && mb.enabledCalled)
			{
				mb.started = true;
				if (Call(mb, "Start") is IEnumerator r && Live(mb.go)) mb.StartCoroutine(r);
			}
		// Only Start and Update run each frame here; nothing calls FixedUpdate or LateUpdate,
		// which Unity does.
		foreach (var mb in components.OfType<MonoBehaviour>().ToArray())
			if (!mb.destroyed && mb.started && mb.enabledCalled) Call(mb, "Update");
		StepCoroutines();
		foreach (var s in audio.ToArray()) if (!s.Advance(Dt)) audio.Remove(s);
		EndOfFrame();
		var due = destroys.Where(d => d.Value <= time + 1e-4f).ToList();
		destroys.RemoveAll(due.Contains);
		foreach (var d in due) DestroyNow(d.Key);
		Compact();
		while (loads.Count > 0)
		{
			var l = loads[0]; loads.RemoveAt(0);
			foreach (var g in objects.ToArray())
				if (!g.destroyed && (object)g.transform.parentT == null && !g.dontDestroy && !g.assetMark) DestroyNow(g);
			Compact();
			try { scenes[l.Key](); } catch (Exception e) { Debug.LogException(e); }
			l.Value.SetDone();
		}
		time += Dt;
		frame++;
	}

	static void Broadcast(string name, params object[] args)
	{
		foreach (var c in components.ToArray()) if (c is MonoBehaviour && !c.destroyed && c.awoken && Live(c.go)) Call(c, name, args);
	}

	public static List<Component> ActiveComponents(Type type) => components.Where(c => !c.destroyed && type.IsInstanceOfType(c) && Live(c.go)).ToList();

	public static void Reset()
	{
		foreach (var g in objects) { g.destroyed = true; foreach (var c in g.comps) c.destroyed = true; }
		foreach (var o in assets.Values) o.destroyed = true;
		foreach (var co in coroutines) co.done = true;
		objects.Clear(); components.Clear(); later.Clear(); audio.Clear(); destroys.Clear(); scenes.Clear(); factories.Clear();
		loads.Clear(); assets.Clear(); coroutines.Clear(); eof.Clear(); held.Clear(); pressed.Clear(); down.Clear(); up.Clear();
		hold = 0; time = 0f; frame = 0; QuitRequested = paused = false;
		PlayerPrefs.Drop();
		LoadSettings();
	}

	// ---- lifecycle: Awake/OnEnable/OnDisable follow the object's activity in the hierarchy ----

	internal static bool Live(GameObject g) => (object)g != null && !g.destroyed && g.activeInHierarchy && !g.IsAsset;

	internal static void SyncComponent(Component c)
	{
		if (c.destroyed || c.pendingDestroy || (object)c.go == null) return;
		if (hold > 0) { if (!held.Contains(c.go)) held.Add(c.go); return; }
		bool live = Live(c.go);
		if (live && !c.awoken)
		{
			c.awoken = true;
			Call(c, "Awake");
			if (c.destroyed) return;
			live = Live(c.go);
		}
		bool on = live && c.awoken && c.EnabledSelf;
		if (on && !c.enabledCalled) { c.enabledCalled = true; Call(c, "OnEnable"); }
		else if (!on && c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
		if (!live && c is MonoBehaviour mb) mb.StopAllCoroutines();
	}
	internal static void SyncObject(GameObject g) { foreach (var c in g.comps.ToArray()) SyncComponent(c); }
	internal static void SyncTree(GameObject g)
	{
		SyncObject(g);
		foreach (var ch in g.transform.children.ToArray()) SyncTree(ch.go);
	}

	// Unity calls its messages even when private; the most derived declaration is called once.
	internal static MethodInfo Method(Type type, string name, int args)
	{
		var key = type.AssemblyQualifiedName + "|" + name + "|" + args;
		if (methods.TryGetValue(key, out var m)) return m;
		for (var t = type; t != null && t != typeof(Object) && m == null; t = t.BaseType)
			m = t.GetMethods(All).FirstOrDefault(x => x.Name == name && !x.IsGenericMethodDefinition && x.GetParameters().Length == args);
		return methods[key] = m;
	}

	internal static object Call(object target, string name, params object[] args)
	{
		var m = Method(target.GetType(), name, args.Length);
		return m == null ? null : Invoke(target, m, args);
	}
	static object Invoke(object target, MethodInfo m, object[] args)
	{
		try { return m.Invoke(target, args); }
		catch (Exception e) { Debug.LogException(e); return null; }   // logged like Unity; the frame goes on
	}

	// The method of that name on each MonoBehaviour of the object (private too), with the value if it takes one.
	internal static void Send(GameObject g, string name, object value, SendMessageOptions options)
	{
		if (g.destroyed || !g.activeInHierarchy) return;
		bool any = false;
		foreach (var c in g.comps.OfType<MonoBehaviour>().ToArray())
		{
			var m = Method(c.GetType(), name, 1) ?? Method(c.GetType(), name, 0);
			if (m == null || c.destroyed) continue;
			any = true;
			Invoke(c, m, m.GetParameters().Length == 1 ? new[] { value } : new object[0]);
		}
		if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + name + " has no receiver!");
	}

	// ---- destroy (deferred to the end of the frame) ----

	internal static void ScheduleDestroy(Object obj, float t)
	{
		if ((object)obj == null || obj.destroyed) return;
		if (obj is GameObject g && g.IsAsset) { Debug.LogError("Destroying assets is not permitted to avoid data loss."); return; }
		destroys.Add(new KeyValuePair<Object, float>(obj, time + Math.Max(0f, t)));
	}

	static void Compact() { objects.RemoveAll(o => o.destroyed); components.RemoveAll(c => c.destroyed); }

	internal static void DestroyNow(Object obj)
	{
		if (obj.destroyed || obj.pendingDestroy) return;
		if (obj is Transform) { Debug.LogError("Can't destroy Transform component of '" + obj.name + "'."); return; }
		obj.pendingDestroy = true;
		var tree = obj is GameObject g ? g.Tree(true) : new List<GameObject>();
		var all = obj is Component one ? new List<Component> { one } : tree.SelectMany(n => n.comps).ToList();
		foreach (var o in tree) o.pendingDestroy = true;
		foreach (var c in all) c.pendingDestroy = true;
		foreach (var c in all) if (c.enabledCalled) { c.enabledCalled = false; Call(c, "OnDisable"); }
		foreach (var c in all) if (c.awoken) Call(c, "OnDestroy");
		obj.destroyed = true;
		foreach (var o in tree) o.destroyed = true;
		foreach (var c in all)
		{
			c.destroyed = true;
			if (c is MonoBehaviour mb) mb.StopAllCoroutines();
			if (!(obj is GameObject) && (object)c.go != null) c.go.comps.Remove(c);
		}
		if (obj is GameObject root && (object)root.transform.parentT != null) root.transform.parentT.children.Remove(root.transform);
	}

	internal static AsyncOperation LoadScene(string name)
	{
		if (name == null || !scenes.ContainsKey(name))
		{
			Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			return null;
		}
		var op = new AsyncOperation();
		loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
		return op;
	}
}
