/*
 * Handles the control-selection menu. Each choice plays the click sound unless sound2 is 1, stores
 * a value in Input_Controllers (1 buttons, 2 acceleration, 3 joystick, 4 wheel) and loads the
 * Loading scene. PlayArea.Start reads that value to choose the steering controls. back returns to
 * ChooseLevel without changing the stored choice.
 */
using UnityEngine;

public class S_Controller : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void button()
	{
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
		PlayerPrefs.SetInt ("Input_Controllers", 1);
		Application.LoadLevel ("Loading");
	}

	public void acceleration()
	{
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
		// Value 2 makes PlayArea hide every on-screen steering control.
		PlayerPrefs.SetInt ("Input_Controllers", 2);
		Application.LoadLevel ("Loading");
	}

	public void joystick()
	{
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
		PlayerPrefs.SetInt ("Input_Controllers", 3);
		Application.LoadLevel ("Loading");
	}

	public void wheel()
	{
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
		PlayerPrefs.SetInt ("Input_Controllers", 4);
		Application.LoadLevel ("Loading");
	}
	public void back()
	{
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
		Application.LoadLevel ("ChooseLevel");
	}
}
