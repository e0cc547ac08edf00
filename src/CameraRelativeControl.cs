/*
 * The swipe-controlled character's state that the level's sounds read: its controller, whether it
 * is moving forward, and whether it walks on a sidewalk rather than grass.
 */
using UnityEngine;

public class CameraRelativeControl : MonoBehaviour
{
	public CharacterController character;
	public bool moveForward;
	public bool sidewalkSound;
}
