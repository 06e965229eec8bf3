// Stand-in for the Unity engine: Transform and RectTransform (hierarchy and plain local values; position sums the local positions).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component, IEnumerable
{
	internal Transform parentT;
	internal readonly List<Transform> children = new();
	internal Vector3 lp = Vector3.zero, ls = Vector3.one;
	internal Quaternion lr = Quaternion.identity;

	internal Transform() { }

	public Vector3 localPosition { get => lp; set => lp = value; }
	public Vector3 localScale { get => ls; set => ls = value; }
	public Quaternion localRotation { get => lr; set => lr = value; }
	public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
	public Vector3 position
	{
		// Parent rotation and scale play no part here, whereas Unity passes the local position
		// through each parent's rotation and scale.
		get => (object)parentT == null ? lp : parentT.position + lp;
		set => lp = (object)parentT == null ? value : value - parentT.position;
	}

	public Transform parent => parentT;
	public Transform root => (object)parentT == null ? this : parentT.root;
	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];

	public void SetParent(Transform parent) => SetParent(parent, true);
	public void SetParent(Transform parent, bool worldPositionStays)
	{
		for (var t = parent; (object)t != null; t = t.parentT) if ((object)t == this) return;
		var world = position;
		if ((object)parentT != null) parentT.children.Remove(this);
		parentT = (object)parent == null || parent.destroyed ? null : parent;
		if ((object)parentT != null) parentT.children.Add(this);
		if (worldPositionStays) position = world;
		Engine.SyncTree(go);
	}

	// Over a copy, so children may be destroyed or moved while iterating.
	public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
}

public sealed class RectTransform : Transform
{
	internal Vector2 size = new(100f, 100f), piv = new(0.5f, 0.5f), amax = new(0.5f, 0.5f);

	public Vector2 sizeDelta { get => size; set => size = value; }
	public Vector2 pivot { get => piv; set => piv = value; }
	public Vector2 anchorMax { get => amax; set => amax = value; }
	public Vector2 anchoredPosition { get => new(lp.x, lp.y); set => lp = new Vector3(value.x, value.y, lp.z); }
	/// <summary>
	/// The size comes straight from sizeDelta here; in Unity the rect equals sizeDelta only when
	/// the anchors meet at one point.
	/// </summary>
	public Rect rect => new(-size.x * piv.x, -size.y * piv.y, size.x, size.y);
	public Vector2 offsetMin
	{
		get => anchoredPosition - Vector2.Scale(size, piv);
		set { var d = value - offsetMin; size -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - piv); }
	}
	public Vector2 offsetMax
	{
		get => anchoredPosition + Vector2.Scale(size, Vector2.one - piv);
		set { var d = value - offsetMax; size += d; anchoredPosition += Vector2.Scale(d, piv); }
	}

	internal void CopyFrom(RectTransform o) { lp = o.lp; ls = o.ls; lr = o.lr; size = o.size; piv = o.piv; amax = o.amax; }
}
