/*
 * The game's scenes, built in code from the objects that the scripts' fields name, as the scene
 * files would hold them: scene 0 is the menu, scenes 1 to 13 are maze levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Builds each registered scene in code when Host loads it, setting script fields by hand or
/// through Fill, and lets the example press buttons and list the shown objects by reflection.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Host loads only build indices registered here, and an unregistered index logs an error
	/// instead. This must therefore run before the first LoadSceneAsync; it registers 14 scenes.
	/// </summary>
	public static void Register()
	{
		Host.RegisterScene(0, "menu", BuildMenu);
		// Every level gets the same layout from BuildLevel; only the scene name and build index
		// differ, and EndTimer2 reads that index.
		for (int level = 1; level <= 13; level++)
			Host.RegisterScene(level, "level" + level, BuildLevel);
	}

	/// <summary>
	/// Presses a button as the scene would: "Method" calls GUIController's, "Type.Method" that of the
	/// active object holding a Type; "Name:value" passes a parameter; "Escape" is the back key.
	/// </summary>
	public static void Press(string button)
	{
		// Escape calls no method: it only sets Host's pending key, which RunFrame clears at the
		// end of the frame that follows.
		if (button == "Escape")
		{
			Host.PressKey(KeyCode.Escape);
			return;
		}
		// A count of 2 keeps any later colons in the value, so "Name:a:b" splits into "Name" and
		// "a:b".
		string[] parts = button.Split(':', 2);
		string[] names = parts[0].Split('.');
		// The part before the first dot is looked up in GUIController's assembly, and "A.B.C" uses
		// type A and method C. An unknown type gives null, which leaves method null through the ?.
		// below.
		Type type = names.Length > 1 ? typeof(GUIController).Assembly.GetType(names[0]) : typeof(GUIController);
		MethodInfo method = type?.GetMethod(names[names.Length - 1]);
		// Press needs both a method and an object of its type; if either is missing, the "No
		// button" message is printed. With several such objects, the first that FindObjectsOfType
		// returns is used.
		Object target = method == null ? null : Object.FindObjectsOfType(type).FirstOrDefault();
		if (target == null)
		{
			Console.WriteLine("No button " + parts[0] + " in this scene");
			return;
		}
		// The value is converted to the first parameter's type, so "Name:3" passes int 3 to an int
		// parameter. Without a colon, args is null, which fits a method with no parameters.
		object[] args = parts.Length > 1 ? new[] { Convert.ChangeType(parts[1], method.GetParameters()[0].ParameterType) } : null;
		// An exception in the pressed method comes out of Invoke wrapped in a
		// TargetInvocationException and is not caught here.
		method.Invoke(target, args);
	}

	/// <summary>
	/// Fill names each object after its field, so the result lists field names, in the order
	/// reflection returns the fields. Only GameObject fields count here, not UI components.
	/// </summary>
	public static string ActiveObjects()
	{
		var names = new List<string>();
		foreach (FieldInfo field in typeof(GUIController).GetFields())
			if (field.GetValue(GUIController.Instance) is GameObject go && go.activeInHierarchy)
				names.Add(go.name);
		return string.Join(", ", names);
	}

	/// <summary>
	/// Passing a null parent leaves the object at the root. Host's LoadScene destroys root objects
	/// when another scene loads.
	/// </summary>
	static GameObject New(string name, Transform parent, params Type[] components)
	{
		var go = new GameObject(name, components);
		go.transform.SetParent(parent);
		return go;
	}

	/// <summary>Gives each unset public GameObject, UI or AudioClip field of the script an object of the field's name.</summary>
	static void Fill(MonoBehaviour script, Transform parent)
	{
		// Only public instance fields that are still null are filled, so anything set by hand
		// before the call is kept. Fields of any type other than AudioClip, GameObject or
		// UIBehaviour stay null.
		foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// For example, BuildLevel sets gui.UltimateJoystick_Obj to the joystick before
			// Fill(gui, canvas), so no second object of that name is made.
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(script, new AudioClip { name = field.Name });
			else if (field.FieldType == typeof(GameObject))
				field.SetValue(script, New(field.Name, parent));
			else if (typeof(UIBehaviour).IsAssignableFrom(field.FieldType))
				field.SetValue(script, New(field.Name, parent).AddComponent(field.FieldType));
		}
	}

	/// <summary>Puts the objects of the named fields under the object of the first one.</summary>
	static void Nest(GUIController gui, string parent, params string[] children)
	{
		// The parent field must hold a GameObject, while a child field may hold a component, in
		// which case its GameObject is moved. A misspelt name makes GetField return null and the
		// call throw.
		Transform parentTransform = ((GameObject)typeof(GUIController).GetField(parent).GetValue(gui)).transform;
		foreach (string child in children)
		{
			object value = typeof(GUIController).GetField(child).GetValue(gui);
			(value as GameObject ?? ((Component)value).gameObject).transform.SetParent(parentTransform);
		}
	}

	/// <summary>
	/// Each GameObject field not named is deactivated. Unset fields are null and fail the pattern,
	/// so this must run after Fill.
	/// </summary>
	static void ShowOnly(GUIController gui, params string[] shown)
	{
		foreach (FieldInfo field in typeof(GUIController).GetFields())
			if (field.GetValue(gui) is GameObject go)
				go.SetActive(Array.IndexOf(shown, field.Name) >= 0);
	}

	static void BuildMenu()
	{
		Transform canvas = New("Canvas", null).transform;
		GUIController gui = New("GUIController", null, typeof(GUIController), typeof(returnButton), typeof(GPautentication), typeof(UnityAds_Start)).GetComponent<GUIController>();
		Fill(gui, canvas);
		// ShowOnly sets each object's own active flag, and Nest runs afterwards. A child left
		// active, such as l01s01 under the inactive Panel_HS, is therefore not active in the
		// hierarchy until its panel is shown.
		ShowOnly(gui, "Panel_Start", "Button_UnMute");
		Nest(gui, "Panel_Start", "Button_Mute", "Button_UnMute");
		Nest(gui, "Panel_HS", "l01s01", "l02s01", "l03s01", "l04s01", "l05s01", "lminecraft_s01", "lbirthday_s01", "l01s02", "l02s02", "l03s02", "l04s02", "l05s02");
		Nest(gui, "Panel_ChooseLevel1", "button_level_2s01", "button_level_3s01", "button_level_4s01", "button_level_5s01");
		Nest(gui, "Panel_ChooseLevel2", "button_level_2s02", "button_level_3s02", "button_level_4s02", "button_level_5s02");
		Nest(gui, "Panel_Controls_Menu", "ControlsJoystick", "ControlsSwipe");
		Nest(gui, "Exit_ChooseObj", "Exit_Btn", "Exit_close");
		Nest(gui, "Arrow_RightObj", "Arrow_Right_Btn", "Arrow_Right_close");
		Nest(gui, "Arrow_LeftObj", "Arrow_Left_Btn", "Arrow_Left_close");
		Nest(gui, "HS_Obj", "HS_Btn", "HS_Close");
		Nest(gui, "Open_ControlsObj", "Open_ControlsBtn", "Open_ControlsClose");
		Nest(gui, "LevelGift_Obj", "Level_giftBtn", "Level_close");
		// bannerHandler and GoogleAnalytics only become reachable through their static fields once
		// Host runs their Awake on the first frame.
		New("Services", null, typeof(bannerHandler), typeof(GoogleAnalytics), typeof(checkerForAdmob));
		Fill(New("Music", null, typeof(AudioSource), typeof(musicSwitcher)).GetComponent<musicSwitcher>(), null);
		New("Cookies", null, typeof(CookieConsentScript)).GetComponent<CookieConsentScript>().cookiesConsentBanner = New("CookiesConsentBanner", canvas);

		// The roll sits under Panel_Credits, which ShowOnly deactivated, and Host starts only
		// active behaviours. Its Start coroutine therefore waits until the panel is shown.
		Credits credits = New("CreditsRoll", gui.Panel_Credits.transform, typeof(Credits), typeof(CreditsExampleScript)).GetComponent<Credits>();
		// Lines roll in the order they are added here.
		credits.lines.Add(CreditLine("The Maze", null, typeof(Text), typeof(CreditLineInstanceTitle)));
		credits.lines.Add(CreditLine("Made by the maze team", null, typeof(Text), typeof(CreditLineInstanceSingleColumn)));
		credits.lines.Add(CreditLine("Music", "The maze band", typeof(CreditLineInstanceTwoColumns)));
		credits.lines.Add(CreditLine("CreditsLogo", null, typeof(RectTransform), typeof(Image), typeof(CreditLineInstanceImage)));
		credits.lines.Add(CreditLine(null, null, typeof(CreditLineInstanceSpace)));
	}

	/// <summary>
	/// The last type names the prefab and must derive from CreditLineInstance, because
	/// GetComponent&lt;CreditLineInstance&gt; supplies the line's prefab.
	/// </summary>
	static Credits.CreditLine CreditLine(string data, string data2, params Type[] components)
	{
		GameObject prefab = new GameObject(components[components.Length - 1].Name, components);
		var line = prefab.GetComponent<CreditLineInstance>();
		// The two-column line alone gets filled fields: its header and text objects are made under
		// the prefab and each is given a Text.
		if (line is CreditLineInstanceTwoColumns twoColumns)
		{
			Fill(twoColumns, prefab.transform);
			twoColumns.header.AddComponent<Text>();
			twoColumns.text.AddComponent<Text>();
		}
		// This must come after the children are made. Prefab takes the object and, recursively,
		// its children out of Host's list, and a child added later would stay in the scene.
		Host.Prefab(prefab);
		return new Credits.CreditLine { prefab = line, data = data, data2 = data2 };
	}

	/// <summary>
	/// Cross-references are set by hand before each Fill, so Fill only adds objects for the fields
	/// still left null.
	/// </summary>
	static void BuildLevel()
	{
		Transform canvas = New("Canvas", null).transform;
		New("Video_Btn", canvas).SetActive(false);
		New("Services", null, typeof(bannerHandler));

		GameObject player = New("Player", null, typeof(CharacterController), typeof(AudioSource), typeof(Animation), typeof(UltimateController), typeof(animationsMaze), typeof(CameraRelativeControl));
		var controller = player.GetComponent<UltimateController>();
		controller.playerObject = player.transform;
		controller.mazeCharObject = New("MazeCharacter", player.transform).transform;
		controller.playerCameraPivot = New("CameraPivot", player.transform).transform;
		controller.cameraDummyObj = New("CameraDummy", controller.playerCameraPivot).transform;
		// The dummy sits 3 above and 6 behind the pivot, and the camera under it is pitched down
		// 20 degrees.
		controller.cameraDummyObj.localPosition = new Vector3(0, 3, -6);
		GameObject camera = New("MainCamera", controller.cameraDummyObj, typeof(Camera), typeof(SmoothFollowM3), typeof(SmoothFollowWithCameraBumper));
		// The tag lets Camera.main find this camera, and CameraRelativeControl turns swipes
		// relative to Camera.main.
		camera.tag = "MainCamera";
		camera.transform.localEulerAngles = new Vector3(20, 0, 0);
		controller._audiosourceJoy = player.GetComponent<AudioSource>();
		// This runs after the hand-set transforms and audio source, so only the controller's
		// remaining null fields get new root objects.
		Fill(controller, null);
		player.GetComponent<animationsMaze>().characterAnimation = player.GetComponent<Animation>();
		var relativeControl = player.GetComponent<CameraRelativeControl>();
		relativeControl.character = player.GetComponent<CharacterController>();

		GameObject joystick = New("UltimateJoystick", canvas, typeof(RectTransform), typeof(UltimateJoystick));
		// With the canvas at the origin and a base 200 wide, UltimateJoystick's Start takes centre
		// (200, 200) and radius 100. A touch beginning at (250, 200) then grabs the stick and
		// reads x = 0.5.
		joystick.transform.localPosition = new Vector3(200, 200, 0);
		((RectTransform)joystick.transform).sizeDelta = new Vector2(200, 200);
		// GetPosition matches on this name; asking for any other name gives zero.
		joystick.GetComponent<UltimateJoystick>().joystickName = "Movement";
		New("JoystickUpdater", canvas, typeof(RectTransform), typeof(UltimateJoystickUpdater));

		GUIController gui = New("GUIController", null, typeof(GUIController)).GetComponent<GUIController>();
		gui.UltimateJoystick_Obj = joystick;
		gui._UltimateController = controller;
		gui._animationsMaze = player.GetComponent<animationsMaze>();
		gui._SwipeManager = New("SwipeManager", null, typeof(SwipeManager)).GetComponent<SwipeManager>();
		gui._SmoothFollowM3 = camera.GetComponent<SmoothFollowM3>();
		gui._SmoothFollowWithCameraBumper = camera.GetComponent<SmoothFollowWithCameraBumper>();
		Fill(gui, canvas);
		// The joystick was assigned before Fill and is a GUI field, so ShowOnly shows it too.
		ShowOnly(gui, "OnScreen_GUI", "UltimateJoystick_Obj");
		Nest(gui, "PauseGift_Obj", "pause_giftBtn", "pause_close");

		// Host's Triggers sends this trigger OnTriggerEnter when the player's position enters it,
		// and EndTimer2 then records the level time.
		GameObject exit = New("Exit", null, typeof(Collider), typeof(EndTimer2));
		exit.transform.localPosition = new Vector3(0, 0, 20);
		exit.transform.localScale = new Vector3(4, 4, 4);
		exit.GetComponent<Collider>().isTrigger = true;
		// timer and musicSwitcher share this object, so timerScript and mainAudioSource are taken
		// from it.
		var music = New("Music", null, typeof(AudioSource), typeof(timer), typeof(musicSwitcher)).GetComponent<musicSwitcher>();
		Fill(music, null);
		music.EndTimer2Script = exit.GetComponent<EndTimer2>();
		music.timerScript = music.GetComponent<timer>();
		music.SwipeManagerScript = gui._SwipeManager;
		// Both scripts are given the same SwipeManager instance that the GUI holds.
		relativeControl.SwipeManagerScript = gui._SwipeManager;
		music.PlayerRelativeControlScript = relativeControl;
		music.mainAudioSource = music.GetComponent<AudioSource>();
		music.FootstepsAudioSource = New("Footsteps", player.transform, typeof(AudioSource)).GetComponent<AudioSource>();
		music.water = New("Water", null, typeof(AudioSource)).GetComponent<AudioSource>();
	}
}
