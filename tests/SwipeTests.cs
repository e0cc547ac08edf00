/*
 * Tests for swipe reading, the tutorial slides that wait for a swipe, and the level sounds. Each
 * test either builds a few objects in a Load callback or starts the scene, then feeds gestures
 * with SwipeBy and advances time with Host. It then checks object state, PlayerPrefs keys and the
 * sound lines in Host.Output. SwipeManager.swipeDirection is static, and PlayerPrefs keys such as
 * Controls_Swipe are shared state, so each test sets the keys it depends on before loading.
 */
using System;
using UnityEngine;
using Xunit;

public class SwipeTests : GameTest
{
	[Fact]
	public void SwipesAndTapsAreReadFromTheFirstTouch()
	{
		// The callback assigns swipe, so it stays null until Load runs the callback.
		SwipeManager swipe = null;
		Load(1, () => swipe = New("Swipe", typeof(SwipeManager)).GetComponent<SwipeManager>());
		// A short drag of (10, -20) is expected to count as a tap that stops the character and
		// sets no direction.
		SwipeBy(10, -20);
		Assert.True(swipe.itsTap && swipe.StopCharacter);
		Assert.Equal(Swipe.None, SwipeManager.swipeDirection);
		SwipeBy(0, 200);
		Assert.Equal(Swipe.Up, SwipeManager.swipeDirection);
		Assert.False(swipe.itsTap || swipe.StopCharacter);
		// A direction lasts one frame: after the next frame it reads None again.
		Host.RunFrame();
		Assert.Equal(Swipe.None, SwipeManager.swipeDirection);
		// In (-150, -140) both parts are similar in size, which gives a diagonal. In (300, 20) the
		// horizontal part dominates, which gives Right.
		SwipeBy(-150, -140);
		Assert.Equal(Swipe.DownLeft, SwipeManager.swipeDirection);
		SwipeBy(300, 20);
		Assert.Equal(Swipe.Right, SwipeManager.swipeDirection);
	}

	/// <summary>
	/// Each row pairs a tutorial component type with the PlayerPrefs key it should write once it is
	/// dismissed.
	/// </summary>
	[Theory]
	[InlineData(typeof(infographics_diag), "FirstTimeInfoDiag")]
	[InlineData(typeof(infographics_diagmine), "FirstTimeInfoDiagMine")]
	[InlineData(typeof(infographics_nondiag), "FirstTimeInfoNonDiag")]
	public void TutorialSlidesShowOnceUntilASwipe(Type tutorial, string key)
	{
		// The preference is set before Load so the components find it when they start.
		PlayerPrefs.SetString("Controls_Swipe", "cosw");
		GameObject info = null, slide = null;
		// build is reused for the second load. The slide is set through reflection because the
		// component is only known as a Type here.
		Action build = () =>
		{
			New("Swipe", typeof(SwipeManager));
			info = New("Info", tutorial);
			slide = New("Slide");
			slide.SetActive(false);
			tutorial.GetField("slide_infographics").SetValue(info.GetComponent(tutorial), slide);
		};
		Load(1, build);
		Assert.True(slide.activeSelf);
		SwipeBy(-200, 200);
		Assert.True(slide && info);
		SwipeBy(0, -200);
		Assert.False(slide || info);
		Assert.True(PlayerPrefs.HasKey(key));
		// With the key now stored, the same build must leave the slide hidden.
		Load(1, build);
		Assert.False(slide.activeSelf);
	}

