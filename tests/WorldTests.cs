/*
 * Checks the world around the race: the kept sound manager and its engine tuning, the AI truck's
 * waypoint loop, stopping and recovery, skid effects, canvas scaling, scenery, and the waypoint
 * gizmos.
 */
using UnityEngine;
using Xunit;

public class WorldTests : Play
{
	[Fact]
	public void SoundManagerIsKeptOncePlaysAndTunesTheEngine ()
	{
		Scenes.Kept ();
		BGSound sound = Sound;
		// A second Kept call and a scene load leave the first sound manager in place, and it is
		// also the static Instance.
		Scenes.Kept ();
		Application.LoadLevel ("Level1");
		Assert.Same (sound, Sound);
		Assert.Same (sound, BGSound.Instance);

		sound.bgPlay ();
		sound.playAreaPlay ();
		sound.CarCollisionPlay ();
		Assert.True (sound.sound1.isPlaying && sound.playarea.isPlaying && sound.CarCollision.isPlaying);
		sound.bgStop ();
		sound.playAreaStop ();
		Assert.False (sound.sound1.isPlaying || sound.playarea.isPlaying);

		sound.StartCarEngineSound ();
		// At a tenth of top speed (27 of 270), HighDicc pitch and HighAcc volume read 0.1,
		// HighDicc volume reads 0.9, and the low layers read 0.5.
		sound.MAXSPEED = 270;
		sound.CurentSpeed = 27;
		sound.IsACCELARATING = true;
		Host.Frame (0.25f);
		Assert.True (sound.LowDicc.isPlaying);
		float[] tuned = { sound.LowAcc.pitch, sound.HighDicc.pitch, sound.HighAcc.volume, sound.HighDicc.volume, sound.LowAcc.volume, sound.LowDicc.volume };
		Assert.Equal (new[] { 0.5f, 0.1f, 0.1f, 0.9f, 0.5f, 0.5f }, tuned.Select (v => MathF.Round (v, 4)));
		// Off the throttle, the low accelerating layer is muted.
		sound.IsACCELARATING = false;
		Host.Frame (0.25f);
		Assert.Equal (0f, sound.LowAcc.volume);

		// After StopCarEngineSound the high layer stops, and speed no longer moves the pitch.
		sound.StopCarEngineSound ();
		sound.CurentSpeed = 270;
		Host.Frame (0.25f);
		Assert.False (sound.HighAcc.isPlaying);
		Assert.Equal (0.5f, sound.LowAcc.pitch, 4);
	}

	[Fact]
	public void AICarHeadsForTheFirstWaypointAndLoopsOverThem ()
	{
		Race ();
		AICar ai = GameObject.Find ("AICar").GetComponent<AICar> ();
		Host.Frame (0.25f);
		// On its first frame the AI steers straight for waypoint 0, with top speed 30 and torque
		// 20.
		Assert.Equal (0f, ai.FrontLeftWheel.steerAngle, 3);
		Assert.Equal ((0, 30f, 20f), (ai.curentObj, ai.topSpeed, ai.RearLeftWheel.motorTorque));

		List<int> reached = new List<int> ();
		// Skip(1) drops Path's own transform, which GetComponentsInChildren returns first.
		foreach (Transform waypoint in GameObject.Find ("Path").transform.GetComponentsInChildren<Transform> ().Skip (1)) {
			ai.transform.position = waypoint.position;
			Host.Frame (0.25f);
			reached.Add (ai.curentObj);
			Assert.Equal (5f, ai.topSpeed);
		}
		// Reaching each waypoint moves the target to the next one, wrapping after the third, and
		// sets top speed to 5.
		Assert.Equal (new[] { 1, 2, 0 }, reached);
		ai.transform.position = new Vector3 (0, 0, 30);
		Host.Frame (0.25f);
		Assert.Equal (0f, ai.FrontLeftWheel.steerAngle, 3);
	}

	[Fact]
	public void AICarHaltsForTheUserAndGoesBackWhenStuck ()
	{
		Race ();
		AICar ai = GameObject.Find ("AICar").GetComponent<AICar> ();
		Collider user = Driver.GetComponent<Collider> ();
		// While the user's truck is in its trigger, the AI brakes with 200; after the truck
		// leaves, it uses brake 30 and torque -1.
		ai.gameObject.SendMessage ("OnTriggerEnter", user);
		ai.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 100);
		Host.Frame (0.25f);
		Assert.Equal ((200f, 200f), (ai.FrontRightWheel.brakeTorque, ai.RearLeftWheel.brakeTorque));
		ai.gameObject.SendMessage ("OnTriggerExit", user);
		Host.Frame (0.25f);
		Assert.Equal ((30f, -1f), (ai.RearLeftWheel.brakeTorque, ai.RearLeftWheel.motorTorque));

