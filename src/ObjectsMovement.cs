/*
 * Starts an endless coroutine in Start that replays this object's Animation every 10 seconds.
 */
using UnityEngine;
using System.Collections;

public class ObjectsMovement : MonoBehaviour {


	// Use this for initialization
	void Start () {
		StartCoroutine ("Gp2Play");
	}

	IEnumerator Gp2Play()
	{
		while (true) 
		{
			GetComponent <Animation>().Play ();
			yield return new WaitForSeconds (10);
		}
	}
}
