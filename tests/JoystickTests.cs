/*
 * Drives the joystick control scheme through scenes started by the shared test base, and reads the
 * effects back from the player's transform, the controller's child objects and printed log lines.
 * The first test runs the stick, the jump and the half-turn in sequence on one scene, so each
 * later assertion depends on the state the earlier steps left. The other tests check which
 * components the controls preference turns on, that level 13 refuses jumps, and that after a
 * resize the repositioning coroutine finishes before the joystick reports a value.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class JoystickTests : GameTest
{
	[Fact]
	public void TheStickMovesTheCharacterRelativeToTheCamera()
	{
		// The preference is written before StartScene so the controls choice is already stored
		// when the scene sets itself up.
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		StartScene(1);
		UltimateController controller = UltimateController.Instance;
		Transform player = controller.transform, camera = Camera.main.transform;
		Touch(500, 500, TouchPhase.Began, 10);
		// The touch at (500, 500) must leave the player at z = 0, while the drag to (200, 300)
		// moves it forward along z with x unchanged.
		Assert.Equal(0, player.position.z);
		Touch(200, 300, TouchPhase.Began, 50);
		Assert.InRange(player.position.z, 4, 4.6f);
		Assert.InRange(player.position.x, -0.01f, 0.01f);
		Assert.True(Printed("Animation: Player plays run"));
		Assert.True(Printed("Sound: Player plays footsteps_joy (loop)"));
		Touch(300, 200, TouchPhase.Began, 10);
		// Dragging right turns the model to 90 degrees and moves the player along x; dragging down
		// turns it to 180, and the camera dummy's local z must then be -10.
		Assert.Equal(90, controller.mazeCharObject.localEulerAngles.y);
		Assert.InRange(player.position.x, 0.7f, 0.9f);
		Touch(200, 100, TouchPhase.Began, 50);
		Assert.Equal(180, controller.mazeCharObject.localEulerAngles.y);
		Assert.Equal(-10, controller.cameraDummyObj.localPosition.z);
		Touch(200, 100, TouchPhase.Ended);
		Host.RunFrame();
		Assert.True(Printed("Animation: Player plays idle"));
		Assert.True(Printed("Sound: Player stops"));

		controller.MoveJump();
		Host.RunSeconds(0.3f);
		Assert.InRange(player.position.y, 1.8f, 1.95f);
		Assert.True(Printed("Sound: Player plays once jump_joy"));
		Assert.True(Printed("Animation: Player plays jump"));
		// Clearing the output makes the next check see only lines printed after the second jump,
		// which must not restart the jump animation while airborne.
		Host.Output.Clear();
		controller.MoveJump();
		Assert.False(Printed("Animation: Player plays jump"));
		Host.RunSeconds(2);
		Assert.Equal(0, player.position.y);

		// After the half-turn the player and the camera both face 180 degrees, so the same upward
		// drag used earlier now lowers z; a second call brings the camera back to 0.
		controller.Turn180degreeButtonIE();
		Host.RunSeconds(0.5f);
		Assert.Equal(180, player.localEulerAngles.y);
		Assert.Equal(180, camera.localEulerAngles.y);
		float z = player.position.z;
		Touch(200, 300, TouchPhase.Began, 10);
		Assert.True(player.position.z < z);
		controller.Turn180degreeButtonIE();
		Host.RunSeconds(0.5f);
		Assert.Equal(0, camera.localEulerAngles.y);
	}

	/// <summary>
	/// Level 13 keeps the joystick on but hides the joystick jump button, which matches the jump
	/// refusal tested below.
	/// </summary>
	[Theory]
	[InlineData(1, "Controls_Joystick", true, true, false)]
	[InlineData(1, "Controls_Swipe", false, false, true)]
	[InlineData(13, "Controls_Joystick", true, false, false)]
	public void ControlsSetupSwitchesTheChosenControls(int level, string choice, bool joystick, bool jumpJoy, bool jumpSwipe)
	{
		PlayerPrefs.SetString(choice, "on");
		GUIController gui = StartScene(level);
		Assert.Equal(joystick, gui.UltimateJoystick_Obj.activeSelf && gui._UltimateController.enabled && gui._animationsMaze.enabled && gui._SmoothFollowM3.enabled);
		Assert.Equal(!joystick, gui._SwipeManager.enabled);
		Assert.Equal(jumpSwipe, gui._SmoothFollowWithCameraBumper.enabled);
		Assert.Equal(jumpJoy, gui.Jump_Joy.activeSelf);
		Assert.Equal(jumpSwipe, gui.Jump_Swipe.activeSelf);
	}

	[Fact]
	public void NoJumpInTheRandomLevel()
	{
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		StartScene(13);
		Host.RunFrame();
		UltimateController.Instance.MoveJump();
		Host.RunFrame();
		Assert.Equal(0, UltimateController.Instance.transform.position.y);
	}

	/// <summary>
	/// Records when the base repositioning coroutine has completed: yielding the base enumerator
	/// runs it to the end as a nested coroutine before done is set.
	/// </summary>
	class RecordingJavaUpdater : UltimateJoystickJAVAUpdater
	{
		public bool done;

		public override IEnumerator YieldRepositioning()
		{
			yield return base.YieldRepositioning();
			done = true;
		}
	}

	[Fact]
	public void AResizeRepositionsEveryJoystickAtTheEndOfTheFrame()
	{
		PlayerPrefs.SetString("Controls_Joystick", "cojo");
		GUIController gui = StartScene(1);
		var javaUpdater = new GameObject("JavaUpdater").AddComponent<RecordingJavaUpdater>();
		Host.RunFrame();
		gui.UltimateJoystick_Obj.transform.localPosition = new Vector3(1500, 200, 0);
		Host.SetScreenSize(1920, 1080);
		Assert.False(javaUpdater.done);
		// The first touch after the resize must read zero and must find the updater finished; only
		// the second touch reads a stick value of (0, 1).
		Touch(1500, 300, TouchPhase.Began);
		Assert.Equal(Vector2.zero, UltimateJoystick.GetPosition("Movement"));
		Assert.True(javaUpdater.done);
		Touch(1500, 300, TouchPhase.Began);
		Assert.Equal(new Vector2(0, 1), UltimateJoystick.GetPosition("Movement"));
	}
}
