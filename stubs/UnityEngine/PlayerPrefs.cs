// Stand-in for the Unity engine: PlayerPrefs, kept in PlayerPrefs.txt under persistentDataPath (saved on every change).
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text.Json;

namespace UnityEngine;

public static class PlayerPrefs
{
	static Dictionary<string, string[]> prefs;   // key -> [type ("i", "f", "s"), value]

	static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

	static Dictionary<string, string[]> Prefs
	{
		get
		{
			if (prefs != null) return prefs;
			var f = FilePath;
			prefs = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string[]>>(File.ReadAllText(f)) : null;
			return prefs ?? (prefs = new Dictionary<string, string[]>());
		}
	}

	internal static void Drop() { prefs = null; }
	static void Save() { File.WriteAllText(FilePath, JsonSerializer.Serialize(Prefs, new JsonSerializerOptions { WriteIndented = true, Encoder = System.Text.Encodings.Web.JavaScriptEncoder.UnsafeRelaxedJsonEscaping })); }

	static string Get(string key, string type) { string[] v; return Prefs.TryGetValue(key, out v) && v[0] == type ? v[1] : null; }
	/// <summary>
	/// Each set writes the whole file at once, unlike Unity, which keeps changes in memory and
	/// writes them to disk on PlayerPrefs.Save or when the application quits.
	/// </summary>
	static void Set(string key, string type, string value) { Prefs[key] = new[] { type, value }; Save(); }

	public static int GetInt(string key, int defaultValue) { var v = Get(key, "i"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
	public static void SetInt(string key, int value) { Set(key, "i", value.ToString(CultureInfo.InvariantCulture)); }
	public static float GetFloat(string key, float defaultValue) { var v = Get(key, "f"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
	public static void SetFloat(string key, float value) { Set(key, "f", value.ToString("R", CultureInfo.InvariantCulture)); }
	public static string GetString(string key) { return GetString(key, ""); }
	public static string GetString(string key, string defaultValue) { return Get(key, "s") ?? defaultValue; }
	public static void SetString(string key, string value) { Set(key, "s", value ?? ""); }
	public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
	public static void DeleteAll() { Prefs.Clear(); Save(); }
}
