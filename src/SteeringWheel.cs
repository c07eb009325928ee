using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// The on-screen wheel of the wheel scheme. Dragging turns it by the angle the pointer sweeps
/// around its centre, up to maximumAngle either way; letting go returns it to straight.
/// </summary>
public class SteeringWheel : MonoBehaviour {

	public Graphic UI_Element;
	public float maximumAngle = 200f;
	float wheelAngle;
	float wheelPrevTouchAngle;

	void Start () {
		EventTrigger trigger = UI_Element.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}
		if (trigger.triggers == null) {
			trigger.triggers = new List<EventTrigger.Entry> ();
		}
		AddEntry (trigger, EventTriggerType.PointerDown, pressWheel);
		AddEntry (trigger, EventTriggerType.Drag, dragWheel);
		AddEntry (trigger, EventTriggerType.PointerUp, releaseWheel);
	}

	void AddEntry (EventTrigger trigger, EventTriggerType type, UnityEngine.Events.UnityAction<BaseEventData> function) {
		EventTrigger.Entry entry = new EventTrigger.Entry ();
		entry.eventID = type;
		entry.callback = new EventTrigger.TriggerEvent ();
		entry.callback.AddListener (function);
		trigger.triggers.Add (entry);
	}

	// The pointer's angle around the wheel's centre, counter-clockwise in degrees.
	float PointerAngle (BaseEventData eventData) {
		Vector2 centre = new Vector2 (UI_Element.transform.position.x, UI_Element.transform.position.y);
		Vector2 offset = ((PointerEventData)eventData).position - centre;
		return Mathf.Atan2 (offset.y, offset.x) * Mathf.Rad2Deg;
	}

	public void pressWheel (BaseEventData eventData) {
		wheelPrevTouchAngle = PointerAngle (eventData);
	}

	public void dragWheel (BaseEventData eventData) {
		float angle = PointerAngle (eventData);
		// Clockwise is a right turn.
		wheelAngle = Mathf.Clamp (wheelAngle - Mathf.DeltaAngle (wheelPrevTouchAngle, angle), -maximumAngle, maximumAngle);
		wheelPrevTouchAngle = angle;
		UI_Element.transform.rotation = Quaternion.Euler (0, 0, -wheelAngle);
	}

	public void releaseWheel (BaseEventData eventData) {
		wheelAngle = 0;
		UI_Element.transform.rotation = Quaternion.identity;
	}

	/// <summary>The turn from -1 (full left) to 1 (full right), which CarDriver reads.</summary>
	public float GetTurn () {
		return wheelAngle / maximumAngle;
	}
}
