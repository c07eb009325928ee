/*
 * Handlers for a level-select menu. Each plays the button sound from the BGSound on the "forSound"
 * object unless the "sound2" preference is 1. Level1–3 store their map number under "map" and load
 * the "Controller" scene; back loads "ChooseCar" without touching "map".
 */
using UnityEngine;
using UnityEngine.UI;

public class C_Level : MonoBehaviour {

	void Start () {
	
	}
	

	public void Level1(){
		// GetInt returns 0 for a missing key, so the click sound plays by default.
		int soundOn = PlayerPrefs.GetInt("sound2");
		if (soundOn != 1) {
			GameObject forsound = GameObject.Find ("forSound");
			BGSound sound = forsound.GetComponent<BGSound> ();
			sound.BTEffect();
		}
		// The choice goes into PlayerPrefs because it must survive the scene load that follows.
		PlayerPrefs.SetInt ("map",1);
		Application.LoadLevel ("Controller");
	} 

	public void Level2(){
		int soundOn = PlayerPrefs.GetInt("sound2");
		if (soundOn != 1) {
			GameObject forsound = GameObject.Find ("forSound");
			BGSound sound = forsound.GetComponent<BGSound> ();
			sound.BTEffect();
		}
		PlayerPrefs.SetInt ("map",2);
		Application.LoadLevel ("Controller");
	} 
	public void Level3(){
		int soundOn = PlayerPrefs.GetInt("sound2");
		if (soundOn != 1) {
			GameObject forsound = GameObject.Find ("forSound");
			BGSound sound = forsound.GetComponent<BGSound> ();
			sound.BTEffect();
		}
		PlayerPrefs.SetInt ("map",3);
		Application.LoadLevel ("Controller");
	} 
	public void back(){
		int soundOn = PlayerPrefs.GetInt("sound2");
		if (soundOn != 1) {
			GameObject forsound = GameObject.Find ("forSound");
			BGSound sound = forsound.GetComponent<BGSound> ();
			sound.BTEffect();
		}
		Application.LoadLevel ("ChooseCar");
	}
}
