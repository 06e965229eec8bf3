// Stand-in for the Unity engine: the phone's Java side (AndroidJavaObject/Class/Proxy print their calls) and Unity Analytics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className, params object[] args) : this(className, true) => Print("new " + className, args);
		internal AndroidJavaObject(string className, bool quiet) => this.className = className;

		static void Print(string call, object[] args) => Console.WriteLine("[android] " + call + (args == null ? "" : "(" + string.Join(", ", args.Select(a =>
			a == null ? "null" : a is AndroidJavaObject o ? o.className : a is AndroidJavaProxy p ? p.javaInterface.className : a.ToString())) + ")"));
		// An object type gives a new AndroidJavaObject named after the member, a string "", a value type its default.
		static T Result<T>(string name) =>
			typeof(T) == typeof(string) ? (T)(object)"" : typeof(T) == typeof(AndroidJavaClass) ? (T)(object)new AndroidJavaClass(name)
			: typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(name, true) : default(T);

		public void Call(string methodName, params object[] args) => Print(className + "." + methodName, args ?? new object[0]);
		/// <summary>
		/// Never a value from Java, only Result's placeholder for the method name.
		/// </summary>
		public ReturnType Call<ReturnType>(string methodName, params object[] args) { Call(methodName, args); return Result<ReturnType>(methodName); }
		public void CallStatic(string methodName, params object[] args) => Call(methodName, args);
		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args) => Call<ReturnType>(methodName, args);
		public FieldType Get<FieldType>(string fieldName) { Print(className + "." + fieldName, null); return Result<FieldType>(fieldName); }
		public FieldType GetStatic<FieldType>(string fieldName) => Get<FieldType>(fieldName);
		public void SetStatic<FieldType>(string fieldName, FieldType val) => Print(className + "." + fieldName + " = " + val, null);
		/// <summary>
		/// Releases nothing; no Java reference is held here.
		/// </summary>
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className, true) { }
	}

	public class AndroidJavaProxy
	{
		public readonly AndroidJavaClass javaInterface;
		public AndroidJavaProxy(string javaInterface) => this.javaInterface = new AndroidJavaClass(javaInterface);
	}
}

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult { Ok }

	public static class Analytics
	{
		/// <summary>
		/// Only prints and always returns Ok; no event is sent to Unity Analytics.
		/// </summary>
		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Console.WriteLine("[analytics] " + customEventName + " " + string.Join(",", (eventData ?? new Dictionary<string, object>()).Select(kv => kv.Key + "=" + kv.Value)));
			return AnalyticsResult.Ok;
		}
	}
}
