/*
 * The camera follow used under joystick controls; GUIController switches it on and off.
 */
using UnityEngine;

public class SmoothFollowM3 : MonoBehaviour
{
}
