/*
 * Shows one vehicle at a time from GOList as a wrapping carousel and records the choice in two
 * preferences. MyCar holds the index, and MyCar1 holds the index plus one as text, which PlayArea
 * and SkidMark pass to GameObject.Find. Start selects index 0, so GOList must not be empty.
 */
using UnityEngine;

public class SelectTruck : MonoBehaviour
{
    public GameObject[] GOList;

    private int _currentID;
    private int _currentID1;

    void Start()
    {
        _currentID = 0;
		PlayerPrefs.SetInt ("MyCar", _currentID);
		PlayerPrefs.SetString ("MyCar1", (_currentID+1).ToString());



        foreach (GameObject g in GOList)
        {
            g.SetActive(false);
        }

        ShowID(0);
    }

    // Update is called once per frame
    void Update()
    {
        // Arrow keys move the carousel but do not write the preferences; only the button handlers
        // do.
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ShowNext();
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ShowPrevious();
        }
    }

    public void getLeftHit()
    {
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
        ShowPrevious();
		PlayerPrefs.SetInt ("MyCar", _currentID);
		PlayerPrefs.SetString ("MyCar1", (_currentID+1).ToString());
		PlayerPrefs.SetInt ("MyCar", _currentID);
    }

    public void getRightHit()
    {
		int j = PlayerPrefs.GetInt ("sound2");
		if (j != 1) {
			GameObject go2 = GameObject.Find ("forSound");
			BGSound sc2 = go2.GetComponent<BGSound> ();
			sc2.BTEffect ();
		}
        ShowNext();
		PlayerPrefs.SetInt ("MyCar", _currentID);
		PlayerPrefs.SetString ("MyCar1", (_currentID+1).ToString());
    }

    private void ShowNext()
    {
        _currentID1 = _currentID1 + 1;
        ShowID(_currentID + 1);

    }

    private void ShowPrevious()
    {
        _currentID1 = _currentID1 - 1;
        ShowID(_currentID - 1);
    }

    /// <summary>
    /// Wraps out-of-range indices, so with three items 3 becomes 0 and -1 becomes 2. The old item
    /// is hidden before the new one is shown.
    /// </summary>
    private void ShowID(int ID)
    {
        if (ID < 0)
        {
            ID = GOList.Length - 1;
        }
        else if (ID > GOList.Length - 1)
        {
            ID = 0;
        }

        GOList[_currentID].SetActive(false);
        _currentID = ID;
        GOList[_currentID].SetActive(true);
    }
}
