/*
 * The level clock: timerStart is set when the level starts, and eruption once the level time
 * reaches eruptionTime, where one is set.
 */
using UnityEngine;

public class timer : MonoBehaviour
{
	public bool timerStart;
	public bool eruption;
	public float eruptionTime;

	void Start()
	{
		timerStart = true;
	}

	void Update()
	{
		if (eruptionTime > 0 && Time.timeSinceLevelLoad >= eruptionTime)
			eruption = true;
	}
}
