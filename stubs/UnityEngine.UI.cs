// Stand-in for Unity's UI, EventSystems and Events: the members that the scripts call. The host
// delivers touches through EventTrigger's OnPointerDown, OnDrag and OnPointerUp.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
	}

	public class RawImage : Graphic
	{
		public Texture texture;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction<T0> (T0 arg0);

	public class UnityEvent<T0>
	{
		readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>> ();
		public void AddListener (UnityAction<T0> call) => calls.Add (call);
		public void Invoke (T0 arg0)
		{
			foreach (UnityAction<T0> call in calls.ToList ())
				call (arg0);
		}
	}
}

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
	}

	public class PointerEventData : BaseEventData
	{
		public Vector2 position;
	}

	public enum EventTriggerType { PointerDown, PointerUp, Drag }

	public class EventTrigger : MonoBehaviour
	{
		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent ();
		}

		/// <summary>
		/// Null until a script sets it, and then Run throws, whereas Unity's triggers getter
		/// creates an empty list.
		/// </summary>
		public List<Entry> triggers;

		public void OnPointerDown (PointerEventData eventData) => Run (EventTriggerType.PointerDown, eventData);
		public void OnPointerUp (PointerEventData eventData) => Run (EventTriggerType.PointerUp, eventData);
		public void OnDrag (PointerEventData eventData) => Run (EventTriggerType.Drag, eventData);

		void Run (EventTriggerType id, BaseEventData eventData)
		{
			foreach (Entry entry in triggers.Where (e => e.eventID == id).ToList ())
				entry.callback.Invoke (eventData);
		}
	}
}
