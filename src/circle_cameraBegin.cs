/*
 * At start, runs a coroutine that waits two seconds and logs a debug message; all three methods
 * are virtual, so a subclass may override them.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using System.Collections;

public class circle_cameraBegin : MonoBehaviour
{
	public GameObject LeftJoystick;
	public GameObject PlayerCamera;
	public GameObject FarAwayCamera;

	public virtual void Start()
	{
		StartCoroutine(BeginCamera());
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator BeginCamera()
	{
		yield return new WaitForSeconds(2);
		Debug.Log("KABOOM DUDE");
	}
}
