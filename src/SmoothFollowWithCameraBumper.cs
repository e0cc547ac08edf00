/*
 * The third-person camera follow used under swipe controls; GUIController switches it on and off.
 */
using UnityEngine;

public class SmoothFollowWithCameraBumper : MonoBehaviour
{
}
