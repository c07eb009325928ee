using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// The start: a player's way from the truck choice to the race, then driving until the fuel runs
/// out. Each scene change prints the level loaded, and the race prints its HUD once a game second.
/// </summary>
static class Program
{
	const float Step = 0.25f;
	static string level;

	// Runs a frame, then builds the scene of a level just loaded.
	static void Frame ()
	{
		Host.Frame (Step);
		Follow ();
	}

	static void Follow ()
	{
		if (Application.loadedLevelName != level) {
			level = Application.loadedLevelName;
			Console.WriteLine ("Level loaded: " + level);
			Scenes.Build (level);
		}
	}

	static void Main ()
	{
		Application.LoadLevel ("ChooseCar");
		Follow ();
		Frame ();
		SelectTruck select = GameObject.Find ("SelectTruck").GetComponent<SelectTruck> ();
		select.getRightHit ();
		select.getRightHit ();
		Console.WriteLine ("Truck chosen: " + PlayerPrefs.GetString ("MyCar1"));
		Application.LoadLevel ("ChooseLevel"); // the scene's next button
		Follow ();
		Frame ();
		GameObject.Find ("C_Level").GetComponent<C_Level> ().Level2 ();
		Follow ();
		Frame ();
		GameObject.Find ("S_Controller").GetComponent<S_Controller> ().button ();
		Follow ();
		Frame (); // Loading picks the level
		Frame ();

		GameObject truck = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver driver = truck.GetComponent<CarDriver> ();
		Rigidbody body = truck.GetComponent<Rigidbody> ();
		PlayArea area = GameObject.Find ("MainCamera").GetComponent<PlayArea> ();
		EventTrigger gas = area.gas123.GetComponent<EventTrigger> ();
		gas.OnPointerDown (new PointerEventData ());
		for (int frame = 1; !area.FuelAlert.enabled; frame++) {
			if (frame == 24)
				gas.OnPointerUp (new PointerEventData ());
			// As physics would: the motor torque speeds the truck up, rolling slows it, a brake holds it.
			body.velocity = body.velocity * 0.995f + truck.transform.forward * (driver.RearLeftWheel.motorTorque / 50f * Step);
			if (driver.RearLeftWheel.brakeTorque > 0)
				body.velocity = Vector3.zero;
			truck.transform.position = truck.transform.position + body.velocity * Step;
			Frame ();
			if (frame % 4 == 0)
				Console.WriteLine ($"{area.Timer.text}  {area.speed.text} km/h  gear {area.gearno.text}");
		}
		Console.WriteLine ($"Out of fuel: FuelAlert shown, fuelalert {driver.fuelalert}, brakes {driver.FrontLeftWheel.brakeTorque} {driver.FrontRightWheel.brakeTorque} {driver.RearLeftWheel.brakeTorque} {driver.RearRightWheel.brakeTorque}");
	}
}
