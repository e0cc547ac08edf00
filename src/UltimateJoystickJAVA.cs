/*
 * The joystick kind that UltimateJoystickJAVAUpdater looks after.
 */
using UnityEngine;

public class UltimateJoystickJAVA : MonoBehaviour
{
}
