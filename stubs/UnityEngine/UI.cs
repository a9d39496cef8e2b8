// Stand-in for UnityEngine.UI: Graphic, Text, Image, Selectable, Button (a click raises onClick when
// interactable), ScrollRect, Scrollbar, the layout groups and LayoutRebuilder. They hold data; nothing draws.
using System;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		[SerializeField] Color m_Color = Color.white;
		public virtual Color color { get => m_Color; set => m_Color = value; }
		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic
	{
		[SerializeField] string m_Text = "";
		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
		public int fontSize = 14;
	}

	public class Image : Graphic
	{
		[SerializeField] Sprite m_Sprite;
		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public float fillAmount = 1;
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite, pressedSprite, disabledSprite;
	}

	public class Selectable : Behaviour
	{
		public bool interactable = true;
		public SpriteState spriteState;
	}

	public class Button : Selectable, IPointerClickHandler
	{
		public class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public void OnPointerClick(PointerEventData eventData)
		{
			if (isActiveAndEnabled && interactable) onClick.Invoke();
		}
	}

	public class Scrollbar : Selectable
	{
		public float value;
		public float size;
	}

	public class ScrollRect : Behaviour
	{
	}

	public class LayoutGroup : Behaviour
	{
		public RectOffset padding = new RectOffset();
	}
	public class VerticalLayoutGroup : LayoutGroup { }
	public class GridLayoutGroup : LayoutGroup { }

	public static class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
	}
}
