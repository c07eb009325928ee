/*
 * Shows skid marks, tyre smoke and the skid sound for the car named by MyCar1 while it corners
 * hard. Each frame it checks whether RearWheel touches the ground. The effects turn on only when
 * speed is at least 80, steering is beyond 6 either way and the wheel is grounded; every other
 * case hides them and stops the sound.
 */
using UnityEngine;

public class SkidMark : MonoBehaviour {
	public GameObject SkidMarkPrefab;
	public ParticleSystemRenderer SmokePrefab;
	public WheelCollider RearWheel;
	WheelHit WheelHit1;
	bool checkSkid;


	void Start () {
		
		// The effects start hidden until the first hard turn.
		SkidMarkPrefab.gameObject.SetActive (false); 
		SmokePrefab.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
		GameObject cd1 = GameObject.Find (PlayerPrefs.GetString ("MyCar1"));
		CarDriver cdrive1 = cd1.GetComponent<CarDriver> ();
		if (RearWheel.GetGroundHit (out WheelHit1)) {
			checkSkid = true;
		} else {
			checkSkid = false;
		}
		// Example: speed 85 with currentsteer -8 and the wheel grounded turns the effects on; the
		// same turn with the wheel in the air turns them off.
		if (cdrive1.speed >= 80 && (cdrive1.currentsteer > 6 || cdrive1.currentsteer < -6)) {
				if (checkSkid) {
					SkidMarkPrefab.gameObject.SetActive (true);
					SmokePrefab.enabled = true;
                    GameObject go2 = GameObject.Find("forSound");
                    BGSound sc2 = go2.GetComponent<BGSound>();
                    // Checking isPlaying keeps the clip from restarting every frame while the skid
                    // lasts.
                    if (!sc2.CarSkidMusic.isPlaying) {
                        sc2.CarSkidMusic.Play();
                    }
                } else {
					SkidMarkPrefab.gameObject.SetActive (false);
					SmokePrefab.enabled = false;
                    GameObject go2 = GameObject.Find("forSound");
                    BGSound sc2 = go2.GetComponent<BGSound>();
                    sc2.CarSkidMusic.Stop();
                }
		}else {
				if (cdrive1.currentsteer < 6 || cdrive1.currentsteer > -6) {
					SkidMarkPrefab.gameObject.SetActive (false); 
					SmokePrefab.enabled = false;
                    GameObject go2 = GameObject.Find("forSound");
                    BGSound sc2 = go2.GetComponent<BGSound>();
                    sc2.CarSkidMusic.Stop();
                } else {
					if (checkSkid) {
						SkidMarkPrefab.gameObject.SetActive (false);
						SmokePrefab.enabled = false;
                        GameObject go2 = GameObject.Find("forSound");
                        BGSound sc2 = go2.GetComponent<BGSound>();
                        sc2.CarSkidMusic.Stop();
                    } else {
						SkidMarkPrefab.gameObject.SetActive (false);
						SmokePrefab.enabled = false;
                        GameObject go2 = GameObject.Find("forSound");
                        BGSound sc2 = go2.GetComponent<BGSound>();
                        sc2.CarSkidMusic.Stop();
                    }
				}
		}

	}
}
