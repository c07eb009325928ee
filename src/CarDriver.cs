using UnityEngine;
using System.Collections;

/// <summary>
/// The player's truck. The four touch controls are held between their down and up calls; the
/// steering comes from the scheme stored in "Input_Controllers", and the driving aids from "rear0",
/// "abs1" and "tc0", which PlayArea writes.
/// </summary>
public class CarDriver : MonoBehaviour {

	public int topSpeed = 150;
	public float maxTorque = 300f;
	public float reverseTorque = 150f;
	public float brakeTorque = 500f;
	public float maxSteer = 30f;
	public float speed;
	public float currentsteer;
	public bool fuelalert;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	private bool forword, back, left, right, buster, absPulse;
	private Vector3 MyStartPosition;
	private Quaternion MyStartRotation;

	void Start () {
		MyStartPosition = transform.position;
		MyStartRotation = transform.rotation;
	}

	public void touchDownForword () { forword = true; }
	public void touchUpForword () { forword = false; }
	public void touchDownBack () { back = true; }
	public void touchUpBack () { back = false; }
	public void touchDownLeft () { left = true; }
	public void touchUpLeft () { left = false; }
	public void touchDownRight () { right = true; }
	public void touchUpRight () { right = false; }

	void Update () {
		// Converts m/s to km/h, as AICar does.
		Vector3 velocity = GetComponent<Rigidbody>().velocity;
		speed = velocity.magnitude * 3.6f;

		// 2 tilt, 3 the on-screen joystick, 4 the on-screen wheel; 1 and any other value the
		// left / right touch controls.
		int j = PlayerPrefs.GetInt ("Input_Controllers");
		float steer = 0;
		if (j == 2) {
			steer = Input.acceleration.x;
		} else if (j == 3) {
			steer = Input.GetAxis ("Horizontal");
		} else if (j == 4) {
			steer = GameObject.Find ("MainCamera").GetComponent<SteeringWheel> ().GetTurn ();
		} else {
			if (left) steer -= 1;
			if (right) steer += 1;
		}
		currentsteer = maxSteer * Mathf.Clamp (steer, -1, 1);
		FrontLeftWheel.steerAngle = currentsteer;
		FrontRightWheel.steerAngle = currentsteer;

		if (gameObject.name == PlayerPrefs.GetString ("MyCar1")) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.CurentSpeed = speed;
			sc2.IsACCELARATING = forword;
		}

		// Out of fuel: no torque, and the brakes PlayArea.FuelTimer put on stay on.
		if (fuelalert) {
			SetTorque (0, 0);
			return;
		}

		float torque = 0, brake = 0;
		if ((forword || buster) && speed < topSpeed) {
			torque = maxTorque;
		} else if (back) {
			// Rolling forward the brake holds; stopped or rolling back it reverses.
			if (Vector3.Dot (velocity, transform.forward) > 0.1f)
				brake = brakeTorque;
			else
				torque = -reverseTorque;
		}
		// "tc0" 1: half the torque below 20 km/h so the driven wheels don't spin at a start.
		if (PlayerPrefs.GetInt ("tc0") == 1 && speed < 20)
			torque /= 2;
		// "abs1" 1: the brake is on one frame and off the next so the wheels don't lock.
		if (PlayerPrefs.GetInt ("abs1") == 1 && brake > 0) {
			absPulse = !absPulse;
			if (!absPulse)
				brake = 0;
		}

		// "rear0": 0 drives the rear wheels, 1 all four, 2 the front ones.
		int rear = PlayerPrefs.GetInt ("rear0");
		SetTorque (rear == 0 ? 0 : torque, rear == 2 ? 0 : torque);
		FrontLeftWheel.brakeTorque = brake;
		FrontRightWheel.brakeTorque = brake;
		RearLeftWheel.brakeTorque = brake;
		RearRightWheel.brakeTorque = brake;
	}

	void SetTorque (float front, float rear) {
		FrontLeftWheel.motorTorque = front;
		FrontRightWheel.motorTorque = front;
		RearLeftWheel.motorTorque = rear;
		RearRightWheel.motorTorque = rear;
	}

	public void ResetCar () {
		transform.position = MyStartPosition;
		transform.rotation = MyStartRotation;
		GetComponent<Rigidbody>().velocity = Vector3.zero;
		currentsteer = 0;
		FrontLeftWheel.steerAngle = 0;
		FrontRightWheel.steerAngle = 0;
	}

	public void BusterStart () {
		StartCoroutine ("Buster");
	}

	/// <summary>
	/// For 5 seconds the truck drives forward by itself with top speed and torque raised by half,
	/// then both are back and PlayArea's Buster and gas buttons are usable again.
	/// </summary>
	IEnumerator Buster () {
		int normalTopSpeed = topSpeed;
		float normalTorque = maxTorque;
		topSpeed = topSpeed * 3 / 2;
		maxTorque = maxTorque * 1.5f;
		buster = true;
		yield return new WaitForSeconds (5f);
		topSpeed = normalTopSpeed;
		maxTorque = normalTorque;
		buster = false;
		PlayArea area = GameObject.Find ("MainCamera").GetComponent<PlayArea> ();
		area.Buster.interactable = true;
		area.gas123.interactable = true;
	}
}