	[Fact]
	public void ZoneTutorialsShowWhenEnteredAndGoOnASwipe()
	{
		PlayerPrefs.SetString("Controls_Swipe", "cosw");
		CharacterController player = null;
		infographics3d[] zones = new infographics3d[4];
		// The order of names matches the asserts below: the STOP zone waits for a tap, and LEFT,
		// RIGHT and UP each wait for their own swipe.
		string[] names = { "infographics_STOP", "infographics_LEFT", "infographics_RIGHT", "infographics_UP" };
		Load(2, () =>
		{
			var swipe = New("Swipe", typeof(SwipeManager)).GetComponent<SwipeManager>();
			player = New("Player", typeof(CharacterController)).GetComponent<CharacterController>();
			// At x = -50 the player is outside every zone (x = 0, 10, 20, 30), so no slide appears
			// on the first frame.
			player.transform.position = new Vector3(-50, 0, 0);
			for (int i = 0; i < zones.Length; i++)
			{
				GameObject zone = New(names[i], typeof(Collider), typeof(infographics3d));
				zone.transform.localPosition = new Vector3(i * 10, 0, 0);
				zone.GetComponent<Collider>().isTrigger = true;
				zones[i] = zone.GetComponent<infographics3d>();
				zones[i].SwipeManagerScript = swipe;
				zones[i].slide_infographics = New(names[i] + " slide");
				zones[i].slide_up = New(names[i] + " up");
				zones[i].infoToDestroy = New(names[i] + " extra");
				zones[i].slide_infographics.SetActive(false);
				zones[i].slide_up.SetActive(false);
			}
		});
		Host.RunFrame();
		Assert.False(zones[0].slide_infographics.activeSelf);
		// enter moves the player to zone i at x = i * 10, runs one frame, and expects one of the
		// zone's slides to show.
		Func<int, infographics3d> enter = i =>
		{
			player.transform.position = new Vector3(i * 10, 0, 0);
			Host.RunFrame();
			Assert.True(zones[i].slide_infographics.activeSelf || zones[i].slide_up.activeSelf);
			return zones[i];
		};

		infographics3d stop = enter(0);
		// A tap on STOP swaps the main slide for slide_up. Leaving the zone then destroys the zone
		// and hides slide_up.
		SwipeBy(5, 5);
		Assert.True(stop.slide_up.activeSelf && !stop.slide_infographics.activeSelf);
		player.transform.position = new Vector3(-50, 0, 0);
		Host.RunFrame();
		Assert.False(stop || stop.slide_up.activeSelf);

		infographics3d left = enter(1);
		Assert.True(PlayerPrefs.HasKey("FirstTimeInfo2"));
		SwipeBy(-200, 0);
		// The matching swipe destroys both the zone and its infoToDestroy object.
		Assert.False(left || left.infoToDestroy);

		infographics3d right = enter(2);
		SwipeBy(200, 0);
		Assert.False(right || right.infoToDestroy || right.slide_infographics.activeSelf);

		infographics3d up = enter(3);
		// UP ignores the diagonal. A plain Up swipe destroys the zone but, unlike LEFT and RIGHT,
		// keeps infoToDestroy.
		SwipeBy(-200, 200);
		Assert.True(up);
		SwipeBy(0, 200);
		Assert.False(up || up.slide_infographics.activeSelf);
		Assert.True(up.infoToDestroy);
	}

	[Fact]
	public void ASwipeWalksTheCharacterRelativeToTheCameraUntilATap()
	{
		StartScene();
		Scenes.Press("Controls_Swipe");
		Scenes.Press("Level1_button");
		Host.RunSeconds(1);
		CameraRelativeControl control = musicSwitcher.Instance.PlayerRelativeControlScript;
		Transform player = control.transform;
		// (-10, 240) is mostly vertical, so it walks forward, and one second puts z between 4 and
		// 5.
		SwipeBy(-10, 240);
		Host.RunSeconds(1);
		Assert.InRange(player.position.z, 4, 5);
		Assert.True(control.character.isGrounded && musicSwitcher.Instance.FootstepsAudioSource.isPlaying);
		SwipeBy(0, 5);
		Vector3 stopped = player.position;
		Host.RunSeconds(1);
		Assert.Equal(stopped, player.position);
		Assert.False(control.moveForward || musicSwitcher.Instance.FootstepsAudioSource.isPlaying);

		// A left swipe held 0.2 seconds, then a tap, should leave x near -1 with z unchanged.
		SwipeBy(-240, 0);
		Host.RunSeconds(0.2f);
		SwipeBy(0, 5);
		Assert.InRange(player.position.x, -1.5f, -0.5f);
		Assert.Equal(stopped.z, player.position.z);
		// The jump should rise above y = 1 within half a second and land within the next 1.5
		// seconds.
		control.MoveJump();
		Host.RunSeconds(0.5f);
		Assert.True(player.position.y > 1 && Printed("Sound: Music plays once jump"));
		Host.RunSeconds(1.5f);
		Assert.True(control.character.isGrounded);

		SwipeBy(0, 240);
		Host.RunSeconds(4);
		// Four seconds of walking forward reaches the level end, which sets EndOfLevel and stores
		// the score key.
		Assert.True(musicSwitcher.Instance.EndTimer2Script.EndOfLevel && PlayerPrefs.HasKey("0HScoreHedge"));
	}

