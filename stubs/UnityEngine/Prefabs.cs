// Stand-in for the Unity engine: prefab assets, Instantiate (Unity's copy of serialized fields), Resources and AssetBundle placeholders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public static class Resources
{
	/// <summary>
	/// Never null here, since a missing path makes a blank placeholder; Unity returns null when no
	/// asset exists at the path.
	/// </summary>
	public static Object Load(string path, Type systemTypeInstance) => Engine.Blank(systemTypeInstance, path);
	public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
	public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
	public static ResourceRequest LoadAsync(string path, Type type)
	{
		var r = new ResourceRequest { asset = Load(path, type) };
		r.SetDoneNextFrame();
		return r;
	}
}

// Subclassable by the AssetBundles stand-in: every member is virtual.
public class AssetBundle : Object
{
	/// <summary>
	/// Any name yields a blank placeholder here; Unity returns null when the bundle holds no asset
	/// of that name.
	/// </summary>
	public virtual T LoadAsset<T>(string name) where T : Object => (T)Engine.Blank(typeof(T), name);
	public virtual AssetBundleRequest LoadAssetAsync<T>(string name) where T : Object
	{
		var r = new AssetBundleRequest(LoadAsset<T>(name));
		r.SetDoneNextFrame();
		return r;
	}
	/// <summary>
	/// Always empty here; Unity returns every asset of the type in the bundle.
	/// </summary>
	public virtual T[] LoadAllAssets<T>() where T : Object => new T[0];
}

public static partial class Engine
{
	static readonly List<KeyValuePair<string, Func<string, GameObject>>> factories = new();
	static readonly Dictionary<string, Object> assets = new();
	static int hold;   // while > 0, new objects wait to wake until Release (Instantiate wakes the copy after all its fields are set)
	static readonly List<GameObject> held = new();

	public static void RegisterPrefabFactory(string pathPrefix, Func<string, GameObject> factory) =>
		factories.Add(new KeyValuePair<string, Func<string, GameObject>>(pathPrefix, factory));

	static void Release()
	{
		if (--hold > 0) return;
		var list = held.ToArray(); held.Clear();
		foreach (var g in list) if (!g.destroyed) SyncObject(g);
	}

	internal static Object Clone(Object original)
	{
		if ((object)original == null || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
		var comp = original as Component;
		var src = original as GameObject ?? comp?.go;
		// Objects outside a hierarchy get a shallow memberwise copy here, so their lists and
		// arrays stay shared; Unity copies their serialized data.
		if ((object)src == null) { var o = original.CloneRaw(); o.name = original.name + "(Clone)"; return o; }
		var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
		GameObject root;
		hold++;
		try
		{
			root = CopyTree(src, null, map);
			root.name = src.name + "(Clone)";
			root.transform.lp = src.transform.position;
			foreach (var kv in map.ToArray())
				if (kv.Key is Component && !(kv.Key is Transform)) CopyFields(kv.Key, kv.Value, kv.Key.GetType(), map, 0);
		}
		finally { Release(); }
		return (object)comp != null ? map[comp] : root;
	}

	static GameObject CopyTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
	{
		var g = new GameObject(src.name) { layer = src.layer, tag = src.tag, active = src.active };
		map[src] = g; map[src.transform] = g.transform;
		held.Add(g);
		((RectTransform)g.transform).CopyFrom((RectTransform)src.transform);
		if ((object)parent != null) g.transform.SetParent(parent, false);
		foreach (var c in src.comps.Where(c => !(c is Transform)).ToArray())
		{
			var n = (Component)Activator.CreateInstance(c.GetType(), true);
			if (c is Behaviour b) ((Behaviour)n).on = b.on;
			n.go = g; g.comps.Add(n); components.Add(n);
			map[c] = n;
		}
		foreach (var ch in src.transform.children.ToArray()) CopyTree(ch.go, g.transform, map);
		return g;
	}

	// Unity's serialized fields: public or [SerializeField], not static/readonly/const/[NonSerialized], of a type Unity serializes.
	static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, int depth)
	{
		for (var t = type; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
			foreach (var f in t.GetFields(All))
				if (!f.IsStatic && !f.IsInitOnly && !f.IsLiteral && !f.IsDefined(typeof(NonSerializedAttribute), false)
					&& (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && CanSerialize(f.FieldType))
					f.SetValue(dst, CopyValue(f.GetValue(src), f.FieldType, map, depth));
	}

	static bool IsList(Type t) => t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);

	static bool CanSerialize(Type t)
	{
		if (typeof(Delegate).IsAssignableFrom(t)) return false;
		if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
		if (t.IsArray) return t.GetArrayRank() == 1 && !t.GetElementType().IsArray && CanSerialize(t.GetElementType());
		if (IsList(t)) return CanSerialize(t.GetGenericArguments()[0]);
		bool marked = t.IsDefined(typeof(SerializableAttribute), false);
		if (t.IsValueType) return t.Assembly == typeof(Object).Assembly || marked;
		return marked && t.Assembly != typeof(object).Assembly && !t.IsAbstract && !t.IsGenericType;
	}

	// References into the copied hierarchy are re-pointed at the copies; lists, arrays and plain classes are copied.
	static object CopyValue(object v, Type t, Dictionary<Object, Object> map, int depth)
	{
		if (v == null) return null;
		if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
		if (t.IsArray)
		{
			var a = (Array)v; var e = t.GetElementType();
			var r = Array.CreateInstance(e, a.Length);
			for (int i = 0; i < a.Length; i++) r.SetValue(CopyValue(a.GetValue(i), e, map, depth), i);
			return r;
		}
		if (IsList(t))
		{
			var r = (IList)Activator.CreateInstance(t);
			foreach (var x in (IList)v) r.Add(CopyValue(x, t.GetGenericArguments()[0], map, depth));
			return r;
		}
		if (t.IsValueType || v is string) return v;
		if (depth >= 7) return null;
		var type = v.GetType();
		var n = type.GetConstructor(All & ~BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null) != null
			? Activator.CreateInstance(type, true) : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
		CopyFields(v, n, type, map, depth + 1);
		return n;
	}

	// Blank placeholder assets, one per type and path; a GameObject is a prefab asset from the start's factory or blank.
	internal static Object Blank(Type type, string path)
	{
		var key = type.FullName + "|" + path;
		if (assets.TryGetValue(key, out var o) && o) return o;
		if (type == typeof(Sprite)) o = new Sprite();
		else if (type == typeof(Texture) || type == typeof(Texture2D)) o = new Texture2D(2, 2);
		else if (type == typeof(GameObject) || type == typeof(Object)) o = Prefab(path);
		else if (typeof(Component).IsAssignableFrom(type)) { var g = Prefab(path); o = g.GetComponent(type) ?? g.AddComponent(type); }
		else o = (Object)Activator.CreateInstance(type, true);
		if (!(o is GameObject) && !(o is Component)) o.name = path;
		return assets[key] = o;
	}

	static GameObject Prefab(string path)
	{
		var f = factories.Where(p => path.StartsWith(p.Key, StringComparison.Ordinal)).OrderByDescending(p => p.Key.Length).Select(p => p.Value).FirstOrDefault();
		hold++;
		try
		{
			var g = f?.Invoke(path) ?? new GameObject(path.Substring(path.LastIndexOf('/') + 1));
			MarkAsset(g);
			return g;
		}
		finally { Release(); }
	}
}
