// Stand-in for the Unity engine: UnityEngine.Object (null semantics, Destroy, Instantiate, Find), ScriptableObject, attributes, Debug.
using System;
using System.Linq;

namespace UnityEngine;

public class Object
{
	static int nextId;
	internal bool destroyed, pendingDestroy;
	internal int id = ++nextId;
	string _name = "";

	public string name
	{
		get => this is Component c && (object)c.go != null ? c.go.name : _name;
		set { if (this is Component c && (object)c.go != null) c.go.name = value; else _name = value ?? ""; }
	}

	public override string ToString() => destroyed ? "null" : name + " (" + GetType().FullName + ")";
	public override int GetHashCode() => id;
	public override bool Equals(object other) => (other == null || other is Object) && this == (Object)other;

	// A destroyed object equals null and converts to false, as in Unity.
	static bool IsNull(Object o) => (object)o == null || o.destroyed;
	public static implicit operator bool(Object exists) => !IsNull(exists);
	public static bool operator ==(Object x, Object y) => IsNull(x) || IsNull(y) ? IsNull(x) && IsNull(y) : ReferenceEquals(x, y);
	public static bool operator !=(Object x, Object y) => !(x == y);

	public static void Destroy(Object obj) => Engine.ScheduleDestroy(obj, 0f);
	public static void DestroyObject(Object obj) => Engine.ScheduleDestroy(obj, 0f);
	public static void DestroyObject(Object obj, float t) => Engine.ScheduleDestroy(obj, t);

	public static void DontDestroyOnLoad(Object target)
	{
		var go = target as GameObject ?? (target as Component)?.go;
		// A child is handled by marking its root here; Unity warns and ignores an object that is
		// not a root.
		if ((object)go != null) go.transform.root.go.dontDestroy = true;
	}

	public static Object Instantiate(Object original) => Engine.Clone(original);
	public static T Instantiate<T>(T original) where T : Object => (T)Engine.Clone(original);

	public static Object FindObjectOfType(Type type) => Engine.ActiveComponents(type).FirstOrDefault();
	public static T FindObjectOfType<T>() where T : Object => Engine.ActiveComponents(typeof(T)).OfType<T>().FirstOrDefault();
	public static T[] FindObjectsOfType<T>() where T : Object => Engine.ActiveComponents(typeof(T)).OfType<T>().ToArray();

	internal Object CloneRaw()
	{
		var o = (Object)MemberwiseClone();
		o.destroyed = o.pendingDestroy = false;
		o.id = ++nextId;
		return o;
	}
}

public class ScriptableObject : Object
{
	public static ScriptableObject CreateInstance(Type type)
	{
		var o = (ScriptableObject)Activator.CreateInstance(type, true);
		Engine.Call(o, "Awake");
		Engine.Call(o, "OnEnable");
		return o;
	}
}

public abstract class PropertyAttribute : Attribute { }
[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

public static class Debug
{
	/// <summary>
	/// Fixed at false here; in Unity it is true in the editor and in development builds.
	/// </summary>
	public static bool isDebugBuild => false;
	static string Str(object m) => m == null ? "Null" : m.ToString();
	/// <summary>
	/// Writes only to standard output, with no stack trace, rather than to Unity's console and log
	/// file.
	/// </summary>
	public static void Log(object message) => Console.WriteLine(Str(message));
	public static void LogWarning(object message) => Console.WriteLine("[warning] " + Str(message));
	public static void LogError(object message) => Console.WriteLine("[error] " + Str(message));
	public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
	public static void LogException(Exception exception)
	{
		while (exception is System.Reflection.TargetInvocationException && exception.InnerException != null) exception = exception.InnerException;
		var site = exception.TargetSite;
		LogError(exception.GetType().FullName + ": " + exception.Message + (site == null ? "" : " (at " + site.DeclaringType?.Name + "." + site.Name + ")"));
	}
}
