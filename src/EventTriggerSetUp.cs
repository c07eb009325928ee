using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Wires four on-screen controls to the selected car: UI_Element is the accelerator, UI_Element1
/// the brake/reverse, UI_Element2 left and UI_Element3 right. Each gets a PointerDown and a
/// PointerUp entry so the car acts only while the control is held.
/// </summary>
public class EventTriggerSetUp : MonoBehaviour {

	//Attach this component to the button

	public Graphic UI_Element;
	public Graphic UI_Element1;
	public Graphic UI_Element2;
	public Graphic UI_Element3;
	EventTrigger eventTrigger;
	public GameObject go;

	void Start(){ 
		// The saved car index 0 to 4 picks the scene object named "1" to "5". Any other value
		// leaves go as set in the Inspector, and if that is empty every handler below fails on
		// go.GetComponent.
		int carIndex=PlayerPrefs.GetInt("MyCar");
		if(carIndex==0)
		{
			go=GameObject.Find("1");
		}
		else if(carIndex==1)
		{
			go=GameObject.Find("2");
		}
		else if(carIndex==2)
		{
			go=GameObject.Find("3");
		}
		else if(carIndex==3)
		{
			go=GameObject.Find("4");
		}
		else if(carIndex==4)
		{
			go=GameObject.Find("5");
		}

		//innitialize the Button to setup the events if this component is attached to a button
		eventTrigger = gameObject.GetComponent<EventTrigger>();
		// Start runs once, so each control gets one pair of entries. Calling these builders again
		// would add duplicate entries and fire each car method twice per press.
		InitEventsSystem(); InitEventsSystem1(); InitEventsSystem2(); InitEventsSystem3();
	}


	//Events System Builder
	private void InitEventsSystem(){

		//If no event trigger assigned to the UI element, ad one component to it
		EventTrigger trigger = UI_Element.gameObject.GetComponent<EventTrigger>();
		// Reuses an EventTrigger already on the control, so entries set in the Inspector stay and
		// these are appended after them.
		if (trigger == null)
		{
			trigger = UI_Element.gameObject.AddComponent<EventTrigger>();
		}

		// A trigger whose list is null would throw on Add, so an empty list is made first.
		if (trigger.triggers == null) {
			trigger.triggers = new List<EventTrigger.Entry> ();
		}

		//Set up the event without the local PointerEventData, as is not needed
		EventTrigger.Entry entryPointerDown = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerDown=
			new EventTrigger.TriggerEvent();

		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerDown =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickAcc);

		//Assign a function to be called when the event is triggered
		callbackPointerDown.AddListener (functionCallPointerDown);

		//set the event type
		entryPointerDown.eventID = EventTriggerType.PointerDown;
		entryPointerDown.callback = callbackPointerDown;

		// The down and up entries must both be present; without the PointerUp entry the pedal
		// stays pressed after the finger lifts.
		trigger.triggers.Add(entryPointerDown);

