/*
 * The volcano level's boat zone: entering it starts the happy ending.
 */
using UnityEngine;

public class TriggerHappyEnd : MonoBehaviour
{
	public bool HappyEndingStart;

	void OnTriggerEnter(Collider other)
	{
		HappyEndingStart = true;
	}
}
