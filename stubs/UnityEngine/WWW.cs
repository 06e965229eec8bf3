// Stand-in for the Unity engine: WWW, served from local files (file://) and from the servers' stand-in folder (http/https).
using System;
using System.IO;
using System.Text;

namespace UnityEngine;

public class WWW : IDisposable
{
	readonly byte[] data;
	readonly string err;
	bool done;

	// Read at once; isDone turns true at the start of the next frame.
	public WWW(string url)
	{
		this.url = url;
		try { data = Fetch(url, out err); } catch (Exception e) { err = e.Message; }
		Engine.later.Add(() => done = true);
	}

	static byte[] Fetch(string url, out string error)
	{
		error = null;
		string file;
		if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) file = Uri.UnescapeDataString(url.Substring(7));
		else if (Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == "http" || uri.Scheme == "https"))
		{
			if (Engine.Offline) { error = "Network unreachable"; return null; }
			file = Path.Combine(Engine.WwwRoot, uri.Host, Uri.UnescapeDataString(uri.AbsolutePath).TrimStart('/'));
			if (Directory.Exists(file)) file = Path.Combine(file, "index.html");
		}
		else { error = "Unsupported URL"; return null; }
		if (File.Exists(file)) return File.ReadAllBytes(file);
		error = url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) ? "Couldn't open file " + file : "404 Not Found";
		return null;
	}

	public string url { get; private set; }
	public bool isDone => done;
	public string error => done ? err : null;
	public byte[] bytes => done && data != null ? data : new byte[0];
	public string text
	{
		get
		{
			var b = bytes;
			int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(b, skip, b.Length - skip);
		}
	}
	// A blank texture, of the PNG's size when the bytes are a PNG.
	public Texture2D texture
	{
		get
		{
			var b = bytes;
			bool png = b.Length >= 24 && b[0] == 0x89 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
			return new Texture2D(png ? BigEndian(b, 16) : 2, png ? BigEndian(b, 20) : 2) { name = url };
		}
	}
	static int BigEndian(byte[] b, int i) => b[i] << 24 | b[i + 1] << 16 | b[i + 2] << 8 | b[i + 3];

	public void Dispose() { }
	public static string EscapeURL(string s) => Uri.EscapeDataString(s);
}
