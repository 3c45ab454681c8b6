// Stand-in for the Unity engine: the UI pieces (Text, InputField, Button), events, the event
// system and the drag handler interfaces. Clicks and drags come from the host (Host.Click, Host.Drag).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events {
	public delegate void UnityAction();
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

	public class UnityEvent {
		private readonly List<UnityAction> listeners = new List<UnityAction>();
		public void AddListener(UnityAction call) => listeners.Add(call);
		public void Invoke() {
			foreach (UnityAction call in listeners.ToArray()) call();
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class InputField : Behaviour {
		public string text = "";
	}

	public class Button : Behaviour {
		/// <summary>A property, so a copied button starts with no listeners, as in Unity.</summary>
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
		public class ButtonClickedEvent : UnityEvent { }
	}
}

namespace UnityEngine.EventSystems {
	public class EventSystem {
		public static EventSystem current { get; } = new EventSystem();
		public GameObject currentSelectedGameObject { get; internal set; }
	}

	public class PointerEventData { }

	public interface IBeginDragHandler {
		void OnBeginDrag(PointerEventData eventData);
	}

	public interface IDragHandler {
		void OnDrag(PointerEventData eventData);
	}

	public interface IEndDragHandler {
		void OnEndDrag(PointerEventData eventData);
	}
}
