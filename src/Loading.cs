/*
 * Reads the saved "map" number and loads Level1 for 1, Level2 for 2, and Level3 for any other
 * value.
 */
using UnityEngine;

public class Loading : MonoBehaviour 
{
	void Start()
	{ 
		int serial=PlayerPrefs.GetInt("map");

		if(serial==1)
		{
			Application.LoadLevel ("Level1");
		}
		else if(serial==2)
		{
			Application.LoadLevel ("Level2");
		}
		else 
		{
			Application.LoadLevel ("Level3");
		}
	}
	void Update()
	{
	}
}
