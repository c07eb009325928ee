using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

// The engine's world is static: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Every test starts from an empty world; helpers reach the race scene of example/.</summary>
public abstract class Play
{
	protected Play () => Host.Clear ();

	protected static void Run (float seconds)
	{
		for (int i = 0; i < seconds * 4; i++)
			Host.Frame (0.25f);
	}

	// The race as the menus leave it: truck index car, control scheme, one frame run.
	protected static PlayArea Race (int scheme = 1, int car = 0)
	{
		Scenes.Kept ();
		PlayerPrefs.SetInt ("MyCar", car);
		PlayerPrefs.SetString ("MyCar1", (car + 1).ToString ());
		PlayerPrefs.SetInt ("Input_Controllers", scheme);
		Scenes.Level ();
		Host.Frame (0.25f);
		return GameObject.Find ("MainCamera").GetComponent<PlayArea> ();
	}

	protected static CarDriver Driver => GameObject.Find (PlayerPrefs.GetString ("MyCar1")).GetComponent<CarDriver> ();
	protected static BGSound Sound => GameObject.Find ("forSound").GetComponent<BGSound> ();

	// A touch on a control, as the event system delivers it.
	protected static void Touch (Component control, bool down, float x = 0, float y = 0)
	{
		PointerEventData data = new PointerEventData { position = new Vector2 (x, y) };
		EventTrigger trigger = control.GetComponent<EventTrigger> ();
		if (down)
			trigger.OnPointerDown (data);
		else
			trigger.OnPointerUp (data);
	}
}
