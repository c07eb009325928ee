/*
 * Drives a car around a loop of waypoints taken from the children of pathGroup. Each frame
 * GetSteer turns the front wheels toward the current waypoint, moves to the next one when close,
 * and picks the speed limit; then, while run is true, RunJeep applies rear motor or brake torque
 * to keep near that limit. A coroutine returns the car to its start pose when it has not moved
 * over a ResetTime interval. Entering a trigger tagged "UserCar" halts the car with full braking
 * and suspends that reset until the trigger is left.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class AICar : MonoBehaviour {

	public float maxTroque = 20f;
	public float topSpeed = 10f;
	private float decellarationSpeed = 30f;
	public float speed;
	private float maxsteer = 50f;
    public float SpeedDistance;
    public float ObjDistance;
	private float currentSpeed1;
    private float currentSpeed;
	public Vector3 centerofMass1;
	public Rigidbody MyCarRB;
	public WheelCollider FrontLeftWheel;
	public WheelCollider FrontRightWheel;
	public WheelCollider RearLeftWheel;
	public WheelCollider RearRightWheel;
	private List<Transform> path;
	public Transform pathGroup;
	public int curentObj;
	private float ResetTime = 15f;
	private Vector3 MyLastPosition;
	private Vector3 MyStartPosition;
	private Quaternion MyStartRotation;
	private bool run = true;
	private bool UserCarTrigger = true;

	void Start () {
        MyCarRB.centerOfMass = centerofMass1; 
		MyStartPosition = transform.position;
		MyStartRotation = transform.rotation;
		MyLastPosition = transform.position;
		StartCoroutine("AccidentCheck");
		GetPath ();
	}
	void Update () {
		GetSteer ();
		if (run) {
			RunJeep ();
		}
	}

	void GetPath(){
		// GetComponentsInChildren also returns pathGroup's own transform, which is left out, so
		// the path holds the waypoints alone.
		Transform[] pathTransforms = pathGroup.GetComponentsInChildren<Transform>();
		path = new List<Transform> ();
		for (int i = 0; i < pathTransforms.Length; i++) {
			if (pathTransforms [i] != pathGroup) {
				path.Add (pathTransforms [i]);
			} 
		} 


	}
	void GetSteer () {
		// Aims at the waypoint at the car's own height, so only the horizontal offset counts; the
		// tiny offsets keep the magnitude from being zero when the car sits on the waypoint.
		Vector3 relativeVector = transform.InverseTransformPoint(path[curentObj].position.x , transform.position.y + 0.00001f,path[curentObj].position.z +.00001f);
		// x over magnitude is the sideways share of the direction: local offset (3, 0, 4) has
		// magnitude 5, giving 50 × 0.6 = 30 degrees, while a point straight ahead gives 0.
		float newSteer = maxsteer * (relativeVector.x / relativeVector.magnitude);
		FrontLeftWheel.steerAngle = newSteer; 
		FrontRightWheel.steerAngle = newSteer;

		if (relativeVector.magnitude <= ObjDistance) {
			curentObj++; 
		}
		// Wrapping to 0 makes the path a closed loop.
		if (curentObj >= path.Count) {
			curentObj=0;
		}


        // Overwrites topSpeed every frame, so any value set in the Inspector only lasts until the
        // first Update.
        if (relativeVector.magnitude <= SpeedDistance)
        {
            topSpeed = 5f;
        }
        else
        {
            topSpeed = 30f;
        }
	}

	void RunJeep () {
		// m/s × 3.6 gives km/h, the unit topSpeed is compared in.
		speed = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;

		if (speed <= topSpeed ) { 
				RearLeftWheel.motorTorque = maxTroque;
				RearRightWheel.motorTorque =  maxTroque;
			RearLeftWheel.brakeTorque = 0f;
			RearRightWheel.brakeTorque = 0f;

			} else {
				RearLeftWheel.motorTorque = -1;
				RearRightWheel.motorTorque =  -1;
				RearLeftWheel.brakeTorque = decellarationSpeed;
				RearRightWheel.brakeTorque = decellarationSpeed;
			} 
	}

	public void ResetMe () {
		transform.position = MyStartPosition;
		transform.rotation = MyStartRotation;
		curentObj = 0;
	}

	private IEnumerator AccidentCheck ()	{

		while (true) {
			yield return new WaitForSeconds(ResetTime);
			// UserCarTrigger is false while the user car is inside the trigger, so a car halted
			// there is not reset.
			if (MyLastPosition == transform.position && UserCarTrigger) {
				ResetMe ();
			}

			MyLastPosition = transform.position;
		}
	}

	void OnTriggerEnter (Collider other) 
	{
		if (other.gameObject.tag == "UserCar") 
		{

			// Clearing run stops RunJeep, which would otherwise set rear brake torque back to 0 on
			// the next frame.
			run = false;
			UserCarTrigger = false;
			FrontLeftWheel.brakeTorque = 200f;
			FrontRightWheel.brakeTorque = 200f;
			RearLeftWheel.brakeTorque = 200f;
			RearRightWheel.brakeTorque = 200f;	
		}
	}
	void OnTriggerExit (Collider other) 
	{
		if (other.gameObject.tag == "UserCar") 
		{

			run = true;
			UserCarTrigger = true;
			FrontLeftWheel.brakeTorque = 0f;
			FrontRightWheel.brakeTorque = 0f;
			RearLeftWheel.brakeTorque = 0f;
			RearRightWheel.brakeTorque = 0f;	
		} 




	}
}
