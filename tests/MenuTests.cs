/*
 * Steps through the menu scenes (truck, level and control choice, then loading) and checks the
 * saved PlayerPrefs and the scene each button loads.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void TruckChoiceWrapsAndTheButtonsSaveIt ()
	{
		Scenes.ChooseCar ();
		Host.Frame (0.25f);
		SelectTruck select = GameObject.Find ("SelectTruck").GetComponent<SelectTruck> ();
		Assert.Equal (new[] { true, false, false, false, false }, select.GOList.Select (g => g.activeSelf));

		// Going left from the first truck wraps to the last: index 4 is saved along with its
		// one-based name "5".
		select.getLeftHit ();
		Assert.True (select.GOList [4].activeSelf && !select.GOList [0].activeSelf);
		Assert.Equal ((4, "5"), (PlayerPrefs.GetInt ("MyCar"), PlayerPrefs.GetString ("MyCar1")));
		Assert.True (Sound.BTSound.isPlaying);
		select.getRightHit ();
		Assert.Equal ((0, "1"), (PlayerPrefs.GetInt ("MyCar"), PlayerPrefs.GetString ("MyCar1")));

		// The arrow key only moves the shown truck, and the saved choice stays at 0.
		Input.keysDown.Add (KeyCode.RightArrow);
		Host.Frame (0.25f);
		Assert.True (select.GOList [1].activeSelf);
		Assert.Equal (0, PlayerPrefs.GetInt ("MyCar"));
	}

	[Fact]
	public void LevelChoiceSavesTheMapAndGoesOn ()
	{
		Scenes.ChooseCar ();
		Scenes.Build ("ChooseLevel");
		C_Level levels = GameObject.Find ("C_Level").GetComponent<C_Level> ();
		levels.Level2 ();
		// Level2 saves map 2 and moves on to the control choice.
		Assert.Equal ((2, "Controller"), (PlayerPrefs.GetInt ("map"), Application.loadedLevelName));
		Assert.True (Sound.BTSound.isPlaying);

		Sound.BTSound.Stop ();
		// With sound2 set to 1, the back button plays no sound.
		PlayerPrefs.SetInt ("sound2", 1);
		levels.back ();
		Assert.Equal ("ChooseCar", Application.loadedLevelName);
		Assert.False (Sound.BTSound.isPlaying);
	}

	[Fact]
	public void ControlChoiceSavesTheSchemeAndLoads ()
	{
		Scenes.ChooseCar ();
		Scenes.Build ("Controller");
		S_Controller controls = GameObject.Find ("S_Controller").GetComponent<S_Controller> ();
		controls.wheel ();
		// The wheel button stores scheme 4, the value the race reads from Input_Controllers.
		Assert.Equal ((4, "Loading"), (PlayerPrefs.GetInt ("Input_Controllers"), Application.loadedLevelName));
		controls.back ();
		Assert.Equal ("ChooseLevel", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (1, "Level1")]
	[InlineData (0, "Level3")]
	public void LoadingPicksTheLevelOfTheMap (int map, string level)
	{
		// Map 1 loads Level1, and map 0 loads Level3.
		PlayerPrefs.SetInt ("map", map);
		Scenes.Build ("Loading");
		Host.Frame (0.25f);
		Assert.Equal (level, Application.loadedLevelName);
	}
}
