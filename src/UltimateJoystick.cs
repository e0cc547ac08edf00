/*
 * An on-screen joystick. A touch that begins inside its circle is followed until it ends; the
 * stick's position is the touch's offset from the centre over the radius, each axis -1 to 1.
 * GetPosition reads a joystick by its name.
 */
using UnityEngine;

public class UltimateJoystick : MonoBehaviour
{
	public string joystickName;

	Vector2 joystickCenter;
	float joystickRadius;
	Vector2 stickPosition;
	int fingerId = -1;

	void Start()
	{
		UpdatePositioning();
	}

	public void UpdatePositioning()
	{
		RectTransform joystickBase = GetComponent<RectTransform>();
		joystickCenter = joystickBase.position;
		joystickRadius = joystickBase.sizeDelta.x / 2;
	}

	void Update()
	{
		for (int i = 0; i < Input.touchCount; i++)
		{
			Touch touch = Input.GetTouch(i);
			Vector2 offset = touch.position - joystickCenter;
			if (fingerId < 0 && touch.phase == TouchPhase.Began && offset.magnitude <= joystickRadius)
				fingerId = touch.fingerId;
			if (touch.fingerId != fingerId)
				continue;

			if (touch.phase == TouchPhase.Ended)
			{
				fingerId = -1;
				stickPosition = Vector2.zero;
			}
			else
				stickPosition = new Vector2(Mathf.Clamp(offset.x / joystickRadius, -1, 1), Mathf.Clamp(offset.y / joystickRadius, -1, 1));
		}
	}

	public static Vector2 GetPosition(string joystickName)
	{
		foreach (UltimateJoystick joystick in FindObjectsOfType(typeof(UltimateJoystick)))
			if (joystick.joystickName == joystickName)
				return joystick.stickPosition;
		return Vector2.zero;
	}
}
