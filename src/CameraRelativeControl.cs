/*
 * The character's swipe controls, the counterpart of UltimateController's joystick. While the
 * SwipeManager is enabled, a swipe sets the walking direction relative to the main camera and the
 * character walks that way until a tap stops it; the Jump_Swipe button calls MoveJump. The level's
 * sounds read whether it is moving forward and whether it walks on a sidewalk rather than grass.
 */
using UnityEngine;

public class CameraRelativeControl : MonoBehaviour
{
	public CharacterController character;
	public SwipeManager SwipeManagerScript;
	public float speed = 4.5f;
	public float jumpSpeed = 8.0f;
	public bool moveForward;
	public bool sidewalkSound;

	/// <summary>
	/// The stick position each swipe stands for, indexed by Swipe: x to the camera's right, y forward.
	/// </summary>
	static readonly Vector2[] swipeMoves = { Vector2.zero, new Vector2(0, 1), new Vector2(0, -1), new Vector2(-1, 0), new Vector2(1, 0), new Vector2(-1, 1), new Vector2(1, 1), new Vector2(-1, -1), new Vector2(1, -1) };

	Vector3 walkDirection;
	Vector3 velocity;

	void Update()
	{
		if (!SwipeManagerScript.enabled)
			return;

		if (SwipeManager.swipeDirection != Swipe.None)
		{
			Transform mainCamera = Camera.main.transform;
			Vector3 cameraForward = Vector3.Scale(mainCamera.forward, new Vector3(1, 0, 1)).normalized;
			Vector3 cameraRight = Vector3.Scale(mainCamera.right, new Vector3(1, 0, 1)).normalized;
			Vector2 swipeMove = swipeMoves[(int)SwipeManager.swipeDirection];
			walkDirection = (swipeMove.y * cameraForward + swipeMove.x * cameraRight).normalized;
			moveForward = true;
		}
		else if (SwipeManagerScript.StopCharacter)
		{
			moveForward = false;
		}

		velocity.y += Physics.gravity.y * Time.deltaTime;
		Vector3 movement = velocity;
		if (moveForward)
			movement += walkDirection * speed;
		character.Move(movement * Time.deltaTime);

		if (character.isGrounded)
			velocity = Vector3.zero;
	}

	public void MoveJump()
	{
		if (character.isGrounded)
		{
			velocity.y = jumpSpeed;
			musicSwitcher.Instance.JumpSound();
		}
	}
}
