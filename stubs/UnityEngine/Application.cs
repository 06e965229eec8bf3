// Stand-in for the Unity engine: Application, SystemInfo, Screen, Time, Input, GUI, LayerMask, Caching and their enums.
using System;
using System.IO;

namespace UnityEngine;

public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

public enum SystemLanguage { English = 10, Japanese = 22, ChineseSimplified = 40, ChineseTraditional = 41 }

public enum NetworkReachability { NotReachable = 0, ReachableViaLocalAreaNetwork = 2 }

public enum KeyCode { Escape = 27 }

public static class Application
{
	/// <summary>
	/// Always Android here, whatever machine runs it.
	/// </summary>
	public static RuntimePlatform platform => RuntimePlatform.Android;
	public static SystemLanguage systemLanguage => Engine.Language;
	public static NetworkReachability internetReachability =>
		Engine.Offline ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork;
	public static string persistentDataPath { get { Directory.CreateDirectory(Engine.DataPath); return Engine.DataPath; } }
	/// <summary>
	/// Unlike Unity, this is the same folder as persistentDataPath.
	/// </summary>
	public static string dataPath => persistentDataPath;

	/// <summary>
	/// Prints the link instead of opening it.
	/// </summary>
	public static void OpenURL(string url) => Console.WriteLine("[url] " + url);
	public static void Quit() => Engine.QuitRequested = true;
	public static bool HasProLicense() => false;
	public static void LoadLevel(string name) => Engine.LoadScene(name);
	public static AsyncOperation LoadLevelAsync(string levelName) => Engine.LoadScene(levelName);

	// A blank 1x1 PNG; a relative file name goes under persistentDataPath.
	public static void CaptureScreenshot(string filename)
	{
		var path = Path.Combine(persistentDataPath, filename);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII="));
	}
}

public static class SystemInfo
{
	public static string deviceModel => "Stand-in Phone";
	public static string operatingSystem => "Android OS 6.0.1 / API-23";
}

public static class Screen
{
	public static int width => 750;
	public static int height => 1334;
}

public static class Time
{
	public static float deltaTime => Engine.Dt;
	public static float time => Engine.time;
}

public static class Input
{
	public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
	public static bool GetKeyUp(KeyCode key) => Engine.up.Contains(key);
}

public static class GUI
{
	public static Color color { get; set; } = Color.white;
	public static void DrawTexture(Rect position, Texture image) { }
}

public struct LayerMask
{
	/// <summary>
	/// Only the built-in layer names are known; any other name gives 0 here, where Unity gives -1.
	/// </summary>
	public static int NameToLayer(string layerName) => layerName == "UI" ? 5 : layerName == "Water" ? 4 : layerName == "Ignore Raycast" ? 2 : layerName == "TransparentFX" ? 1 : 0;
}

public static class Caching
{
	public static bool ready => true;
}
