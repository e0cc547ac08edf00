/*
 * Stand-in for Unity UI (UnityEngine.UI, UnityEngine.EventSystems, UnityEngine.Events): graphics
 * keep their colour, text, sprite or texture; a cross-fade prints what it would show; a button
 * keeps the listeners of its click event, which the host invokes for a press.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Vector2 sizeDelta;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		readonly List<UnityAction> listeners = new List<UnityAction>();

		public void AddListener(UnityAction call)
		{
			listeners.Add(call);
		}

		public void RemoveAllListeners()
		{
			listeners.Clear();
		}

		public void Invoke()
		{
			foreach (UnityAction call in listeners.ToArray())
				call();
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
		protected virtual void OnRectTransformDimensionsChange()
		{
		}
	}
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	public class Graphic : UIBehaviour
	{
		public Color color = new Color(1, 1, 1, 1);

		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
		{
			Host.Print("UI: " + name + Shown() + " fades to " + alpha + " in " + duration + " s");
		}

		internal virtual string Shown()
		{
			return "";
		}
	}

	public class Text : Graphic
	{
		public string text = "";

		internal override string Shown()
		{
			return " \"" + text + "\"";
		}
	}

	public class Image : Graphic
	{
		public Sprite sprite;

		internal override string Shown()
		{
			return sprite ? " " + sprite + " " + sprite.rect : "";
		}
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Button : UIBehaviour
	{
		public ButtonClickedEvent onClick = new ButtonClickedEvent();

		public class ButtonClickedEvent : Events.UnityEvent
		{
		}
	}
}
