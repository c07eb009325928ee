using UnityEngine;

/// <summary>
/// Follow camera on "MainCamera": after each frame's updates it sits distance behind the chosen
/// truck and height above it, looking at it. PlayArea.CameraClick sets height to 4 or 2.
/// </summary>
public class CarCamera : MonoBehaviour {

	public float height = 4f;
	public float distance = 8f;
	Transform target;

	void Start () {
		target = GameObject.Find (PlayerPrefs.GetString ("MyCar1")).transform;
	}

	void LateUpdate () {
		transform.position = target.position - target.forward * distance + Vector3.up * height;
		transform.LookAt (target);
	}
}
