/*
 * Exercises the main menu scene by pressing named buttons, and reads panels back from
 * GUIController's public fields by name through reflection. The tests cover opening and closing
 * each panel, the back key, outgoing links and their analytics lines, the mute and controls
 * preferences, the high score list, level locking and loading, and the cookie banner. Each test
 * starts its own scene, and several check that a preference written in one scene is honoured in
 * the next.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class MenuTests : GameTest
{
	static GameObject Field(GUIController gui, string name)
	{
		// A missing field makes GetValue fail on null and a field of another type fails the cast,
		// so a typo in the inline data fails at this lookup.
		return (GameObject)typeof(GUIController).GetField(name).GetValue(gui);
	}

	/// <summary>
	/// Each row gives the open button, the close button, the panel that must show and then hide,
	/// the panel that must show after closing, and an optional log line; null skips the log check.
	/// </summary>
	[Theory]
	[InlineData("Open_ExitPanel", "Exit_ExitPanel", "Panel_Exit", "Panel_Start", null)]
	[InlineData("Open_Credits", "Exit_Credits", "Panel_CreditsImage", "Panel_Start", "Analytics screen: Credits Maze")]
	[InlineData("Open_ChooseLevel1", "Exit_ChooseLevels", "Panel_ChooseLevel1", "Panel_Start", null)]
	[InlineData("Arrow_Right", "Arrow_Left", "Panel_ChooseLevel2", "Panel_ChooseLevel1", null)]
	[InlineData("Open_Rate", "Exit_Rate", "Panel_Rate", "Panel_Start", "Analytics screen: Rate Maze")]
	[InlineData("Open_HS", "Exit_HS", "Panel_HS", "Panel_Start", "Analytics screen: High Scores Local Maze")]
	[InlineData("Open_BMR", "Exit_BMR", "Panel_BMR", "Panel_ChooseLevel2", "Analytics screen: BMR icon Maze")]
	[InlineData("Open_BCR", "Exit_BCR", "Panel_BCR", "Panel_ChooseLevel2", "Analytics screen: BCR icon Maze")]
	[InlineData("Open_3DM3", "Exit_3DM3", "Panel_3DM3", "Panel_ChooseLevel1", "Analytics screen: Maze3 AD Maze")]
	[InlineData("Open_Mazecraft", "Exit_Mazecraft", "Panel_Mazecraft", "Panel_ChooseLevel1", "Analytics screen: Minecraft Icon Maze")]
	[InlineData("Open_Controls", "Exit_Controls", "Panel_Controls", "Panel_Start", "AdUtility.Call ShowAD_OnClink")]
	[InlineData("Open_Controls_Menu", "Exit_Controls_Menu", "Panel_Controls_Menu", "Panel_Start", "Analytics screen: Controls menu Maze")]
	public void MenuScreensOpenAndClose(string open, string exit, string panel, string back, string printed)
	{
		GUIController gui = StartScene();
		Scenes.Press(open);
		Assert.True(Field(gui, panel).activeSelf);
		Scenes.Press(exit);
		Assert.False(Field(gui, panel).activeSelf);
		Assert.True(Field(gui, back).activeSelf);
		Assert.True(printed == null || Printed(printed));
	}

	[Fact]
	public void GiftsShowOnlyWhenHeiIs2AndTheCarrierIs1()
	{
		GUIController gui = StartScene();
		GUIController.Hei = "2";
		Scenes.Press("Open_HS");
		Assert.False(gui.HS_Obj.activeSelf);
		GUIController.YunYingShang = "1";
		Scenes.Press("Open_HS");
		Assert.True(gui.HS_Obj.activeSelf);
		gui.HS_Btn.onClick.Invoke();
		// Assert.Single requires the gift button's call to appear exactly once for one click.
		Assert.Single(Host.Output, line => line == "AdUtility.Call HS_OnClink");
		gui.HS_Close.onClick.Invoke();
		Assert.False(gui.HS_Obj.activeSelf);
	}

	[Theory]
	[InlineData("Open_Rate_URL", "market://details?id=com.lorrorix.Maze", "User rated Maze")]
	[InlineData("Open_BMR_URL", "market://details?id=com.lorrorix.BlockyMotoRacing", "BMR URL Maze")]
	[InlineData("Open_BCR_URL", "market://details?id=com.lorrorix.BlockyCarRacer", "BCR URL Maze")]
	[InlineData("Open_3DM3_URL", "market://details?id=com.lorrorix.Maze3", "Maze3 GP store Maze")]
	[InlineData("CookieConsentScript.GoToPrivacyPolicy", "http://privacy.example/privacy-policy", "Privacy Policy Maze")]
	public void LinksOpenTheirPage(string button, string url, string screen)
	{
		StartScene();
		Scenes.Press(button);
		Assert.True(Printed("Open URL: " + url));
		Assert.True(Printed("Analytics screen: " + screen));
	}

	/// <summary>
	/// The first row presses Exit_HS without opening high scores and expects the back key to leave
	/// Panel_Start for Panel_Exit; every other row opens a screen and expects the back key to
	/// return to the screen it came from.
	/// </summary>
	[Theory]
	[InlineData("Exit_HS", "Panel_Start", "Panel_Exit")]
	[InlineData("Open_ExitPanel", "Panel_Exit", "Panel_Start")]
	[InlineData("Open_ChooseLevel1", "Panel_ChooseLevel1", "Panel_Start")]
	[InlineData("Open_Rate", "Panel_Rate", "Panel_Start")]
	[InlineData("Open_HS", "Panel_HS", "Panel_Start")]
	[InlineData("Open_BMR", "Panel_BMR", "Panel_ChooseLevel2")]
	[InlineData("Open_BCR", "Panel_BCR", "Panel_ChooseLevel2")]
	[InlineData("Open_3DM3", "Panel_3DM3", "Panel_ChooseLevel1")]
	[InlineData("Open_Mazecraft", "Panel_Mazecraft", "Panel_ChooseLevel1")]
	[InlineData("Open_Controls_Menu", "Panel_Controls_Menu", "Panel_Start")]
	public void BackKeyGoesBackFromTheScreenShown(string button, string shown, string back)
	{
		GUIController gui = StartScene();
		Scenes.Press(button);
		Host.RunFrame();
		Host.PressKey(KeyCode.Escape);
		Host.RunFrame();
		Assert.False(Field(gui, shown).activeSelf);
		Assert.True(Field(gui, back).activeSelf);
	}

	[Fact]
	public void ExitGameQuits()
	{
		StartScene();
		Scenes.Press("Exit_Game");
		Assert.True(Printed("Application quit"));
	}

	[Fact]
	public void MuteIsKeptAndComesBackAtTheNextStart()
	{
		GUIController gui = StartScene();
		// Muting sets the listener volume to 0; the test forces it back to 1 before starting a new
		// scene, so a 0 there must come from the stored choice. Unmuting deletes the Mute key
		// instead of storing another value.
		Scenes.Press("Mute_Sound");
		Assert.Equal(0, AudioListener.volume);
		Assert.True(gui.Button_Mute.activeSelf && !gui.Button_UnMute.activeSelf);
		AudioListener.volume = 1;
		gui = StartScene();
		Host.RunFrame();
		Assert.Equal(0, AudioListener.volume);
		Assert.True(gui.Button_Mute.activeSelf && !gui.Button_UnMute.activeSelf);
		Scenes.Press("UnMute_Sound");
		Assert.Equal(1, AudioListener.volume);
		Assert.False(PlayerPrefs.HasKey("Mute"));
		Assert.True(!gui.Button_Mute.activeSelf && gui.Button_UnMute.activeSelf);
	}

	[Fact]
	public void ControlsChoiceIsKeptAndColoured()
	{
		GUIController gui = StartScene();
		// Pressing joystick, then swipe, then confirming keeps only the swipe key, shown with
		// green 1 while the other button drops to 0.16; choosing joystick again removes the swipe
		// key.
		Scenes.Press("Controls_Joystick");
		Scenes.Press("Controls_Swipe");
		Scenes.Press("Chceck_Controls_Setup");
		Assert.False(PlayerPrefs.HasKey("Controls_Joystick"));
		Assert.Equal(1, gui.ControlsSwipe.color.g);
		Assert.Equal(0.16f, gui.ControlsJoystick.color.g);
		Scenes.Press("Controls_Joystick");
		Scenes.Press("Chceck_Controls_Setup");
		Assert.False(PlayerPrefs.HasKey("Controls_Swipe"));
		Assert.Equal(1, gui.ControlsJoystick.color.g);
		Assert.Equal(0.16f, gui.ControlsSwipe.color.g);
	}

	[Fact]
	public void HighScoresShowTheTwelveStoredTimes()
	{
		// The two arrays pair up by index: suffix i stores the string "i.5 s", and the label field
		// at index i must end with "... i.5 s".
		string[] suffixes = { "Hedge", "", "Rainy", "Circle", "Volcano", "Birthday", "Minecraft", "0V2", "1V2", "2V2", "3V2", "4V2" };
		string[] lines = { "l01s01", "l02s01", "l03s01", "l04s01", "l05s01", "lminecraft_s01", "lbirthday_s01", "l01s02", "l02s02", "l03s02", "l04s02", "l05s02" };
		for (int i = 0; i < suffixes.Length; i++)
			PlayerPrefs.SetString("0HScoreString" + suffixes[i], i + ".5 s");
		GUIController gui = StartScene();
		Scenes.Press("Open_HS");
		for (int i = 0; i < lines.Length; i++)
			Assert.EndsWith("... " + i + ".5 s", ((UnityEngine.UI.Text)typeof(GUIController).GetField(lines[i]).GetValue(gui)).text);
	}

	[Fact]
	public void ChosenLevelLoadsAfterTheControlsAreChosen()
	{
		GUIController gui = StartScene();
		// Pressing a level before any controls are chosen opens the controls panel instead of
		// loading.
		Scenes.Press("Level1_button");
		Assert.True(gui.Panel_Controls.activeSelf);
		Scenes.Press("Open_ChooseLevel1");
		// Open_Random, a controls choice and Choose_Level show an interstitial and then load build
		// index 13, named level13; the loading screen is still off at 0.46 s and on by 0.52 s.
		Scenes.Press("Open_Random");
		Scenes.Press("Controls_Joystick");
		Scenes.Press("Choose_Level");
		Assert.True(Printed("Ad: interstitial shown"));
		Host.RunSeconds(0.46f);
		Assert.False(gui.LoadingScreen.activeSelf);
		Host.RunSeconds(0.06f);
		Assert.True(gui.LoadingScreen.activeSelf);
		Host.RunFrame();
		Assert.Equal(13, SceneManager.GetActiveScene().buildIndex);
		Assert.Equal("level13", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LockedLevelsAreGreyedAndRefused()
	{
		PlayerPrefs.SetString("Controls_Swipe", "cosw");
		// A stored time on level 1 unlocks level 2 with red channel 1, while level 3 stays greyed
		// at 0.44; pressing level 3 keeps the menu at index 0, and level 2 loads.
		PlayerPrefs.SetFloat("0HScoreHedge", 30);
		GUIController gui = StartScene();
		Scenes.Press("Open_ChooseLevel1");
		Assert.Equal(1, gui.button_level_2s01.color.r);
		Assert.Equal(0.44f, gui.button_level_3s01.color.r);
		Scenes.Press("Level3_button");
		Host.RunSeconds(1);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Scenes.Press("Level2_button");
		Host.RunSeconds(1);
		Assert.Equal(2, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void AcceptingCookiesIsKeptAndHidesTheBanner()
	{
		StartScene();
		GameObject banner = GameObject.Find("CookiesConsentBanner");
		// UserAccepted is reached through SendMessage by name, so renaming that method would break
		// the call without a compile error.
		GameObject.Find("Cookies").SendMessage("UserAccepted", null);
		Assert.True(PlayerPrefs.HasKey("CookiesAccepted"));
		Assert.False(banner.activeSelf);
		Assert.True(Printed("Analytics screen: Cookies Accepted Maze"));
	}
}