		EventTrigger.Entry entryPointerUp = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerUp=
			new EventTrigger.TriggerEvent();


		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerUp =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffAcc);

		//Assign a function to be called when the event is triggered
		callbackPointerUp.AddListener (functionCallPointerUp);
		//set the event type
		entryPointerUp.eventID = EventTriggerType.PointerUp;
		entryPointerUp.callback = callbackPointerUp;

		trigger.triggers.Add(entryPointerUp);
	}

	//Events System Builder
	private void InitEventsSystem1(){

		//If no event trigger assigned to the UI element, ad one component to it
		EventTrigger trigger = UI_Element1.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element1.gameObject.AddComponent<EventTrigger>();
		}

		if (trigger.triggers == null) {
			trigger.triggers = new List<EventTrigger.Entry> ();
		}

		//Set up the event without the local PointerEventData, as is not needed
		EventTrigger.Entry entryPointerDown = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerDown=
			new EventTrigger.TriggerEvent();

		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerDown =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickBrack);

		//Assign a function to be called when the event is triggered
		callbackPointerDown.AddListener (functionCallPointerDown);

		//set the event type
		entryPointerDown.eventID = EventTriggerType.PointerDown;
		entryPointerDown.callback = callbackPointerDown;

		trigger.triggers.Add(entryPointerDown);

		EventTrigger.Entry entryPointerUp = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerUp=
			new EventTrigger.TriggerEvent();


		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerUp =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffBrack);

		//Assign a function to be called when the event is triggered
		callbackPointerUp.AddListener (functionCallPointerUp);
		//set the event type
		entryPointerUp.eventID = EventTriggerType.PointerUp;
		entryPointerUp.callback = callbackPointerUp;

		trigger.triggers.Add(entryPointerUp);
	}

	//Events System Builder
	private void InitEventsSystem2(){

		//If no event trigger assigned to the UI element, ad one component to it
		EventTrigger trigger = UI_Element2.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element2.gameObject.AddComponent<EventTrigger>();
		}

		if (trigger.triggers == null) {
			trigger.triggers = new List<EventTrigger.Entry> ();
		}

		//Set up the event without the local PointerEventData, as is not needed
		EventTrigger.Entry entryPointerDown = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerDown=
			new EventTrigger.TriggerEvent();

		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerDown =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickLeft);

		//Assign a function to be called when the event is triggered
		callbackPointerDown.AddListener (functionCallPointerDown);

		//set the event type
		entryPointerDown.eventID = EventTriggerType.PointerDown;
		entryPointerDown.callback = callbackPointerDown;

		trigger.triggers.Add(entryPointerDown);

		EventTrigger.Entry entryPointerUp = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerUp=
			new EventTrigger.TriggerEvent();


		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerUp =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffLeft);

		//Assign a function to be called when the event is triggered
		callbackPointerUp.AddListener (functionCallPointerUp);
		//set the event type
		entryPointerUp.eventID = EventTriggerType.PointerUp;
		entryPointerUp.callback = callbackPointerUp;

		trigger.triggers.Add(entryPointerUp);
	}
	//Events System Builder
	private void InitEventsSystem3(){

		//If no event trigger assigned to the UI element, ad one component to it
		EventTrigger trigger = UI_Element3.gameObject.GetComponent<EventTrigger>();
		if (trigger == null)
		{
			trigger = UI_Element3.gameObject.AddComponent<EventTrigger>();
		}

		if (trigger.triggers == null) {
			trigger.triggers = new List<EventTrigger.Entry> ();
		}

		//Set up the event without the local PointerEventData, as is not needed
		EventTrigger.Entry entryPointerDown = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerDown=
			new EventTrigger.TriggerEvent();

		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerDown =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickRight);

		//Assign a function to be called when the event is triggered
		callbackPointerDown.AddListener (functionCallPointerDown);

		//set the event type
		entryPointerDown.eventID = EventTriggerType.PointerDown;
		entryPointerDown.callback = callbackPointerDown;

		trigger.triggers.Add(entryPointerDown);

		EventTrigger.Entry entryPointerUp = 
			new EventTrigger.Entry ();
		EventTrigger.TriggerEvent callbackPointerUp=
			new EventTrigger.TriggerEvent();


		UnityEngine.Events.UnityAction<BaseEventData> functionCallPointerUp =
			new UnityEngine.Events.UnityAction<BaseEventData>(pointerClickOffRight);

		//Assign a function to be called when the event is triggered
		callbackPointerUp.AddListener (functionCallPointerUp);
		//set the event type
		entryPointerUp.eventID = EventTriggerType.PointerUp;
		entryPointerUp.callback = callbackPointerUp;

		trigger.triggers.Add(entryPointerUp);
	}

	/// <summary>
	/// The CarDriver is looked up on every press rather than cached, so it is read from whatever go
	/// holds at that moment.
	/// </summary>
	public void pointerClickBrack(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchDownBack();
	}
	public void pointerClickOffBrack(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchUpBack();
	}

	/// <summary>
	/// Accelerator held: tells the car to drive forward until pointerClickOffAcc fires.
	/// </summary>
	public void pointerClickAcc(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchDownForword();
	}
	public void pointerClickOffAcc(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchUpForword();
	}
	public void pointerClickLeft(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchDownLeft();
	}
	public void pointerClickOffLeft(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchUpLeft();
	}
	public void pointerClickRight(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchDownRight();
	}
	public void pointerClickOffRight(BaseEventData eventData)
	{
		CarDriver driver=go.GetComponent<CarDriver>();
		driver.touchUpRight();
	}
}
