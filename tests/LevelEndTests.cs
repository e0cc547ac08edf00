/*
 * Checks how levels end: reaching the exit zone stops the timer and stores a best time, after
 * which the menu unlocks the next level and shows that time. Stored times are read back from
 * PlayerPrefs keys built from a prefix and a per-level suffix. Volcano builds a minimal level 5 by
 * hand, filling the public GameObject fields of eruption_new through reflection, and Board moves
 * the player onto the boat zone. The two volcano tests then step the host clock and check cameras,
 * light, water height and the end flag at set times.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelEndTests : GameTest
{
	[Fact]
	public void TheExitZoneEndsTheLevelAndUnlocksTheNext()
	{
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		StartScene(1);
		Host.RunSeconds(3);
		EndTimer2 end = musicSwitcher.Instance.EndTimer2Script;
		Assert.True(musicSwitcher.Instance.timerScript.timerStart);
		Assert.False(end.EndOfLevel);
		UltimateController.Instance.transform.position = new Vector3(0, 0, 20);
		Host.RunFrame();
		Assert.True(end.EndOfLevel);
		// About three seconds pass before the exit is reached, so the stored float lies near 3 and
		// the string keeps two decimals, here 3.04.
		Assert.InRange(PlayerPrefs.GetFloat("0HScoreHedge"), 3, 3.1f);
		Assert.Equal("3.04 s", PlayerPrefs.GetString("0HScoreStringHedge"));

		Scenes.Press("Menu_Button");
		Host.RunSeconds(1);
		GUIController gui = GUIController.Instance;
		Scenes.Press("Open_ChooseLevel1");
		Assert.Equal(1, gui.button_level_2s01.color.r);
		Scenes.Press("Open_HS");
		Assert.Equal("关卡 1 ... 3.04 s", gui.l01s01.text);
		gui.GetComponent<GPautentication>().LeaderboardsButton();
		// The reported score is the stored seconds times 1000, floored: for example 3.0412 s is
		// reported as 3040.
		Assert.True(Printed("Social: score " + Mathf.FloorToInt(PlayerPrefs.GetFloat("0HScoreHedge") * 1000) + " reported to LEADERBOARD_ID_LEVEL_1"));
		Scenes.Press("Level2_button");
		Host.RunSeconds(1);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void OnlyALowerTimeIsKeptAndTheRandomLevelKeepsNone()
	{
		EndTimer2 end = null;
		// Runs of 5, 8 and 2 seconds on level 10: only the 2-second run beats the stored best, so
		// the key ends near 2 and its string reads 2.02 s. Each run also calls EndGame a second
		// time after a frame.
		foreach (float seconds in new[] { 5f, 8f, 2f })
		{
			Load(10, () => end = New("Exit", typeof(EndTimer2)).GetComponent<EndTimer2>());
			Host.RunSeconds(seconds);
			end.EndGame();
			Host.RunFrame();
			end.EndGame();
		}
		Assert.InRange(PlayerPrefs.GetFloat("0HScore2V2"), 2, 2.05f);
		Assert.Equal("2.02 s", PlayerPrefs.GetString("0HScoreString2V2"));

		// Counting the preference keys before and after shows that ending level 13 sets
		// EndOfLevelRandom and writes no new key.
		int keys = PlayerPrefs.values.Count;
		Load(13, () => end = New("Exit", typeof(EndTimer2)).GetComponent<EndTimer2>());
		end.EndGame();
		Assert.True(end.EndOfLevelRandom && !end.EndOfLevel);
		Assert.Equal(keys, PlayerPrefs.values.Count);
	}

	static eruption_new Volcano(float eruptionTime)
	{
		eruption_new volcano = null;
		Load(5, () =>
		{
			PlayerPrefs.SetString("Controls_Joystick", "cojo");
			New("Terrain", typeof(Terrain));
			var character = New("Player", typeof(CharacterController));
			character.transform.position = new Vector3(0, 0, -50);
			// A single object carries the collider, timer, end, audio and music components, so the
			// volcano's references point at siblings; the music switcher is wired to the same
			// timer and end script that the volcano uses.
			volcano = New("Volcano", typeof(Collider), typeof(eruption_new), typeof(timer), typeof(EndTimer2), typeof(AudioSource), typeof(musicSwitcher)).GetComponent<eruption_new>();
			// Each public GameObject field gets its own new object with an AudioSource, so
			// activeSelf checks and sound calls on those fields have a target.
			foreach (FieldInfo field in typeof(eruption_new).GetFields())
				if (field.FieldType == typeof(GameObject))
					field.SetValue(volcano, New(field.Name, typeof(AudioSource)));
			volcano.startCamera.SetActive(true);
			volcano.normalCamera.SetActive(false);
			volcano.TheEndCamera.SetActive(false);
			volcano.WaterFar.transform.position = new Vector3(0, 18, 0);
			volcano.DirLight = New("Light", typeof(Light)).GetComponent<Light>();
			volcano.timerScript = volcano.GetComponent<timer>();
			volcano.timerScript.eruptionTime = eruptionTime;
			volcano.EndTimer2Script = volcano.GetComponent<EndTimer2>();
			volcano.musicSwitcherScript = volcano.GetComponent<musicSwitcher>();
			volcano.musicSwitcherScript.timerScript = volcano.timerScript;
			volcano.musicSwitcherScript.EndTimer2Script = volcano.EndTimer2Script;
			// The boat zone is a trigger collider whose TriggerHappyEnd is handed to the volcano;
			// Board moves the player from z = -50 to the origin.
			var boatZone = New("BoatZone", typeof(Collider), typeof(TriggerHappyEnd));
			boatZone.GetComponent<Collider>().isTrigger = true;
			volcano.TriggerHappyEndScript = boatZone.GetComponent<TriggerHappyEnd>();
		});
		return volcano;
	}

	static void Board()
	{
		GameObject.Find("Player").transform.position = Vector3.zero;
	}

	[Fact]
	public void TheVolcanoErruptsAndTheBoatEndsTheLevel()
	{
		// With an eruption time of 2, the eruption camera must still be off at 1.9 s and must be
		// on by 2.1 s.
		eruption_new volcano = Volcano(2);
		Assert.Equal(5, Terrain.activeTerrain.heightmapPixelError);
		Assert.False(volcano.lawa.activeSelf || volcano.TheEndText.activeSelf || volcano.BoatWithMaze.activeSelf);
		volcano.PlayLevel();
		Assert.True(volcano.normalCamera.activeSelf && !volcano.startCamera.activeSelf);
		Assert.Equal(50, Terrain.activeTerrain.heightmapPixelError);
		Host.RunSeconds(1.9f);
		Assert.False(volcano.eruptionCamera.activeSelf);
		Host.RunSeconds(0.2f);
		Assert.True(volcano.eruptionCamera.activeSelf && !volcano.normalCamera.activeSelf);
		Assert.True(Printed("Sound: Volcano stops"));

		Board();
		Host.RunSeconds(0.2f);
		Assert.True(volcano.BoatWithMaze.activeSelf && volcano.HappyEndCamera.activeSelf && volcano.TheEndText.activeSelf && volcano.LeftJoyEnd.activeSelf);
		Assert.False(volcano.BoatEmpty.activeSelf || volcano.MazeCharacterOff.activeSelf);
		Assert.Equal(2, volcano.DirLight.intensity);
		// The water rises to 21 and holds there; the end flag and the stored volcano time appear
		// only after three more seconds, and ten seconds later the water stands at 24.
		Host.RunSeconds(7.45f);
		Assert.Equal(21, volcano.WaterFar.transform.position.y);
		Host.RunSeconds(1);
		Assert.Equal(21, volcano.WaterFar.transform.position.y);
		Assert.False(volcano.EndTimer2Script.EndOfLevel);
		Host.RunSeconds(3);
		Assert.True(volcano.TheEndCamera.activeSelf && volcano.EndTimer2Script.EndOfLevel);
		Assert.True(PlayerPrefs.HasKey("0HScoreVolcano"));
		Assert.True(Printed("Sound: audioSourceSteps stops"));
		Host.RunSeconds(10);
		Assert.Equal(24, volcano.WaterFar.transform.position.y);
	}

	[Fact]
	public void StoppingTheHappyEndRestoresTheScene()
	{
		// Setting stopHappyEnd before play makes the boat ending undo itself: the normal camera
		// comes back, the end objects are off, the water sits at 24.5, the light at 0.3, and the
		// level does not end.
		eruption_new volcano = Volcano(0);
		volcano.stopHappyEnd = true;
		volcano.PlayLevel();
		Board();
		Host.RunSeconds(4);
		Assert.True(volcano.normalCamera.activeSelf && volcano.MazeCharacterOff.activeSelf);
		Assert.False(volcano.BoatWithMaze.activeSelf || volcano.TheEndCamera.activeSelf || volcano.TheEndText.activeSelf);
		Assert.Equal(24.5f, volcano.WaterFar.transform.position.y);
		Assert.Equal(0.3f, volcano.DirLight.intensity);
		Assert.False(volcano.EndTimer2Script.EndOfLevel);
	}
}
