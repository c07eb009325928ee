/*
 * Creates in code the objects of each scene that Program loads, with their scripts added and
 * public fields set before the next frame runs their Start. Build chooses the scene by level name.
 * ChooseCar makes the sound and ads objects and five previews. The three race levels share Level,
 * which makes five trucks named "1" to "5", the HUD that PlayArea reads, one AI car on a waypoint
 * path, and scenery. UI and Wheel are helpers for UI objects and grounded wheels.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: each scene's objects, built in code with the scripts on them and their
/// fields set as the scene would. Textures are blank placeholders.
/// </summary>
public static class Scenes
{
	public static void Build (string level)
	{
		// A name with no case builds nothing, and "Level1" to "Level3" all get the same race
		// scene.
		switch (level) {
		case "ChooseCar": ChooseCar (); break;
		case "ChooseLevel": new GameObject ("C_Level", typeof(C_Level)); break;
		case "Controller": new GameObject ("S_Controller", typeof(S_Controller)); break;
		case "Loading": new GameObject ("Loading", typeof(Loading)); break;
		case "Level1": case "Level2": case "Level3": Level (); break;
		}
	}

	/// <summary>The sound object "forSound" and the ads object "Add", kept across scenes.</summary>
	public static void Kept ()
	{
		// Only ChooseCar calls this. LoadLevel destroys every object that is not kept, so later
		// scenes have "forSound" and "Add" only if DontDestroyOnLoad marked them, yet CarDriver
		// and CarDamage2 look up "forSound" by name.
		GameObject sound = new GameObject ("forSound");
		BGSound bg = sound.AddComponent<BGSound> ();
		// Reflection gives each public AudioSource field of BGSound its own new source on this
		// object.
		foreach (var field in typeof(BGSound).GetFields ().Where (f => f.FieldType == typeof(AudioSource)))
			field.SetValue (bg, sound.AddComponent<AudioSource> ());
		new GameObject ("Add", typeof(GoogleMobileAdsDemoScript));
	}

	public static void ChooseCar ()
	{
		Kept ();
		SelectTruck select = new GameObject ("SelectTruck").AddComponent<SelectTruck> ();
		select.GOList = Enumerable.Range (1, 5).Select (i => new GameObject ("Preview" + i)).ToArray ();
	}

	static T UI<T> (string name, Transform parent = null) where T : Component => (T)UI (name, typeof(T), parent);
	static Component UI (string name, Type type, Transform parent)
	{
		GameObject go = new GameObject (name, typeof(RectTransform), type);
		go.transform.parent = parent;
		return go.GetComponent (type);
	}

	static WheelCollider Wheel (string name, Transform truck)
	{
		WheelCollider wheel = new GameObject (name).AddComponent<WheelCollider> ();
		wheel.transform.parent = truck;
		// Set to grounded at once, since nothing here computes ground contact and GetGroundHit
		// reports only this flag.
		wheel.isGrounded = true;
		return wheel;
	}

	/// <summary>A truck "1" to "5" with its driver, body, wheels, skid marks and camera.</summary>
	static GameObject Truck (int number)
	{
		// Program and CarCamera find the player's truck by the "MyCar1" pref, so that pref must
		// hold one of these names.
		GameObject truck = new GameObject (number.ToString ());
		truck.tag = "UserCar";
		truck.AddComponent<Rigidbody> ();
		truck.AddComponent<Collider> ();
		CarDriver driver = truck.AddComponent<CarDriver> ();
		driver.FrontLeftWheel = Wheel ("FrontLeft", truck.transform);
		driver.FrontRightWheel = Wheel ("FrontRight", truck.transform);
		driver.RearLeftWheel = Wheel ("RearLeft", truck.transform);
		driver.RearRightWheel = Wheel ("RearRight", truck.transform);

		MeshFilter body = new GameObject ("Body").AddComponent<MeshFilter> ();
		body.transform.parent = truck.transform;
		body.mesh = new Mesh ();
		// The eight corners of a box 2 wide, 2 high and 4 long, with its floor at y 0. CarDamage2
		// copies them in its Start as the undamaged shape, and dents pull them toward the origin.
		body.mesh.vertices = (from x in new[] { -1f, 1f } from y in new[] { 0f, 2f } from z in new[] { -2f, 2f } select new Vector3 (x, y, z)).ToArray ();
		truck.AddComponent<CarDamage2> ().meshfilters = new[] { body };

		SkidMark skid = truck.AddComponent<SkidMark> ();
		skid.SkidMarkPrefab = new GameObject ("SkidMark");
		skid.SkidMarkPrefab.transform.parent = truck.transform;
		skid.SmokePrefab = skid.SkidMarkPrefab.AddComponent<ParticleSystemRenderer> ();
		skid.RearWheel = driver.RearLeftWheel;
		new GameObject ("Camera" + number, typeof(Camera)).transform.parent = truck.transform;
		// The children above were parented while the truck stood at the origin, so they keep a
		// zero local offset and move with it. Trucks stand 5 apart, so truck 3 is at (15, 0, 0).
		truck.transform.position = new Vector3 (number * 5, 0, 0);
		return truck;
	}

	public static void Level ()
	{
		GameObject[] trucks = Enumerable.Range (1, 5).Select (Truck).ToArray ();

		// The HUD: every object PlayArea's fields name, each its own UI object.
		GameObject main = new GameObject ("MainCamera", typeof(Camera));
		PlayArea area = main.AddComponent<PlayArea> ();
		Transform canvas = UI<Canvas> ("HUD").transform;
		((RectTransform)canvas).sizeDelta = new Vector2 (2064, 900);
		// Each public PlayArea field whose type is a Component gets a new UI object of exactly
		// that type, named after the field, under the canvas. Texture fields get a named Texture,
		// and the other fields are set below.
		foreach (var field in typeof(PlayArea).GetFields ()) {
			if (typeof(Component).IsAssignableFrom (field.FieldType))
				field.SetValue (area, UI (field.Name, field.FieldType, canvas));
			else if (field.FieldType == typeof(Texture))
				field.SetValue (area, new Texture { name = field.Name });
		}
		area.Joystick1 = new GameObject ("Joystick");
		area.fuelNo = Enumerable.Range (0, 5).Select (i => new Texture { name = "fuel" + i }).ToArray ();
		area.UserCar = trucks;
		// Takes the first Camera under each truck. The truck itself has none, so this is its
		// "Camera" plus number child, and car[i] goes with UserCar[i].
		area.car = trucks.Select (t => t.transform.GetComponentsInChildren<Camera> () [0]).ToArray ();
		main.AddComponent<CarCamera> ();
		main.AddComponent<SteeringWheel> ().UI_Element = area.steer;

		EventTriggerSetUp controls = new GameObject ("Controls").AddComponent<EventTriggerSetUp> ();
		controls.UI_Element = area.gas123.gameObject.AddComponent<RawImage> ();
		controls.UI_Element1 = area.brack123.gameObject.AddComponent<RawImage> ();
		controls.UI_Element2 = area.left;
		controls.UI_Element3 = area.right;

		UI<BGScale> ("Background", canvas).parentsize = (RectTransform)canvas;
		BTScale button = UI<BTScale> ("ButtonScale", canvas);
		button.parentsize = (RectTransform)canvas;
		button.realwidth = button.realheight = 100;
		Header header = UI<Header> ("Header", canvas);
		header.parentsize = (RectTransform)canvas;
		header.realheight = 80;

		// One AI car on a path of three waypoints, drawn in the editor by Resetpoints.
		GameObject path = new GameObject ("Path", typeof(Resetpoints));
		// The waypoints are placed at world points and then parented, and the parent setter keeps
		// world pose, so (0, 0, 50) becomes local (-25, 0, 25).
		path.transform.position = new Vector3 (25, 0, 25);
		foreach (Vector3 point in new[] { new Vector3 (0, 0, 50), new Vector3 (50, 0, 50), new Vector3 (50, 0, 0) }) {
			GameObject waypoint = new GameObject ("Waypoint");
			waypoint.transform.position = point;
			waypoint.transform.parent = path.transform;
		}
		GameObject ai = new GameObject ("AICar");
		ai.transform.position = new Vector3 (0, 0, -20);
		AICar aiCar = ai.AddComponent<AICar> ();
		aiCar.MyCarRB = ai.AddComponent<Rigidbody> ();
		aiCar.FrontLeftWheel = Wheel ("FrontLeft", ai.transform);
		aiCar.FrontRightWheel = Wheel ("FrontRight", ai.transform);
		aiCar.RearLeftWheel = Wheel ("RearLeft", ai.transform);
		aiCar.RearRightWheel = Wheel ("RearRight", ai.transform);
		aiCar.pathGroup = path.transform;
		aiCar.SpeedDistance = 20;
		aiCar.ObjDistance = 5;

		// Scenery: 35 turning objects and one replayed animation.
		MapObjectsRunning scenery = new GameObject ("Scenery").AddComponent<MapObjectsRunning> ();
		scenery.Circle = Enumerable.Range (0, 35).Select (i => new GameObject ("Circle" + i)).ToArray ();
		scenery.speed1 = 30;
		scenery.speed2 = 60;
		// Animation is listed first so that it is already on the object when ObjectsMovement is
		// added and its Awake runs.
		new GameObject ("Windmill", typeof(Animation), typeof(ObjectsMovement));
	}
}