		Vector3 start = ai.transform.position;
		ai.transform.position = new Vector3 (40, 0, 0);
		// Once stuck, the AI stays put for 15 s, and by 30 s it is back at its start, aiming for
		// waypoint 0.
		Run (15);
		Assert.Equal (new Vector3 (40, 0, 0), ai.transform.position);
		Run (15);
		Assert.Equal ((start, 0), (ai.transform.position, ai.curentObj));
	}

	[Fact]
	public void SkidMarksShowInFastGroundedTurns ()
	{
		PlayArea area = Race ();
		SkidMark skid = Driver.GetComponent<SkidMark> ();
		Assert.False (skid.SkidMarkPrefab.activeSelf || skid.SmokePrefab.enabled);
		Driver.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 25);
		Touch (area.right, true);
		Host.Frame (0.25f);
		Assert.True (skid.SkidMarkPrefab.activeSelf && skid.SmokePrefab.enabled && Sound.CarSkidMusic.isPlaying);
		// The time staying at 0.25 after a frame shows that the playing skid sound was not
		// rewound.
		Sound.CarSkidMusic.time = 0.25f;
		Host.Frame (0.25f);
		Assert.Equal (0.25f, Sound.CarSkidMusic.time);

		skid.RearWheel.isGrounded = false;
		Host.Frame (0.25f);
		Assert.False (skid.SkidMarkPrefab.activeSelf || skid.SmokePrefab.enabled);
		skid.RearWheel.isGrounded = true;
		Touch (area.right, false);
		Host.Frame (0.25f);
		Assert.False (skid.SkidMarkPrefab.activeSelf || Sound.CarSkidMusic.isPlaying);
	}

	[Fact]
	public void UIScalesToTheCanvas ()
	{
		Race ();
		RectTransform canvas = (RectTransform)GameObject.Find ("HUD").transform;
		Vector2 Size (string name) => ((RectTransform)GameObject.Find (name).transform).sizeDelta;
		// At the reference canvas the header spans the full 2064 width. At 1032 by 1200 it follows
		// the new width, and the heights scale by 2/3.
		Assert.Equal ((2064f, 900f), (Size ("Background").x, Size ("Background").y));
		Assert.Equal ((150f, 150f), (Size ("ButtonScale").x, Size ("ButtonScale").y));
		Assert.Equal ((2064f, 120f), (Size ("Header").x, Size ("Header").y));
		canvas.sizeDelta = new Vector2 (1032, 1200);
		Host.Frame (0.25f);
		Assert.Equal ((100f, 100f), (Size ("ButtonScale").x, Size ("ButtonScale").y));
		Assert.Equal ((1032f, 80f), (Size ("Header").x, Size ("Header").y));
	}

	[Fact]
	public void SceneryTurnsAndReplays ()
	{
		Race ();
		MapObjectsRunning scenery = GameObject.Find ("Scenery").GetComponent<MapObjectsRunning> ();
		Vector3 Turned (int i, Vector3 v) => scenery.Circle [i].transform.rotation * v;
		Assert.Equal (MathF.Sin (7.5f * Mathf.Deg2Rad), Turned (0, new Vector3 (1, 0, 0)).y, 4);
		Assert.Equal (-MathF.Sin (15 * Mathf.Deg2Rad), Turned (3, new Vector3 (1, 0, 0)).y, 4);
		Assert.Equal (-MathF.Sin (15 * Mathf.Deg2Rad), Turned (8, new Vector3 (0, 0, 1)).x, 4);
		Assert.Equal (MathF.Sin (7.5f * Mathf.Deg2Rad), Turned (21, new Vector3 (0, 1, 0)).z, 4);

		Animation windmill = GameObject.Find ("Windmill").GetComponent<Animation> ();
		Assert.True (windmill.isPlaying);
		windmill.isPlaying = false;
		// A stopped windmill resumes after ten seconds: not at 9.75, but at 10.
		Run (9.75f);
		Assert.False (windmill.isPlaying);
		Run (0.25f);
		Assert.True (windmill.isPlaying);
		scenery.restart ();
		Assert.Equal ("Loading", Application.loadedLevelName);
	}

	[Fact]
	public void EditorPathJoinsTheWaypoints ()
	{
		Race ();
		GameObject path = GameObject.Find ("Path");
		path.SendMessage ("OnDrawGizmos");
		Vector3[] points = path.transform.GetComponentsInChildren<Transform> ().Skip (1).Select (t => t.position).ToArray ();
		// Lines join consecutive waypoints, and 0.6 spheres mark each waypoint after the first,
		// drawn in white.
		Assert.Equal (new[] { (points [0], points [1]), (points [1], points [2]) }, Gizmos.lines);
		Assert.Equal (new[] { (points [1], 0.6f), (points [2], 0.6f) }, Gizmos.spheres);
		Assert.Equal (Color.white, Gizmos.color);
	}
}
