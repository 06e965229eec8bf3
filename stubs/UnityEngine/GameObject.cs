// Stand-in for the Unity engine: GameObject, Component, Behaviour and MonoBehaviour (lookups, activation, messages, coroutines).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

public sealed class GameObject : Object
{
	internal readonly List<Component> comps = new();
	internal bool active = true, assetMark, dontDestroy;
	/// <summary>
	/// Every object carries a RectTransform in this stub, where Unity gives a new GameObject a
	/// plain Transform unless it is a UI object.
	/// </summary>
	readonly RectTransform tr = new RectTransform();

	public GameObject(string name)
	{
		this.name = name;
		tr.go = this;
		comps.Add(tr);
		Engine.objects.Add(this);
		Engine.components.Add(tr);
	}
	public GameObject(string name, params Type[] components) : this(name) { foreach (var t in components) AddComponent(t); }

	public Transform transform => tr;
	public GameObject gameObject => this;
	/// <summary>
	/// Any value is stored here, whereas Unity rejects layers outside 0 to 31.
	/// </summary>
	public int layer { get; set; }
	/// <summary>
	/// Any string is accepted here; Unity throws when the tag is not defined in the tag manager.
	/// </summary>
	public string tag { get; set; } = "Untagged";
	public bool activeSelf => active;
	public bool activeInHierarchy => active && ((object)tr.parentT == null || tr.parentT.go.activeInHierarchy);
	internal bool IsAsset => assetMark || (object)tr.parentT != null && tr.parentT.go.IsAsset;

	public void SetActive(bool value)
	{
		if (active == value) return;
		active = value;
		Engine.SyncTree(this);
	}

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
	public Component AddComponent(Type componentType)
	{
		if (typeof(Transform).IsAssignableFrom(componentType)) return tr;
		var c = (Component)Activator.CreateInstance(componentType, true);
		c.go = this;
		comps.Add(c);
		Engine.components.Add(c);
		Engine.SyncComponent(c);
		return c;
	}

	public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
	public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
	public T[] GetComponents<T>() => comps.OfType<T>().ToArray();
	public T GetComponentInChildren<T>() => GetComponentsInChildren<T>(false).FirstOrDefault();
	public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
	public T[] GetComponentsInChildren<T>(bool includeInactive) => Tree(includeInactive).SelectMany(g => g.comps).OfType<T>().ToArray();

	// The object itself, then its children depth first, skipping inactive children (and what is under them).
	internal List<GameObject> Tree(bool includeInactive)
	{
		var list = new List<GameObject> { this };
		for (int i = 0; i < list.Count; i++)
			list.InsertRange(i + 1, list[i].tr.children.Select(c => c.go).Where(g => includeInactive || g.active));
		return list;
	}

	public void SendMessage(string methodName, object value) => Engine.Send(this, methodName, value, SendMessageOptions.RequireReceiver);
	public void SendMessage(string methodName, object value, SendMessageOptions options) => Engine.Send(this, methodName, value, options);

	// Only active scene objects; "a/b" names a path.
	public static GameObject Find(string name)
	{
		var parts = name.Trim('/').Split('/');
		foreach (var g in Engine.objects.ToArray())
		{
			if (!Engine.Live(g) || g.name != parts[parts.Length - 1]) continue;
			Transform t = g.tr;
			int i = parts.Length - 2;
			for (; i >= 0 && (object)(t = t.parentT) != null && t.go.name == parts[i]; i--) { }
			if (i < 0 && (!name.StartsWith("/") || (object)t.parentT == null)) return g;
		}
		return null;
	}
}

public class Component : Object
{
	internal GameObject go;
	internal bool awoken, enabledCalled, started;
	internal virtual bool EnabledSelf => true;

	public GameObject gameObject => go;
	public Transform transform => go?.transform;
	public T GetComponent<T>() => go.GetComponent<T>();
	public Component GetComponent(Type type) => go.GetComponent(type);
	public T[] GetComponents<T>() => go.GetComponents<T>();
	public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
	public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
}

public class Behaviour : Component
{
	internal bool on = true;
	internal override bool EnabledSelf => on;
	public bool enabled
	{
		get => on;
		set { if (on == value) return; on = value; if ((object)go != null) Engine.SyncComponent(this); }
	}
	public bool isActiveAndEnabled => on && enabledCalled;
}

public class MonoBehaviour : Behaviour
{
	internal readonly List<Coroutine> routines = new();

	public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	public void StopAllCoroutines() { foreach (var co in routines.ToArray()) Engine.Finish(co); }
}
