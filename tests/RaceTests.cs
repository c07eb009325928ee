/*
 * Plays the race scene frame by frame and checks the HUD for each scheme, steering, drive aids,
 * fuel, panels, cameras, damage, reset, booster and pause. Race saves the truck and scheme as the
 * menus would. Touch, Host.Frame and Run then feed input and time, and Run(n) advances n*4 frames
 * of 0.25 s each.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class RaceTests : Play
{
	[Fact]
	public void HudShowsTheSchemeSoundAndSpeed ()
	{
		// Scheme 4 is the wheel: the steering image and SteeringWheel are on, while the arrows and
		// joystick stay hidden.
		PlayArea area = Race (scheme: 4, car: 2);
		Assert.False (area.FuelAlert.enabled || area.Setting.enabled || area.Pause.enabled || area.NoInternetAlert.enabled);
		Assert.True (area.steer.enabled && area.GetComponent<SteeringWheel> ().enabled);
		Assert.False (area.left.enabled || area.right.enabled || area.Joystick1.activeSelf);
		Assert.Equal (Driver.topSpeed, Sound.MAXSPEED);
		// The menu music is off, while the race ambience and the high-acceleration engine layer
		// play.
		Assert.True (!Sound.sound1.isPlaying && Sound.playarea.isPlaying && Sound.HighAcc.isPlaying);

		Driver.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 12);
		Host.Frame (0.25f);
		// 12 m/s is 43.2 km/h, shown as "43" in gear 2, and at rest the gear reads N.
		Assert.Equal (("43", "2"), (area.speed.text, area.gearno.text));
		Driver.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Host.Frame (0.25f);
		Assert.Equal (("0", "N"), (area.speed.text, area.gearno.text));
	}

	[Fact]
	public void MutedSoundsStayOffAndJoystickShows ()
	{
		PlayerPrefs.SetInt ("soundImage", 1);
		PlayerPrefs.SetInt ("soundImage1", 1);
		PlayArea area = Race (scheme: 3);
		Assert.True (area.Joystick1.activeSelf && !area.GetComponent<SteeringWheel> ().enabled);
		Assert.False (Sound.playarea.isPlaying || Sound.HighAcc.isPlaying);
	}

	[Fact]
	public void TouchControlsDriveBrakeReverseAndSteer ()
	{
		PlayArea area = Race ();
		CarDriver driver = Driver;
		Touch (area.gas123, true);
		Host.Frame (0.25f);
		// With the default aids, all drive goes to the rear wheels.
		Assert.Equal ((0f, driver.maxTorque), (driver.FrontLeftWheel.motorTorque, driver.RearRightWheel.motorTorque));
		Assert.True (Sound.IsACCELARATING);

		// 50 m/s is the 180 km/h passed to the engine sound, and at that speed the rear torque
		// drops to 0.
		driver.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 50);
		Host.Frame (0.25f);
		Assert.Equal (0f, driver.RearLeftWheel.motorTorque);
		Assert.Equal (180f, Sound.CurentSpeed, 2);
		Touch (area.gas123, false);
		Touch (area.brack123, true);
		Host.Frame (0.25f);
		Assert.Equal (driver.brakeTorque, driver.RearLeftWheel.brakeTorque);

		// From rest the brake button reverses with negative reverseTorque and no brake, while the
		// left button gives full left lock.
		driver.GetComponent<Rigidbody> ().velocity = Vector3.zero;
		Touch (area.left, true);
		Host.Frame (0.25f);
		Assert.Equal ((-driver.reverseTorque, 0f), (driver.RearLeftWheel.motorTorque, driver.RearLeftWheel.brakeTorque));
		Assert.Equal (-driver.maxSteer, driver.FrontRightWheel.steerAngle);
		Touch (area.left, false);
		Touch (area.brack123, false);
		Host.Frame (0.25f);
		Assert.Equal ((0f, 0f), (driver.FrontLeftWheel.steerAngle, driver.RearLeftWheel.motorTorque));
	}

	[Fact]
	public void TiltJoystickAndWheelSteer ()
	{
		Race (scheme: 2);
		Input.acceleration = new Vector3 (0.5f, 0, 0);
		Host.Frame (0.25f);
		Assert.Equal (Driver.maxSteer / 2, Driver.currentsteer);

		// Switching the scheme to 3 mid-race takes effect on the next frame, handing steering to
		// the Horizontal axis.
		PlayerPrefs.SetInt ("Input_Controllers", 3);
		Input.axes ["Horizontal"] = -1;
		Host.Frame (0.25f);
		Assert.Equal (-Driver.maxSteer, Driver.currentsteer);
	}

	[Fact]
	public void WheelTurnsWithTheSweptAngleWithinItsLimitAndBack ()
	{
		PlayArea area = Race (scheme: 4);
		SteeringWheel wheel = area.GetComponent<SteeringWheel> ();
		EventTrigger trigger = area.steer.GetComponent<EventTrigger> ();
		// A press at (0,10) dragged to (10,0) sweeps a quarter turn clockwise, giving a turn of
		// 90/maximumAngle, and the image's up then points along +x.
		trigger.OnPointerDown (new PointerEventData { position = new Vector2 (0, 10) });
		trigger.OnDrag (new PointerEventData { position = new Vector2 (10, 0) });
		Host.Frame (0.25f);
		Assert.Equal (90 / wheel.maximumAngle, wheel.GetTurn (), 4);
		Assert.Equal (Driver.maxSteer * 90 / wheel.maximumAngle, Driver.currentsteer, 3);
		Assert.Equal (1, (area.steer.transform.rotation * new Vector3 (0, 1, 0)).x, 4);

		// Three more drags carry the sweep around a full circle, and the turn is clamped at 1.
		foreach (var p in new[] { (0, -10), (-10, 0), (0, 10) })
			trigger.OnDrag (new PointerEventData { position = new Vector2 (p.Item1, p.Item2) });
		Assert.Equal (1, wheel.GetTurn ());
		trigger.OnPointerUp (new PointerEventData ());
		Host.Frame (0.25f);
		Assert.Equal (0f, Driver.currentsteer);
	}

	[Fact]
	public void AidIconsCycleAndTheTruckHonoursThem ()
	{
		PlayArea area = Race ();
		CarDriver driver = Driver;
		// RearClick cycles through FXF, Front and rear1, and rear0 is 1 on FXF and 0 on rear1.
		area.RearClick ();
		Assert.Equal ((area.FXF, 1), (area.Rear.texture, PlayerPrefs.GetInt ("rear0")));
		// With traction control on and FXF chosen, torque splits half to the front and half to the
		// rear.
		area.TCClick ();
		Touch (area.gas123, true);
		Host.Frame (0.25f);
		Assert.Equal ((driver.maxTorque / 2, driver.maxTorque / 2), (driver.FrontLeftWheel.motorTorque, driver.RearLeftWheel.motorTorque));
		area.RearClick ();
		Assert.Equal (area.Front, area.Rear.texture);
		area.TCClick ();
		Assert.Equal ((area.tc1, 0), (area.TcON.texture, PlayerPrefs.GetInt ("tc0")));
		Host.Frame (0.25f);
		// With Front chosen and traction control off, all torque goes to the front.
		Assert.Equal ((driver.maxTorque, 0f), (driver.FrontLeftWheel.motorTorque, driver.RearLeftWheel.motorTorque));
		area.RearClick ();
		Assert.Equal ((area.rear1, 0), (area.Rear.texture, PlayerPrefs.GetInt ("rear0")));

		// AutoClick also sets rear0: offroad makes it 1, and two more clicks return to auto1 with
		// both flags at 0.
		area.AutoClick ();
		Assert.Equal ((area.offroad, 1), (area.Auto.texture, PlayerPrefs.GetInt ("rear0")));
		area.AutoClick ();
		area.AutoClick ();
		Assert.Equal ((area.auto1, 0, 0), (area.Auto.texture, PlayerPrefs.GetInt ("auto0"), PlayerPrefs.GetInt ("rear0")));

		area.ABSClick ();
		Assert.Equal ((area.abs1, 1), (area.AbsON.texture, PlayerPrefs.GetInt ("abs1")));
		Touch (area.gas123, false);
		Touch (area.brack123, true);
		driver.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 10);
		// With ABS on, braking at 10 m/s pulses the brake as full, none, full over three frames.
		float[] pulses = Enumerable.Range (0, 3).Select (i => { Host.Frame (0.25f); return driver.RearLeftWheel.brakeTorque; }).ToArray ();
		Assert.Equal (new[] { driver.brakeTorque, 0, driver.brakeTorque }, pulses);
		area.ABSClick ();
		Assert.Equal ((area.abs2, 0), (area.AbsON.texture, PlayerPrefs.GetInt ("abs1")));
	}

	[Fact]
	public void FuelCountsDownThenStopsTheTruck ()
	{
		PlayArea area = Race ();
		Run (1);
		// A 150-second tank reads "02 : 29" after one second.
		Assert.Equal ("02 : 29", area.Timer.text);

		area.timervalue = 5;
		Run (1);
		Assert.True (area.lowfuel.enabled && area.fuelsecond.enabled && Driver.fuelalert);
		// One countdown digit, fuelNo[0] to fuelNo[3], is shown each second.
		List<Texture> shown = new List<Texture> ();
		for (int i = 0; i < 4; i++) {
			Run (1);
			shown.Add (area.fuelsecond.texture);
		}
		Assert.Equal (area.fuelNo.Take (4), shown);
		Run (1);
		Assert.True (area.FuelAlert.enabled && !area.lowfuel.enabled);
		Assert.Equal (area.fuelNo [4], area.fuelsecond.texture);
		// When the tank is empty, the alert replaces the warning and the wheels are held with
		// brake 200.
		Assert.Equal (200f, Driver.RearRightWheel.brakeTorque);

		Touch (area.gas123, true);
		// Gas now gives no torque, and the timer stays at 0.
		Run (3);
		Assert.Equal ((0f, 200f), (Driver.RearLeftWheel.motorTorque, Driver.FrontLeftWheel.brakeTorque));
		Assert.Equal (("00 : 00", 0), (area.Timer.text, area.timervalue));
	}

	[Fact]
	public void PanelsOpenOneAtATimeAndDisableTheControls ()
	{
		PlayArea area = Race ();
		// Opening a panel hides the speed readout and disables the buttons. Opening a second panel
		// closes the first, and clicking the open panel closes it and restores everything.
		area.SettingClick ();
		Assert.True (area.Setting.enabled && area.settin12.isPlaying);
		Assert.False (area.speed.enabled || area.KMH.enabled || area.gas123.interactable || area.gearing123.interactable);
		area.GearingClick ();
		Assert.True (area.Gearing.enabled && !area.Setting.enabled && !area.gearno.enabled);
		area.GearingClick ();
		Assert.True (!area.Gearing.enabled && area.gearno.enabled && area.gas123.interactable && area.setting123.interactable);
		area.SettingClick ();
		Assert.True (!area.Setting.enabled && area.speed.enabled && area.reset.interactable && area.gearing123.interactable);
	}

	[Fact]
	public void CameraCyclesAndFollowsTheTruck ()
	{
		PlayArea area = Race (car: 1);
		CarCamera follow = area.GetComponent<CarCamera> ();
		Transform truck = Driver.transform;
		// With the truck facing +x, the camera sits follow.distance back along -x and 4 up, and a
		// forward x of 2/√5 fixes its tilt.
		truck.rotation = Quaternion.Euler (0, 90, 0);
		Host.Frame (0.25f);
		Assert.Equal (truck.position + new Vector3 (-follow.distance, 4, 0), area.transform.position);
		Assert.Equal (2 / MathF.Sqrt (5), area.transform.forward.x, 4);

		// Two clicks switch to the view through car[1], and a third switches to a view 2 above the
		// truck.
		area.CameraClick ();
		area.CameraClick ();
		Assert.True (area.car [1].gameObject.activeSelf && !area.car [0].gameObject.activeSelf);
		area.CameraClick ();
		Host.Frame (0.25f);
		Assert.False (area.car [1].gameObject.activeSelf);
		Assert.Equal (truck.position.y + 2, area.transform.position.y, 4);
	}

	[Fact]
	public void HardHitDentsTheBodyAndRepairRestoresIt ()
	{
		PlayArea area = Race (car: 3);
		MeshFilter body = Driver.GetComponent<CarDamage2> ().meshfilters [0];
		Vector3[] whole = body.mesh.vertices;
		// A 1 m/s hit changes nothing. A 10 m/s hit moves vertex 5, the only one of the first
		// eight to change, toward the mesh origin.
		Collision soft = new Collision { relativeVelocity = new Vector3 (1, 0, 0), contacts = new[] { new ContactPoint { point = Driver.transform.position + new Vector3 (1, 0, 2) } } };
		Driver.gameObject.SendMessage ("OnCollisionEnter", soft);
		Assert.Equal (whole, body.mesh.vertices);
		Assert.False (Sound.CarCollision.isPlaying);

		soft.relativeVelocity = new Vector3 (10, 0, 0);
		Driver.gameObject.SendMessage ("OnCollisionEnter", soft);
		Vector3[] dented = body.mesh.vertices;
		Assert.True (Sound.CarCollision.isPlaying);
		Assert.Equal (new[] { 5 }, Enumerable.Range (0, 8).Where (i => dented [i] != whole [i]));
		Assert.True (dented [5].magnitude < whole [5].magnitude);
		area.RepairClick ();
		Assert.Equal (whole, body.mesh.vertices);
	}

	[Fact]
	public void ResetPutsTheTruckBackStopped ()
	{
		PlayArea area = Race ();
		Vector3 start = Driver.transform.position;
		Driver.transform.position = start + new Vector3 (30, 0, 40);
		Driver.transform.rotation = Quaternion.Euler (0, 120, 0);
		Driver.GetComponent<Rigidbody> ().velocity = new Vector3 (3, 0, 3);
		area.Reset123Car ();
		// Reset restores the start position, clears the velocity and faces the truck along +z.
		Assert.Equal ((start, Vector3.zero), (Driver.transform.position, Driver.GetComponent<Rigidbody> ().velocity));
		Assert.Equal (Vector3.forward, Driver.transform.forward);
	}

	[Fact]
	public void BoosterRaisesTheTruckForAWhile ()
	{
		PlayArea area = Race ();
		int top = Driver.topSpeed;
		float torque = Driver.maxTorque;
		area.boosterClick ();
		Host.Frame (0.25f);
		Assert.False (area.Buster.interactable || area.gas123.interactable);
		// Boost raises topSpeed by half using integer math and drives the rear wheels at 1.5 times
		// maxTorque without the gas being held.
		Assert.Equal ((top * 3 / 2, torque * 1.5f), (Driver.topSpeed, Driver.RearLeftWheel.motorTorque));
		Run (5);
		// After five seconds the values and buttons return, and the wheels are idle.
		Assert.Equal ((top, torque), (Driver.topSpeed, Driver.maxTorque));
		Assert.True (area.Buster.interactable && area.gas123.interactable);
		Assert.Equal (0f, Driver.RearLeftWheel.motorTorque);
	}

	[Fact]
	public void PauseRestartMenuAndLinks ()
	{
		PlayArea area = Race ();
		area.pauseclick ();
		Assert.True (area.Pause.enabled);
		area.play ();
		Assert.False (area.Pause.enabled);
		area.rateclick ();
		Assert.Contains ("details?id=", Application.openedURL);
		area.moregamesclick ();
		Assert.Contains ("developer?id=", Application.openedURL);
		area.RestartClick ();
		Assert.Equal ("Loading", Application.loadedLevelName);

		// With "Add" at 1, the main menu resets it to 0, loads Splash and opens an interstitial
		// within two seconds.
		PlayerPrefs.SetInt ("Add", 1);
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		area.mainmenu ();
		Assert.Equal (("Splash", 0), (Application.loadedLevelName, PlayerPrefs.GetInt ("Add")));
		Run (2);
		Assert.Contains ("HandleInterstitialOpened", output.ToString ());
	}
}
