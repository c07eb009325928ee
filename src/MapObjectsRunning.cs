/*
 * Spins 35 map objects every frame at one of two speeds. The axis and direction for each object
 * are fixed by its array index. restart leaves the level by loading the "Loading" scene.
 */
using UnityEngine;

public class MapObjectsRunning : MonoBehaviour {

	/// <summary>
	/// Must hold at least 35 entries (indexes 0 to 34), all assigned, or Update throws every frame.
	/// </summary>
	public GameObject[] Circle;
	/// <summary>
	/// Speeds are in degrees per second. speed1 drives indexes 0–2 and 21–30; speed2 drives 3–20
	/// and 31–34.
	/// </summary>
	public int speed1;
	public int speed2;


	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		// Multiplying by Time.deltaTime makes the turn rate independent of frame rate. With speed1
		// at 90 and 60 frames per second, each frame turns about 1.5 degrees, which is 90 degrees
		// per second.
		Circle [0].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [1].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [2].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [3].transform.Rotate (0,0, -speed2* Time.deltaTime);
		Circle [4].transform.Rotate (0, 0, speed2*  Time.deltaTime);
		Circle [5].transform.Rotate (0, 0, speed2 *  Time.deltaTime);
		Circle [6].transform.Rotate (0, 0, -speed2 * Time.deltaTime);
		Circle [7].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [8].transform.Rotate (0, - speed2* Time.deltaTime,0);
		Circle [9].transform.Rotate (0, - speed2 * Time.deltaTime,0);
		Circle [10].transform.Rotate (0, - speed2* Time.deltaTime,0);
		Circle [11].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [12].transform.Rotate (0, speed2* Time.deltaTime,0);
		Circle [13].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [14].transform.Rotate (0, -speed2 * Time.deltaTime,0);
		Circle [15].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [16].transform.Rotate (0, - speed2 * Time.deltaTime,0);
		Circle [17].transform.Rotate (0, speed2 *  Time.deltaTime,0);
		Circle [18].transform.Rotate (0, - speed2*  Time.deltaTime,0);
		Circle [19].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [20].transform.Rotate (0, - speed2 * Time.deltaTime,0);
		Circle [21].transform.Rotate (speed1 * Time.deltaTime ,0,0);
		Circle [22].transform.Rotate (- speed1 * Time.deltaTime, 0, 0);
		Circle [23].transform.Rotate (- speed1 * Time.deltaTime, 0, 0);
		Circle [24].transform.Rotate (speed1 * Time.deltaTime, 0, 0);
		Circle [25].transform.Rotate (-speed1 * Time.deltaTime, 0, 0);
		Circle [26].transform.Rotate (0, 0,- speed1 * Time.deltaTime);
		Circle [27].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [28].transform.Rotate (0, 0, speed1 * Time.deltaTime);
		Circle [29].transform.Rotate (0, 0, -speed1 * Time.deltaTime);
		Circle [30].transform.Rotate (speed1* Time.deltaTime, 0, 0);
		Circle [31].transform.Rotate (0, speed2 * Time.deltaTime,0);
		Circle [32].transform.Rotate (0, - speed2 * Time.deltaTime,0);
		Circle [33].transform.Rotate (0, - speed2 * Time.deltaTime,0);
		Circle [34].transform.Rotate (0,- speed2 * Time.deltaTime,0);
	}
	/// <summary>
	/// The scene is loaded by name, so "Loading" must be in the build's scene list.
	/// </summary>
	public void restart()
	{
		Application.LoadLevel ("Loading");
	}
}
