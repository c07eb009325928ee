/*
 * Runs the in-race HUD and its buttons for the car whose object name is stored in the "MyCar1"
 * preference. Start resets the toggle preferences, shows the steering controls chosen by
 * "Input_Controllers" and starts a countdown. Near the end of the countdown, FuelTimer flashes a
 * low-fuel warning, brakes all four wheels and shows the fuel alert. The refuel and double-fuel
 * buttons check connectivity before showing an ad, and Update restarts the countdown when the
 * "VungleClosed" preference reads 1. The settings and gearing panels open and close on bool flags
 * and lock the other buttons while open.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PlayArea : MonoBehaviour {
	
	public RawImage AbsON;
	public RawImage TcON;
	public RawImage Rear;
	public RawImage Auto;
	public GameObject Joystick1;
	public Text speed;
	public Text gearno;
	public Text KMH;
	public Text GearNo;
	public RawImage lowfuel, fuelsecond;
	public Texture[] fuelNo;

	public RawImage steer,left,right;
	public Texture abs1,abs2,tc1,tc2,rear1,FXF,Front,auto1,none,offroad;
	/// <summary>
	/// Panel flags: true means the settings (set) or gearing (gear) panel is closed, so the next
	/// click opens it; Start sets both to true.
	/// </summary>
	bool set, gear;

	public Canvas Setting,Gearing,Pause,FuelAlert,NoInternetAlert;

	CarCamera carCamera;
	public Camera[] car;


	public Button pause123,gas123,brack123,left123,right123,wheel123,setting123,gearing123,reset;

	public Animation settin12; //animation
	public Animation gearing12;


	public GameObject[] UserCar;

	public RawImage Setting2, Gearing2; //icons on user cars
	public Text Timer; 

	public Button RefuelImg, DoubleFuelImg; //ad purpose
	public Button Buster; //booster

	/// <summary>
	/// Seconds left on the countdown; TimerText takes one off each second, and Update sets it to
	/// 300 after the ad flag is seen.
	/// </summary>
	public int timervalue = 150;
	void Start () {

		lowfuel.enabled = false;
		fuelsecond.enabled = false;
		Setting.enabled = false;
		Gearing.enabled = false;
		Pause.enabled = false;
		FuelAlert.enabled = false;
		NoInternetAlert.enabled = false;

		foreach (var cams in car) {
			cams.gameObject.SetActive (false);
		}

		set = gear = true;

		 
		// Each toggle preference is set back to 0 on scene load, so ABSClick, TCClick, RearClick,
		// AutoClick and CameraClick all start their cycles from the first state.
		PlayerPrefs.SetInt ("auto0", 0);
		PlayerPrefs.SetInt ("tc0", 0);
		PlayerPrefs.SetInt ("abs1", 0);
		PlayerPrefs.SetInt ("rear0", 0);
		PlayerPrefs.SetInt ("camera0", 0);
		PlayerPrefs.SetInt ("FuelSecond", 0);

		// Steering layout chosen in S_Controller: 1 shows left/right buttons, 2 hides every
		// on-screen steering control, 3 shows the joystick, 4 shows the wheel and enables
		// SteeringWheel; any other value leaves the scene as built.
		int j = PlayerPrefs.GetInt ("Input_Controllers");
		if (j == 1) {
			steer.enabled = false;
			left.enabled = true;
			right.enabled = true;
			Joystick1.SetActive (false);
			GetComponent <SteeringWheel> ().enabled = false;
		} else if (j == 2) {
			steer.enabled = false;
			left.enabled = false;
			right.enabled = false;
			Joystick1.SetActive (false);	
			GetComponent <SteeringWheel> ().enabled = false;
		} else if (j == 3) {
			steer.enabled = false;
			left.enabled = false;
			right.enabled = false;
			Joystick1.SetActive (true);		
			GetComponent <SteeringWheel> ().enabled = false;

		} else if (j == 4) {
			steer.enabled = true;
			left.enabled = false;
			right.enabled = false;
			Joystick1.SetActive (false);
			GetComponent <SteeringWheel> ().enabled = true;
		}

		// The object name is the selected index plus one as text, written by SelectTruck, so index
		// 0 finds an object named "1".
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();

		GameObject go2 = GameObject.Find ("forSound");
		BGSound sc2 = go2.GetComponent<BGSound> ();
		sc2.MAXSPEED = cdrive1.topSpeed;

		// Applies the saved sound choices: a preference of 1 stops that sound, any other value
		// plays it.
		VolumeONOFF ();
		VolumeONOFF1 ();

		StartCoroutine ("TimerText");



	}



	void ClickSound()
	{
		int j =  PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
	}

	/// <summary>
	/// Ticks once per second. Example: timervalue 150 becomes 149, shown as 02 : 29 (149 / 60 = 2,
	/// 149 % 60 = 29).
	/// </summary>
	IEnumerator TimerText() //timer before  ad appears
	{
		while (true) {
			yield return new WaitForSeconds (1f);
			timervalue -= 1;
			int minutes = timervalue / 60;
			int seconds = timervalue % 60;
			Timer.text = minutes.ToString ("00") + " : " + seconds.ToString ("00");
			// Four seconds before zero the low-fuel sequence starts and runs alongside the
			// countdown.
			if (timervalue == 4) {
				StartCoroutine ("FuelTimer");
			} else if (timervalue == 0) {
				StopCoroutine ("TimerText");
			}
		}




	}

	/// <summary>
	/// Marks the car's fuel alert and shows the low-fuel icons. It then steps the digit image
	/// through fuelNo[0] to fuelNo[3] one second apart. After a fifth second it hides both icons,
	/// shows FuelAlert and sets brake torque 200 on all four wheels. fuelNo needs at least five
	/// entries.
	/// </summary>
	IEnumerator FuelTimer()  //for animated low fuel
	{
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();
		cdrive1.fuelalert = true;

		lowfuel.enabled = true;
		fuelsecond.enabled = true;
		yield return new WaitForSeconds (1f);
		int i = 4;
		i--;
		fuelsecond.texture = fuelNo [0];
		yield return new WaitForSeconds (1f);
		i--;
		fuelsecond.texture = fuelNo [1];
		yield return new WaitForSeconds (1f);
		i--;
		fuelsecond.texture = fuelNo [2];
		yield return new WaitForSeconds (1f);
		i--;
		fuelsecond.texture = fuelNo [3];
		yield return new WaitForSeconds (1f);
		fuelsecond.enabled = false;
		lowfuel.enabled = false;
		FuelAlert.enabled = true;
		cdrive1.fuelalert = true;

		cdrive1.FrontLeftWheel.brakeTorque = 200;
		cdrive1.FrontRightWheel.brakeTorque = 200;
		cdrive1.RearLeftWheel.brakeTorque = 200;
		cdrive1.RearRightWheel.brakeTorque = 200;





		if (i == 0) {			
			StopCoroutine ("FuelTimer");
			fuelsecond.texture = fuelNo [4];
		}


	}
	/// <summary>
	/// Each frame the speed is rounded for the HUD and a gear label is picked from it: 0 shows N,
	/// below 30 shows 1, then bands of 30 up to 5 above 120. Example: 74.6 rounds to 75 and shows
	/// 3.
	/// </summary>
	void Update () {
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();

		int x = (int)Mathf.Round (cdrive1.speed);  //round values for speed and gearno
		speed.text = x.ToString ();

		if (x == 0)
			gearno.text = "N";
		else if (x < 30)
			gearno.text = "1";
		else if (x > 30 && x < 60)
			gearno.text = "2";
		else if (x > 60 && x < 90)
			gearno.text = "3";
		else if (x > 90 && x < 120)
			gearno.text = "4";
		else if (x > 120)
			gearno.text = "5";

		// A VungleClosed value of 1 hides the fuel alert and restarts the countdown at 05 : 00.
		// Overwriting the flag with 12345 keeps this from firing again on the next frame.
		if (PlayerPrefs.GetInt ("VungleClosed") == 1) {
			FuelAlert.enabled = false;
			timervalue = 300;
			StartCoroutine ("TimerText");
			PlayerPrefs.SetInt ("VungleClosed", 12345);
		}


	}

	/// <summary>
	/// Flips between open and closed on set, hiding the gearing canvas first. Opening hides the
	/// speed readout and locks every button except setting123, so the same button can close the
	/// panel; closing restores them.
	/// </summary>
	public void SettingClick()//settings
	{	
		Gearing.enabled = false;

		ClickSound ();
		if (set) {
			Setting2.enabled = false;
			Setting.enabled = true;
			speed.enabled = false;
			KMH.enabled = false;
			settin12.Play ();
			set = false;
			pause123.interactable = false;
			gearing123.interactable = false;
			left123.interactable= false;
			right123.interactable= false;
			gas123.interactable= false;
			brack123.interactable= false;
			wheel123.interactable= false;
			reset.interactable = false;



		} else {
			Setting2.enabled = true;
			Setting.enabled = false;
			speed.enabled = true;
			KMH.enabled = true;
			set = true;
			pause123.interactable = true;
			gearing123.interactable = true;
			left123.interactable= true;
			right123.interactable= true;
			gas123.interactable= true;
			brack123.interactable= true;
			wheel123.interactable= true;
			reset.interactable = true;

		}
	}




	/// <summary>
	/// Same pattern as SettingClick, using gear: opening hides the gear readouts and locks every
	/// button except gearing123.
	/// </summary>
	public void GearingClick()
	{	Setting.enabled = false;
		ClickSound ();
		if (gear) {
			Gearing2.enabled = false;
			gearno.enabled = false;
			GearNo.enabled = false;
			Gearing.enabled = true;
			gearing12.Play ();

			gear = false;
			pause123.interactable = false;
			setting123.interactable = false;
			left123.interactable= false;
			right123.interactable= false;
			gas123.interactable= false;
			brack123.interactable= false;
			wheel123.interactable= false;
			reset.interactable = false;

		} else {
			Gearing2.enabled = true;
			gearno.enabled = true;
			GearNo.enabled = true;
			Gearing.enabled = false;

			gear = true;
			pause123.interactable = true;
			setting123.interactable = true;
			left123.interactable= true;
			right123.interactable= true;
			gas123.interactable= true;
			brack123.interactable= true;
			wheel123.interactable= true;
			reset.interactable = true;
		}
	}

	/// <summary>
	/// Flips abs1 between 0 and 1 and shows the matching icon; any other stored value changes
	/// nothing.
	/// </summary>
	public void ABSClick()
	{
		ClickSound ();
		int j = PlayerPrefs.GetInt ("abs1");
		if (j == 0) {
			AbsON.texture = abs1;
			PlayerPrefs.SetInt ("abs1", 1);
		} else if (j == 1) {
			AbsON.texture = abs2;
			PlayerPrefs.SetInt ("abs1", 0);
		}
	}

	public void TCClick()
	{
		ClickSound ();
		// Unlike ABSClick, any non-zero tc0 counts as on and goes back to 0.
		int j = PlayerPrefs.GetInt ("tc0");
		if (j == 0) {
			TcON.texture = tc2;
			PlayerPrefs.SetInt ("tc0", 1);
		} else {
			TcON.texture = tc1;
			PlayerPrefs.SetInt ("tc0", 0);
		}
	}

	/// <summary>
	/// Cycles rear0 through 0, 1, 2 and back to 0, showing FXF, Front and rear1 in turn.
	/// </summary>
	public void RearClick()
	{
		ClickSound ();
		int j = PlayerPrefs.GetInt ("rear0");
		if (j == 0) {
			Rear.texture = FXF;
			PlayerPrefs.SetInt ("rear0", 1);
		}
		else if (j == 1) {
			Rear.texture = Front;
			PlayerPrefs.SetInt ("rear0", 2);
		}
		else if (j == 2) {
			Rear.texture = rear1;
			PlayerPrefs.SetInt ("rear0", 0);
		}
	}

	/// <summary>
	/// Cycles auto0 through 0, 1, 2 with the offroad, none and auto1 icons, and also writes rear0:
	/// 1 when offroad is chosen, 0 otherwise.
	/// </summary>
	public void AutoClick()
	{
		ClickSound ();
		int j = PlayerPrefs.GetInt ("auto0");
		if (j == 0) {
			Auto.texture = offroad;
			PlayerPrefs.SetInt ("auto0", 1);
			PlayerPrefs.SetInt ("rear0", 1);
		}
		else if (j == 1) {
			Auto.texture = none;
			PlayerPrefs.SetInt ("auto0", 2);
			PlayerPrefs.SetInt ("rear0", 0);
		}
		else if (j == 2) {
			Auto.texture = auto1;
			PlayerPrefs.SetInt ("auto0", 0);
			PlayerPrefs.SetInt ("rear0", 0);
		}
	}

	/// <summary>
	/// Cycles camera0 through three views. State 0 turns off the extra cameras and sets CarCamera
	/// height 4, state 1 turns on the camera at the MyCar index, and state 2 turns them off again
	/// with height 2. Because Start resets camera0, the first click gives the height-4 view.
	/// </summary>
	public void CameraClick() //camera button
	{
		ClickSound ();
		int j = PlayerPrefs.GetInt ("camera0");
		if (j == 0) {
			foreach (var cams in car) {
				cams.gameObject.SetActive (false);
			}
			carCamera = GetComponent <CarCamera> ();
			carCamera.height = 4;	
			PlayerPrefs.SetInt ("camera0", 1);
		}
		else if (j == 1) {
			int i = PlayerPrefs.GetInt("MyCar");
			car[i].gameObject.SetActive (true);				
			PlayerPrefs.SetInt ("camera0", 2);
		}
		else if (j == 2) {
			foreach (var cams in car) {
				cams.gameObject.SetActive (false);
			}
			carCamera = GetComponent <CarCamera> ();
			carCamera.height = 2;
			PlayerPrefs.SetInt ("camera0", 0);
		}
	}

	/// <summary>
	/// UserCar is indexed by the same MyCar value that SelectTruck writes.
	/// </summary>
	public void RepairClick() //repair button
	{	
		ClickSound ();
		int i = PlayerPrefs.GetInt ("MyCar");
		CarDamage2 cdam = UserCar [i].GetComponent <CarDamage2> ();
		cdam.RepairCAR();
	}

	public void RestartClick() //restart button
	{	
		ClickSound ();
		Application.LoadLevel ("Loading");
	}
	/// <summary>
	/// Sets Add to 0 and, when an Add object exists in the scene, shows an interstitial through it.
	/// </summary>
	public void mainmenu()
	{
		ClickSound ();
		Application.LoadLevel ("Splash");
		PlayerPrefs.SetInt ("Add", 0);
		GameObject go2 = GameObject.Find ("Add");
		if (go2) {
			GoogleMobileAdsDemoScript sc2 = go2.GetComponent<GoogleMobileAdsDemoScript> ();
			sc2.showIV ();
		}	


	}

	public void play()
	{	ClickSound ();
		Pause.enabled = false;
	}

	public void pauseclick()
	{	ClickSound ();
		Pause.enabled = true;
	}

	/// <summary>
	/// An unset soundImage reads 0, so the play-area music plays by default; the background track
	/// is stopped in both cases.
	/// </summary>
	public void VolumeONOFF()	
	{

		int j = PlayerPrefs.GetInt ("soundImage");

		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.bgStop ();
			sc2.playAreaPlay ();

		} else {

			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.bgStop ();
			sc2.playAreaStop ();

		}
	}

	public void VolumeONOFF1()	
	{

		int j = PlayerPrefs.GetInt ("soundImage1");

		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.StartCarEngineSound ();

		} else {

			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.StopCarEngineSound ();

		}
	}

	public void rateclick()
	{
		ClickSound ();
		GameObject go2 = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript sc2 = go2.GetComponent<GoogleMobileAdsDemoScript> ();
		sc2.RateUsLink ();
	}


	/// <summary>
	/// Locks the button, clears the car's fuel alert at once and starts the connectivity check. The
	/// button comes back only after a successful check, 10 seconds later.
	/// </summary>
	public void doublefuelclick()
	{
		DoubleFuelImg.interactable = false;
		StartCoroutine ("checkInternetConnection");
		ClickSound();
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();
		cdrive1.fuelalert = false;

	}



	/// <summary>
	/// A request to google.com that finishes without error counts as online and leads to Add 2 and
	/// a Vungle ad. On error the no-internet alert appears, and closing it reloads the Loading
	/// scene.
	/// </summary>
	IEnumerator checkInternetConnection()  //ad purpose
	{	
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("Add", 2);
			Vungle.playAd (false, string.Empty); 
			StartCoroutine ("HideDoubleFuelButton");
		} else {
			NoInternetAlert.enabled = true;

		}
		StopCoroutine ("checkInternetConnection");

	}



	public void closeclick()
	{	
		ClickSound();
		NoInternetAlert.enabled = false;
		Application.LoadLevel ("Loading");

	}

	IEnumerator HideDoubleFuelButton()
	{
		yield return new WaitForSeconds (10);
		DoubleFuelImg.interactable = true;
		StopCoroutine ("HideDoubleFuelButton");
	}
	/// <summary>
	/// Same flow as doublefuelclick, except that the check sets Add to 1 and shows an interstitial.
	/// </summary>
	public void refuelclick()
	{
		StartCoroutine ("checkInternetConnection123");
		ClickSound();
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();
		cdrive1.fuelalert = false;
		RefuelImg.interactable = false;

	}

	IEnumerator checkInternetConnection123()
	{	
		WWW www = new WWW("http://google.com");
		yield return www;
		if (www.error == null) {
			PlayerPrefs.SetInt ("Add", 1);
			GameObject go2 = GameObject.Find ("Add");
			GoogleMobileAdsDemoScript sc2 = go2.GetComponent<GoogleMobileAdsDemoScript> ();
			sc2.showIV ();
			StartCoroutine ("HideButton");
		} else {
			NoInternetAlert.enabled = true;

		}
		StopCoroutine ("checkInternetConnection123");

	}

	IEnumerator HideButton()
	{
		yield return new WaitForSeconds (10);
		RefuelImg.interactable = true;
		StopCoroutine ("HideButton");
	}

	public void moregamesclick() //moregames button
	{
		ClickSound ();
		GameObject go2 = GameObject.Find ("Add");
		GoogleMobileAdsDemoScript sc2 = go2.GetComponent<GoogleMobileAdsDemoScript> ();
		sc2.MoreGamesLink ();
	}

	public void Reset123Car() //reset button function
	{
		ClickSound ();
		int j = PlayerPrefs.GetInt("MyCar");
		CarDriver cdr = UserCar [j].GetComponent <CarDriver>();
		cdr.ResetCar ();

	}



	/// <summary>
	/// Starts the car's boost and locks the booster and gas buttons; nothing in this class turns
	/// them back on.
	/// </summary>
	public void boosterClick() //booster active
	{
		Buster.interactable = false;
		gas123.interactable = false;
		int j = PlayerPrefs.GetInt("MyCar");
		CarDriver cdr = UserCar [j].GetComponent <CarDriver>();
		cdr.BusterStart ();

	}
}