	static musicSwitcher SwipeLevel()
	{
		PlayerPrefs.SetString("Controls_Swipe", "cosw");
		StartScene(1);
		return musicSwitcher.Instance;
	}

	[Fact]
	public void LevelSoundsPlayOnceAndFootstepsFollowTheSwipes()
	{
		musicSwitcher music = SwipeLevel();
		Assert.True(Printed("Sound: Music plays once start"));
		SwipeBy(0, 200);
		Assert.True(Printed("Sound: Footsteps plays footstepsGrass"));
		Assert.True(music.FootstepsAudioSource.isPlaying);
		SwipeBy(0, 5);
		Assert.True(Printed("Sound: Footsteps pauses"));
		// With sidewalkSound set, the next swipe plays the sidewalk footsteps clip.
		music.PlayerRelativeControlScript.sidewalkSound = true;
		SwipeBy(-200, 0);
		Assert.True(Printed("Sound: Footsteps plays footstepsSideWalk"));

		music.EndTimer2Script.EndGame();
		music.timerScript.eruption = true;
		Host.RunSeconds(1);
		// Assert.Single over a second of frames checks that each one-shot clip printed exactly
		// once.
		Assert.Single(Host.Output, line => line == "Sound: Music plays once success");
		Assert.Single(Host.Output, line => line == "Sound: Music plays once start");
		Assert.Single(Host.Output, line => line == "Sound: Music plays once volcanoBlow");
		Assert.True(Printed("Sound: Footsteps stops") && Printed("Sound: Player stops") && Printed("Sound: Water stops"));
	}

	[Fact]
	public void TheVolcanoLevelLoopsItsMusicAndCelebratesOnlyTheRandomEnd()
	{
		musicSwitcher music = null;
		Load(5, () =>
		{
			music = New("Music", typeof(AudioSource), typeof(musicSwitcher), typeof(timer), typeof(EndTimer2)).GetComponent<musicSwitcher>();
			music.volcanoMusic = new AudioClip { name = "volcano" };
			music.success = new AudioClip { name = "success" };
			music.timerScript = music.GetComponent<timer>();
			music.EndTimer2Script = music.GetComponent<EndTimer2>();
			PlayerPrefs.SetString("Controls_Joystick", "cojo");
		});
		// This level loops the volcano clip. EndOfLevel alone plays no success clip;
		// EndOfLevelRandom does.
		Assert.True(Printed("Sound: Music plays volcano") && music.GetComponent<AudioSource>().loop);
		music.EndTimer2Script.EndOfLevel = true;
		Host.RunFrame();
		Assert.False(Printed("Sound: Music plays once success"));
		music.EndTimer2Script.EndOfLevelRandom = true;
		Host.RunFrame();
		Assert.True(Printed("Sound: Music plays once success"));
	}

	[Fact]
	public void SoundsThatOtherScriptsAskFor()
	{
		musicSwitcher music = SwipeLevel();
		SwipeBy(0, 200);
		music.WaterSound();
		Host.RunFrame();
		// WaterSound enables water and pauses the footsteps; WinnerSound disables water again.
		Assert.True(music.water.enabled && Printed("Sound: Footsteps pauses"));
		music.WinnerSound();
		Assert.False(music.water.enabled);
		music.JumpSound();
		music.EruptionSound();
		music.cutEnd();
		Assert.True(Printed("Sound: Music plays once winner") && Printed("Sound: Music plays once jump") && Printed("Sound: Music plays once volcanoBlow"));
		Assert.True(Printed("Sound: Music stops"));
		// Clearing the output isolates the last check: with joystick control on, JumpSound prints
		// nothing.
		Host.Output.Clear();
		music.isJoystickControl = true;
		music.JumpSound();
		Assert.Empty(Host.Output);
	}
}
