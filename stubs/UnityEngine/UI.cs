// Stand-in for Unity's UI: UnityEvent/UnityAction, EventSystems.UIBehaviour, UI.Graphic/Image/Text/Button.
using System.Collections.Generic;

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		List<UnityAction> calls = new List<UnityAction>();
		public void AddListener(UnityAction call) { calls.Add(call); }
		public void RemoveListener(UnityAction call) { calls.Remove(call); }
		public void Invoke() { foreach (var c in calls.ToArray()) c(); }
	}
}

namespace UnityEngine.EventSystems
{
	public abstract class UIBehaviour : MonoBehaviour { }
}

namespace UnityEngine.UI
{
	using UnityEngine.EventSystems;

	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		/// <summary>
		/// SetNativeSize has an empty body in this stub, unlike Unity, where it resizes the
		/// RectTransform to the sprite's native size.
		/// </summary>
		public void SetNativeSize() { }
	}

	public class Text : Graphic
	{
		public virtual string text { get; set; } = "";
	}

	[RequireComponent(typeof(RectTransform))]
	public class Button : UIBehaviour
	{
		public class ButtonClickedEvent : UnityEngine.Events.UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}
}
