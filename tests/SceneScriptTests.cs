/*
 * Tests small per-scene scripts one at a time, each attached to objects that the test builds
 * inside a Load callback for a chosen build index. Results are observed through the host's log,
 * component state and, for the shadow camera, a probe that runs during culling. Timing checks
 * bracket each event between two clock steps, such as 1.9 s and 2.1 s around a two-second delay.
 */
using Fabric.Answers.Internal;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneScriptTests : GameTest
{
	[Fact]
	public void CircleCameraLogsItsMessageTwoSecondsAfterStart()
	{
		// The message must not appear by 1.9 s and must appear by 2.1 s.
		Load(4, () => New("Camera", typeof(circle_cameraBegin)));
		Host.RunSeconds(1.9f);
		Assert.False(Printed("KABOOM DUDE"));
		Host.RunSeconds(0.2f);
		Assert.True(Printed("KABOOM DUDE"));
	}

	[Fact]
	public void CreditsRollEachLineAndTellTheEnd()
	{
		GUIController gui = StartScene();
		Transform roll = gui.Panel_Credits.transform.Find("CreditsRoll");
		var credits = roll.GetComponent<Credits>();
		// An extra image line is appended with a sprite name that does not exist, reusing the
		// fourth line's prefab; it must render at height 0 with no sprite, while the earlier image
		// line shows CreditsLogo at height 64.
		credits.lines.Add(new Credits.CreditLine { prefab = credits.lines[3].prefab, data = "NoSuchImage" });
		Scenes.Press("Open_Credits");
		Host.RunSeconds(10);
		var image = (RectTransform)roll.Find("CreditLineInstanceImage");
		Assert.Equal(64, image.sizeDelta.y);
		Assert.Equal("CreditsLogo", image.GetComponent<Image>().sprite.name);
		Host.RunSeconds(6);
		image = (RectTransform)roll.Find("CreditLineInstanceImage");
		Assert.Equal(0, image.sizeDelta.y);
		Assert.Null(image.GetComponent<Image>().sprite);
		// The finished message waits until the last image line is gone, which happens between 16
		// and 19 seconds.
		Assert.False(Printed("Credit roll finished!"));
		Host.RunSeconds(3);
		Assert.Null(roll.Find("CreditLineInstanceImage"));
		Assert.True(Printed("UI: CreditLineInstanceTitle \"The Maze\" fades to 1 in 0.5 s"));
		Assert.True(Printed("UI: CreditLineInstanceTitle \"The Maze\" fades to 0 in 0.5 s"));
		Assert.True(Printed("UI: CreditLineInstanceSingleColumn \"Made by the maze team\" fades to 1 in 0.5 s"));
		Assert.True(Printed("UI: header \"Music\" fades to 1 in 0.5 s") && Printed("UI: text \"The maze band\" fades to 0 in 0.5 s"));
		Assert.True(Printed("UI: CreditLineInstanceImage CreditsLogo (0, 0, 256, 64) fades to 1 in 0.5 s"));
		Assert.True(Printed("Credit roll finished!"));
	}

	[Fact]
	public void InfoScreenShowsUntilTheFirstTouchAndTintsItsButtons()
	{
		GUIscript info = null;
		Load(1, () =>
		{
			info = New("Info", typeof(AudioSource), typeof(GUIscript)).GetComponent<GUIscript>();
			info.infoTexture = new Texture2D(4, 4) { name = "info" };
			info.hello = new AudioClip { name = "hello" };
			info.touchZone2 = new Rect(0, 0, 200, 200);
		});
		Assert.True(Printed("GUI: texture info drawn at (0, 0, 1280, 720)"));
		// A touch inside touchZone2 sets alpha to 0.4 and plays the hello clip; a touch outside it
		// sets 0.2 and prints nothing, which the cleared output confirms.
		Touch(100, 100, TouchPhase.Began);
		Assert.Equal(0.4f, info.alpha);
		Assert.True(Printed("Sound: Info plays hello"));
		Host.Output.Clear();
		Touch(500, 500, TouchPhase.Began);
		Assert.Equal(0.2f, info.alpha);
		Assert.Empty(Host.Output);
		// Clicks at y 20 and y 80 must hit the image button and then the text button, and nothing
		// else may be printed.
		Host.Click(20, 20);
		Host.RunFrame();
		Host.Click(20, 80);
		Host.RunFrame();
		Assert.Equal(new[] { "Clicked the button with an image", "Clicked the button with text" }, Host.Output);
	}

	[Fact]
	public void OfflineShopRechecksEveryThreeSecondsAtMost18Times()
	{
		InternetChecker shop = null;
		System.Action build = () =>
		{
			shop = New("Shop", typeof(InternetChecker)).GetComponent<InternetChecker>();
			foreach (System.Reflection.FieldInfo field in typeof(InternetChecker).GetFields())
				if (field.FieldType == typeof(GameObject))
					field.SetValue(shop, New(field.Name));
		};
		// When offline at load only the text shows; rechecks come every three seconds, so a
		// connection made at 2.5 s is picked up between 2.9 s and 3.1 s.
		Host.SetReachability(NetworkReachability.NotReachable);
		Load(1, build);
		Assert.True(shop.offline_shop_text.activeSelf);
		Assert.False(shop.offline_shop_gold.activeSelf || shop.offline_shop_others.activeSelf || shop.offline_shop_content.activeSelf || shop.offline_shop_uniforms.activeSelf);
		Host.RunSeconds(2.5f);
		Host.SetReachability(NetworkReachability.ReachableViaCarrierDataNetwork);
		Host.RunSeconds(0.4f);
		Assert.True(shop.offline_shop_text.activeSelf);
		Host.RunSeconds(0.2f);
		Assert.False(shop.offline_shop_text.activeSelf);
		Assert.True(shop.offline_shop_gold.activeSelf && shop.offline_shop_others.activeSelf && shop.offline_shop_content.activeSelf && shop.offline_shop_uniforms.activeSelf);

		// After 54.5 s offline all 18 rechecks, three seconds apart and ending at 54 s, have been
		// used, so a connection made afterwards is never picked up.
		Host.SetReachability(NetworkReachability.NotReachable);
		Load(1, build);
		Host.RunSeconds(54.5f);
		Host.SetReachability(NetworkReachability.ReachableViaLocalAreaNetwork);
		Host.RunSeconds(4);
		Assert.True(shop.offline_shop_text.activeSelf);
	}

	[Fact]
	public void ParticlesRestartAFrameAfterEachEnable()
	{
		GameObject effect = null;
		Load(1, () =>
		{
			effect = New("Effect", typeof(CFX_ShurikenThreadFix));
			New("Sparks", typeof(ParticleSystem)).transform.SetParent(effect.transform);
		});
		ParticleSystem sparks = effect.GetComponentsInChildren<ParticleSystem>()[0];
		// Emission is off right after load and turns on with a play call one frame later; the same
		// one-frame delay holds after the object is disabled and enabled again.
		Assert.False(sparks.enableEmission);
		Host.RunFrame();
		Assert.True(sparks.enableEmission && Printed("Particles: Sparks play"));
		effect.SetActive(false);
		Host.RunFrame();
		effect.SetActive(true);
		Host.RunFrame();
		Assert.False(sparks.enableEmission);
		Host.RunFrame();
		Assert.True(sparks.enableEmission);
	}

	/// <summary>
	/// Records the projector's active state whenever the camera culls, so the test sees the value
	/// during rendering and not only afterwards.
	/// </summary>
	class RenderProbe : MonoBehaviour
	{
		public GameObject projector;
		public bool projectorOnDuringRender = true;

		void OnPreCull()
		{
			projectorOnDuringRender = projector.activeSelf;
		}
	}

	[Fact]
	public void ShadowProjectorIsOffOnlyWhileTheShadowCameraRenders()
	{
		RenderProbe probe = null;
		GameObject projector = null;
		Load(1, () =>
		{
			GameObject character = New("Character", typeof(CharacterShadow));
			projector = New("Projector");
			character.GetComponent<CharacterShadow>().shadowProjector = projector;
			GameObject shadowCamera = New("ShadowCamera", typeof(Camera), typeof(CharacterShadowHelper), typeof(RenderProbe));
			shadowCamera.transform.SetParent(character.transform);
			probe = shadowCamera.GetComponent<RenderProbe>();
			probe.projector = projector;
		});
		// The projector must be off while the shadow camera renders and active again once
		// rendering is over.
		Assert.False(probe.projectorOnDuringRender);
		Assert.True(projector.activeSelf);
	}

	[Fact]
	public void IntroTextureFitsTheScreen()
	{
		GUITexture texture = null;
		Load(1, () => texture = New("Intro", typeof(GUITexture), typeof(introtexture)).GetComponent<GUITexture>());
		Assert.Equal("(-150, 150, 768, 192)", texture.pixelInset.ToString());
	}

	[Fact]
	public void TouchEndingOverThe3DAdOpensTheStore()
	{
		Load(1, () =>
		{
			New("Analytics", typeof(GoogleAnalytics), typeof(m2adTouch));
			GameObject camera = New("Camera", typeof(Camera));
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(0, 0, -10);
			GameObject ad = New("3DMaze2Ad", typeof(Collider));
			ad.transform.localScale = new Vector3(2, 2, 2);
		});
		// A touch that ends away from the ad opens nothing; one that ends over the enlarged ad
		// collider at screen centre opens the store page and logs its analytics screen.
		Touch(640, 360, TouchPhase.Began);
		Touch(50, 50, TouchPhase.Ended);
		Assert.False(Printed("Open URL: market://details?id=com.lorrorix.Maze3"));
		Touch(640, 360, TouchPhase.Ended);
		Assert.True(Printed("Open URL: market://details?id=com.lorrorix.Maze3"));
		Assert.True(Printed("Analytics screen: 3DMaze2 AD Maze"));
	}

	[Fact]
	public void AnswersEventsAreLoggedThroughTheJavaInstance()
	{
		// Logging through the shared instance first fetches the instance, then calls the named
		// method with the event's class, in the order shown by the two Java lines.
		new AnswersSharedInstanceJavaObject().Log("logCustom", new AnswersEventInstanceJavaObject("CustomEvent"));
		Assert.Equal(new[] { "Java: com.crashlytics.android.answers.Answers.getInstance()", "Java: com.crashlytics.android.answers.Answers.getInstance().logCustom(com.crashlytics.android.answers.CustomEvent)" }, Host.Output);
	}
}
