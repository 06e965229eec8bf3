// Stand-in for the Unity engine: uGUI (UnityEngine.UI, EventSystems, Events) as plain state; nothing is drawn.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);

	[Serializable]
	public class UnityEvent
	{
		readonly List<UnityAction> calls = new();
		public void AddListener(UnityAction call) => calls.Add(call);
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}

	public abstract class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new();
		public void AddListener(UnityAction<T0> call) => calls.Add(call);
		public void Invoke(T0 arg0) { foreach (var c in calls.ToArray()) c(arg0); }
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void Awake() { }
		protected virtual void OnEnable() { }
		public virtual bool IsActive() => isActiveAndEnabled;
	}

	public class PointerEventData { }

	public class EventTrigger : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.Events;
	using UnityEngine.EventSystems;

	public abstract class Graphic : UIBehaviour
	{
		[SerializeField] protected Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
		public RectTransform rectTransform => (RectTransform)transform;
		/// <summary>
		/// Unity's CrossFadeAlpha fades the canvas renderer's alpha over the given duration and
		/// leaves color unchanged. This stub instead writes alpha into color at once and ignores
		/// duration and ignoreTimeScale.
		/// </summary>
		public virtual void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { var c = color; c.a = alpha; color = c; }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		[SerializeField] Sprite m_Sprite;
		[SerializeField] float m_FillAmount = 1f;
		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public float fillAmount { get => m_FillAmount; set => m_FillAmount = Mathf.Clamp01(value); }
	}

	public class RawImage : MaskableGraphic { }

	public class Text : MaskableGraphic
	{
		[SerializeField] protected string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Selectable : UIBehaviour
	{
		[SerializeField] bool m_Interactable = true;
		/// <summary>
		/// This stub has only a getter. Unity's Selectable.interactable can also be set.
		/// </summary>
		public bool interactable => m_Interactable;
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool> { }
		[SerializeField] bool m_IsOn;
		public ToggleEvent onValueChanged = new ToggleEvent();
		public bool isOn { get => m_IsOn; set { if (m_IsOn != value) { m_IsOn = value; onValueChanged.Invoke(value); } } }
	}

	public class InputField : Selectable
	{
		[SerializeField] protected string m_Text = "";
		public string text { get => m_Text; set => m_Text = value ?? ""; }
	}

	public class Scrollbar : Selectable { }

	public class ScrollRect : UIBehaviour
	{
		[SerializeField] Scrollbar m_VerticalScrollbar;
		public Scrollbar verticalScrollbar => m_VerticalScrollbar;
		public Vector2 velocity { get; set; }
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		/// <summary>
		/// This stub zeroes velocity when a drag ends. In Unity, OnEndDrag only ends the drag and
		/// leaves velocity as it was.
		/// </summary>
		public virtual void OnEndDrag(PointerEventData eventData) => velocity = Vector2.zero;
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
	}

	public class VertexHelper : IDisposable
	{
		readonly List<UIVertex> verts = new();
		public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); stream.AddRange(verts); }
		public void Clear() => verts.Clear();
		public void AddUIVertexTriangleStream(List<UIVertex> verts) => this.verts.AddRange(verts);
		public void Dispose() { }
	}

	public abstract class BaseMeshEffect : UIBehaviour
	{
		public abstract void ModifyMesh(VertexHelper vh);
	}

	public class Shadow : BaseMeshEffect
	{
		[SerializeField] Color m_EffectColor = new Color(0f, 0f, 0f, 0.5f);
		[SerializeField] Vector2 m_EffectDistance = new(1f, -1f);
		public Color effectColor { get => m_EffectColor; set => m_EffectColor = value; }
		public Vector2 effectDistance => m_EffectDistance;

		// As in Unity: the vertices in [start, end) are copied to the end; the originals move by (x, y) and take the colour.
		protected void ApplyShadow(List<UIVertex> verts, Color32 color, int start, int end, float x, float y)
		{
			for (int i = start; i < end; i++)
			{
				var vt = verts[i];
				verts.Add(vt);
				vt.position += new Vector3(x, y);
				vt.color = new Color32(color.r, color.g, color.b, (byte)(color.a * vt.color.a / 255));
				verts[i] = vt;
			}
		}

		public override void ModifyMesh(VertexHelper vh) => Modify(vh, new[] { Vector2.one });
		protected void Modify(VertexHelper vh, Vector2[] directions)
		{
			if (!IsActive()) return;
			var list = new List<UIVertex>();
			vh.GetUIVertexStream(list);
			int start = 0, end = list.Count;
			foreach (var d in directions)
			{
				ApplyShadow(list, effectColor, start, list.Count, effectDistance.x * d.x, effectDistance.y * d.y);
				start = end; end = list.Count;
			}
			vh.Clear();
			vh.AddUIVertexTriangleStream(list);
		}
	}

	public class Outline : Shadow
	{
		public override void ModifyMesh(VertexHelper vh) =>
			Modify(vh, new[] { new Vector2(1, 1), new Vector2(1, -1), new Vector2(-1, 1), new Vector2(-1, -1) });
	}

	public abstract class LayoutGroup : UIBehaviour { }

	public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup
	{
		[SerializeField] float m_Spacing;
		public float spacing { get => m_Spacing; set => m_Spacing = value; }
	}

	public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }

	public class GridLayoutGroup : LayoutGroup
	{
		[SerializeField] Vector2 m_CellSize = new(100f, 100f);
		public Vector2 cellSize { get => m_CellSize; set => m_CellSize = value; }
	}

	public class GraphicRaycaster : UIBehaviour { }
}
