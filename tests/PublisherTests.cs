/*
 * Covers the level screen's pause and navigation, and the callbacks through which outside values
 * and results steer gifts, unlocks, videos, promotion images and sign-in. Callbacks arrive through
 * SendMessage or by pressing entries named "callback:value", and their effects are read from
 * GUIController fields, the active scene index and the printed log. SceneAfter presses one such
 * entry, advances the host clock, and returns the build index that is active afterwards.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using Xunit;

public class PublisherTests : GameTest
{
	/// <summary>
	/// One second is the default time given to a scene load before the index is read.
	/// </summary>
	static int SceneAfter(string button, float seconds = 1)
	{
		Scenes.Press(button);
		Host.RunSeconds(seconds);
		return SceneManager.GetActiveScene().buildIndex;
	}

	[Fact]
	public void LevelGuiPausesResumesAndMovesOn()
	{
		GUIController gui = StartScene(1);
		Assert.True(GameObject.Find("Canvas").transform.Find("Video_Btn").gameObject.activeSelf);
		Assert.Equal(60, Application.targetFrameRate);
		// Pausing sets the time scale to 0 and hides the banner; unpausing restores scale 1 and
		// shows the banner again.
		Scenes.Press("Pause_Button");
		Assert.Equal(0, Time.timeScale);
		Assert.True(gui.Panel_Pause.activeSelf && !gui.OnScreen_GUI.activeSelf && !gui.PauseGift_Obj.activeSelf);
		Assert.True(Printed("Ad: banner hidden"));
		Scenes.Press("UnPause_Button");
		Assert.Equal(1, Time.timeScale);
		Assert.True(!gui.Panel_Pause.activeSelf && gui.OnScreen_GUI.activeSelf);
		Assert.True(Printed("Ad: banner shown"));
		Assert.Equal(2, SceneAfter("Load_ID_NextLevel"));
		Assert.True(Printed("Ad: interstitial shown"));
		gui = GUIController.Instance;
		// Reloading the same level must create a new GUIController, so the instance taken before
		// the press is compared by reference.
		Assert.Equal(2, SceneAfter("Load_ID_SameLevel"));
		Assert.NotSame(gui, GUIController.Instance);
		Assert.Equal(0, SceneAfter("Menu_Button"));
	}

	[Fact]
	public void ThePublishersCarrierHidesTheVideoButtonAndShowsThePauseGift()
	{
		// Both values are set before StartScene, so the level screen starts with the video button
		// hidden and later shows the pause gift.
		GUIController.Hei = "2";
		GUIController.YunYingShang = "1";
		GUIController gui = StartScene(1);
		Assert.False(GameObject.Find("Canvas").transform.Find("Video_Btn").gameObject.activeSelf);
		Scenes.Press("Pause_Button");
		Scenes.Press("UnPause_Button");
		Scenes.Press("Pause_Button");
		Assert.True(gui.PauseGift_Obj.activeSelf);
		gui.pause_giftBtn.onClick.Invoke();
		Assert.Single(Host.Output, line => line == "AdUtility.Call Gift_Pause_OnClick");
		Assert.False(Printed("AdUtility.Call ShowAD_PauseBai_OnClink"));
	}

	[Fact]
	public void PublisherValuesSteerGiftsAndLevelButtons()
	{
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		GUIController gui = StartScene();
		// With Hei at 2 and YunYS_CallBack given 2, Level1_button stays on the menu at index 0;
		// after YunYS_CallBack receives 1 the level gift shows and the same button loads level 1.
		gui.gameObject.SendMessage("Hei_CallBack", "2");
		gui.gameObject.SendMessage("YunYS_CallBack", "2");
		Assert.Equal(0, SceneAfter("Level1_button"));
		gui.gameObject.SendMessage("YunYS_CallBack", "1");
		Scenes.Press("Open_ChooseLevel1");
		Scenes.Press("Open_ChooseLevel1");
		Assert.True(gui.LevelGift_Obj.activeSelf);
		gui.Level_giftBtn.onClick.Invoke();
		Assert.Single(Host.Output, line => line == "AdUtility.Call Gift_Level_OnClick");
		Assert.Equal(1, SceneAfter("Level1_button"));
	}

	/// <summary>
	/// The gift object is made active first, so a callback given "1" has to hide it itself.
	/// </summary>
	[Theory]
	[InlineData("GiftLevel_CallBack", "LevelGift_Obj")]
	[InlineData("GiftPause_CallBack", "PauseGift_Obj")]
	[InlineData("ExitChooseLevels_CallBack", "Exit_ChooseObj")]
	[InlineData("Arrow_Right_CallBack", "Arrow_RightObj")]
	[InlineData("Arrow_Left_CallBack", "Arrow_LeftObj")]
	[InlineData("HS_CallBack", "HS_Obj")]
	[InlineData("Open_Controls_CallBack", "Open_ControlsObj")]
	public void GiftCallbacksHideTheirGift(string callback, string gift)
	{
		GUIController gui = StartScene();
		var giftObject = (GameObject)typeof(GUIController).GetField(gift).GetValue(gui);
		giftObject.SetActive(true);
		gui.gameObject.SendMessage(callback, "1");
		Assert.False(giftObject.activeSelf);
	}

	[Theory]
	[InlineData("JieSuo_Birth_CallBack", 6)]
	[InlineData("JieSuo_Mazecraft_CallBack", 7)]
	[InlineData("JieSuo_Random_CallBack", 13)]
	public void UnlockCallbacksLoadTheirLevelOnlyOnSuccess(string callback, int level)
	{
		// Only a result of "0" loads the unlocked level; "1" leaves the menu at index 0.
		PlayerPrefs.SetString("Controls_Swipe", "cosw");
		StartScene();
		Assert.Equal(0, SceneAfter(callback + ":1"));
		Assert.Equal(level, SceneAfter(callback + ":0"));
	}

	[Fact]
	public void FinishedVideoCallbackLoadsTheNextLevel()
	{
		// From level 3, a video result of 1 stays on level 3 and a result of 0 moves on to level
		// 4.
		StartScene(3);
		Assert.Equal(3, SceneAfter("ShowVideoAD_CallBack:1"));
		Assert.Equal(4, SceneAfter("ShowVideoAD_CallBack:0"));
	}

	[Fact]
	public void PromotionImagesAreDownloadedInTurn()
	{
		// Two temporary files are written and passed as file URIs joined by "|"; the texture
		// widths asserted across three calls, 10, 11 and then 10, show the images are taken in
		// turn and wrap back to the first.
		string[] urls = new string[2];
		for (int i = 0; i < urls.Length; i++)
		{
			string file = Path.Combine(Path.GetTempPath(), "promo" + i + ".png");
			byte[] png = new byte[24];
			png[19] = (byte)(10 + i);
			png[23] = 5;
			File.WriteAllBytes(file, png);
			urls[i] = new System.Uri(file).AbsoluteUri;
		}
		GUIController gui = StartScene();
		foreach (int expected in new[] { 10, 11, 10 })
		{
			gui.NeiTui_CallBack(string.Join("|", urls));
			Host.RunFrame();
			Assert.Equal(expected, gui.a.texture.width);
		}
		Assert.True(Printed("AdUtility.Call NeiTexture_OnClick 1"));
		Scenes.Press("RawImage_OnClick");
		Assert.True(Printed("AdUtility.Call NeiDian_OnClick"));
	}

	[Fact]
	public void FinishedRewardedVideoLoadsMazecraft()
	{
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		StartScene();
		// Starting the menu twice must still initialise ads only once.
		StartScene();
		Assert.Single(Host.Output, line => line.StartsWith("Unity Ads initialized"));
		// The finish is stored only on the following frame, and no interstitial is shown before
		// the Mazecraft level, index 7, loads.
		UnityAds_Start.Instance.ShowRewardedAd_Mazecraft();
		Assert.False(PlayerPrefs.HasKey("AdFinished"));
		Host.RunFrame();
		Assert.True(PlayerPrefs.HasKey("AdFinished"));
		Assert.True(Printed("Analytics screen: UnityAd_Finished Maze"));
		Assert.False(Printed("Ad: interstitial shown"));
		Host.RunSeconds(1);
		Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void RewardedVideoWithoutControlsOpensThemAndWithoutAdFallsBack()
	{
		GUIController gui = StartScene();
		// With no stored controls choice, the rewarded request first opens the controls panel.
		UnityAds_Start.Instance.ShowRewardedAd_Mazecraft();
		Host.RunFrame();
		Assert.True(gui.Panel_Controls.activeSelf);
		Scenes.Press("Controls_Swipe");
		// With no network the rewarded path falls back to an interstitial and still loads level 7.
		Host.SetReachability(NetworkReachability.NotReachable);
		UnityAds_Start.Instance.ShowRewardedAd_Mazecraft();
		Assert.True(Printed("Ad: interstitial shown"));
		Host.RunSeconds(1);
		Assert.Equal(7, SceneManager.GetActiveScene().buildIndex);
	}

	[Fact]
	public void LeaderboardsSignInReportTheStoredTimesAndShowTheBoard()
	{
		// Reported scores are the stored seconds times 1000, so 12.5 becomes 12500 and 20 becomes
		// 20000; only level 1 keys are set, so no printed line may mention LEVEL_2.
		PlayerPrefs.SetFloat("0HScoreHedge", 12.5f);
		PlayerPrefs.SetFloat("0HScore0V2", 20f);
		GUIController gui = StartScene();
		gui.GetComponent<GPautentication>().LeaderboardsButton();
		Assert.True(Printed("Social: local user signed in"));
		Assert.True(PlayerPrefs.HasKey("GPGS_OK"));
		Assert.True(Printed("Social: score 12500 reported to LEADERBOARD_ID_LEVEL_1"));
		Assert.True(Printed("Social: score 20000 reported to LEADERBOARD_ID_V2_LEVEL_1"));
		Assert.True(Printed("Social: achievement ACHIEVEMENT_ID_LEVEL_1_B at 100"));
		Assert.DoesNotContain(Host.Output, line => line.Contains("LEVEL_2"));
		Assert.Contains("Social: leaderboards shown: [LEADERBOARD_ID_LEVEL_1, 12500], [LEADERBOARD_ID_V2_LEVEL_1, 20000]", Host.Output);
		Assert.True(Printed("Activity indicator stopped"));
	}

	[Fact]
	public void AKeptSignInIsRenewedAtStartAndAchievementsAreShown()
	{
		// A stored GPGS_OK value makes the menu sign in at start with no button press; a stored
		// volcano time of 1 brings the level 5 achievement to 100.
		PlayerPrefs.SetString("GPGS_OK", "Authenticated");
		PlayerPrefs.SetFloat("0HScoreVolcano", 1);
		GUIController gui = StartScene();
		Assert.True(Printed("Social: local user signed in"));
		gui.GetComponent<GPautentication>().AchievementsButton();
		Assert.True(Printed("Social: achievement ACHIEVEMENT_ID_LEVEL_5 at 100"));
		Assert.True(Printed("Social: achievements shown: [ACHIEVEMENT_ID_LEVEL_5, 100]"));
	}

	[Fact]
	public void InterstitialBookkeepingClearsLoadALevelAndKeepsAdmobCraft()
	{
		// LoadALevel is removed at load and again on the next frame, yet survives the frame after
		// that, while Admob_craft stays set.
		PlayerPrefs.SetString("LoadALevel", "1");
		Load(1, () => New("Ads", typeof(checkerForAdmob), typeof(clicktoloadinterstitial_craft)));
		Assert.False(PlayerPrefs.HasKey("LoadALevel"));
		Assert.True(PlayerPrefs.HasKey("Admob_craft"));
		PlayerPrefs.SetString("LoadALevel", "1");
		Host.RunFrame();
		Assert.False(PlayerPrefs.HasKey("LoadALevel"));
		PlayerPrefs.SetString("LoadALevel", "1");
		Host.RunFrame();
		Assert.True(PlayerPrefs.HasKey("LoadALevel"));
	}
}
