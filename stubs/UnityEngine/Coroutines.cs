// Stand-in for the Unity engine: coroutines, yield instructions and async operations, stepped by the simulated frames.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class YieldInstruction { }

public sealed class Coroutine : YieldInstruction
{
	internal MonoBehaviour owner;
	internal readonly Stack<IEnumerator> stack = new();   // nested IEnumerators run as sub-coroutines
	internal bool done;
	internal int kind, readyFrame;   // kind: 0 next frame, 1 seconds, 2 operation, 3 WWW, 4 coroutine, 5 end of frame
	internal float until;
	internal object on;
	internal Coroutine() { }
}

public sealed class WaitForSeconds : YieldInstruction
{
	internal readonly float seconds;
	public WaitForSeconds(float seconds) => this.seconds = seconds;
}

public sealed class WaitForEndOfFrame : YieldInstruction { }

public class AsyncOperation : YieldInstruction
{
	public bool isDone { get; protected set; }
	public int priority { get; set; }
	// For stand-ins: finish the operation now, or at the start of the next frame.
	public void SetDone() => isDone = true;
	public void SetDoneNextFrame() => Engine.later.Add(SetDone);
}

public class ResourceRequest : AsyncOperation
{
	public Object asset { get; internal set; }
}

public class AssetBundleRequest : AsyncOperation
{
	public AssetBundleRequest(Object asset) => this.asset = asset;
	public Object asset { get; protected set; }
}

public static partial class Engine
{
	internal static readonly List<Coroutine> coroutines = new();
	internal static List<Coroutine> eof = new();

	// Runs at once up to the first yield, as in Unity.
	internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
	{
		if (routine == null || owner.destroyed || !Live(owner.go))
		{
			Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
			return null;
		}
		var co = new Coroutine { owner = owner };
		co.stack.Push(routine);
		owner.routines.Add(co);
		coroutines.Add(co);
		Step(co);
		return co;
	}

	internal static void Finish(Coroutine co)
	{
		co.done = true;
		co.owner.routines.Remove(co);
	}

	static void Step(Coroutine co)
	{
		while (!co.done)
		{
			var top = co.stack.Peek();
			bool more;
			try { more = top.MoveNext(); }
			catch (Exception e) { Debug.LogException(e); Finish(co); return; }
			if (co.done) return;
			if (!more)
			{
				co.stack.Pop();
				if (co.stack.Count > 0) continue;
				Finish(co);
				foreach (var w in coroutines.ToArray()) if (w.kind == 4 && w.on == co && Alive(w)) Step(w);
				return;
			}
			var y = co.on = top.Current;
			co.readyFrame = frame + 1;
			co.kind = y is WaitForSeconds ? 1 : y is AsyncOperation ? 2 : y is WWW ? 3 : y is Coroutine ? 4 : y is WaitForEndOfFrame ? 5 : 0;
			if (co.kind == 0 && y is IEnumerator sub) { co.stack.Push(sub); continue; }
			if (y is WaitForSeconds s) co.until = time + s.seconds;
			if (co.kind == 5) eof.Add(co);
			return;
		}
	}

	static bool Ready(Coroutine co)
	{
		switch (co.kind)
		{
			case 1: return time + 1e-4f >= co.until;
			case 2: return ((AsyncOperation)co.on).isDone;
			case 3: return ((WWW)co.on).isDone;
			case 4: return ((Coroutine)co.on).done;
			default: return co.kind == 0;
		}
	}

	// A coroutine ends with its MonoBehaviour, and when its GameObject is deactivated.
	static bool Alive(Coroutine co)
	{
		if (!co.done && (co.owner.destroyed || !Live(co.owner.go))) Finish(co);
		return !co.done;
	}

	static void StepCoroutines()
	{
		foreach (var co in coroutines.ToArray()) if (Alive(co) && frame >= co.readyFrame && Ready(co)) Step(co);
		coroutines.RemoveAll(c => c.done);
	}

	// WaitForEndOfFrame resumes here; yielding it again from here waits for the next frame's end.
	static void EndOfFrame()
	{
		var list = eof;
		eof = new List<Coroutine>();
		foreach (var co in list) if (co.kind == 5 && Alive(co)) Step(co);
	}
}
