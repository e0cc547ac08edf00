/*
 * Reads swipes and taps from the first touch. A touch that ends having moved less than
 * minSwipeLength is a tap; a longer one gives one of eight directions, which lasts that frame.
 */
using UnityEngine;

public enum Swipe { None, Up, Down, Left, Right, UpLeft, UpRight, DownLeft, DownRight };

public class SwipeManager : MonoBehaviour
{
	public float minSwipeLength = 100f;
	public bool StopCharacter;
	public bool itsTap;

	public static Swipe swipeDirection;

	static readonly Swipe[] directionByAngle = { Swipe.Right, Swipe.UpRight, Swipe.Up, Swipe.UpLeft, Swipe.Left, Swipe.DownLeft, Swipe.Down, Swipe.DownRight };

	Vector2 firstPressPos;

	void Update()
	{
		swipeDirection = Swipe.None;
		if (Input.touchCount == 0)
			return;

		Touch touch = Input.GetTouch(0);
		if (touch.phase == TouchPhase.Began)
			firstPressPos = touch.position;

		if (touch.phase == TouchPhase.Ended)
		{
			Vector2 currentSwipe = touch.position - firstPressPos;
			itsTap = currentSwipe.magnitude < minSwipeLength;
			StopCharacter = itsTap;
			if (!itsTap)
			{
				int sector = Mathf.RoundToInt(Mathf.Atan2(currentSwipe.y, currentSwipe.x) * Mathf.Rad2Deg / 45f);
				swipeDirection = directionByAngle[(sector + 8) % 8];
			}
		}
	}
}
