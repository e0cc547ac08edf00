/*
 * Drives the cameras, lighting and scenery for the volcano eruption and the boat ending. Start
 * sets fine terrain detail and hides the lava, the end text and the occupied boat; PlayLevel, when
 * called, swaps the start camera for the normal one and coarsens the terrain. Each frame, Update
 * mirrors the timer's eruption flag onto the eruption camera, and once that flag is set it also
 * starts Blow, once. Once the trigger's HappyEndingStart flag is set, Update starts HappyEnd,
 * once. HappyEnd loops forever: it shows the boat scene and raises the far water, then either
 * ends the game through EndTimer2 or, when stopHappyEnd is set, restores the normal scene.
 */
using UnityEngine;
using Boo.Lang;
using System;
using System.Collections;

[Serializable]
public class eruption_new : MonoBehaviour
{
	public timer timerScript;
	public EndTimer2 EndTimer2Script;
	public TriggerHappyEnd TriggerHappyEndScript;
	public musicSwitcher musicSwitcherScript;
	public GameObject lawa;
	public GameObject eruptionCamera;
	public GameObject startCamera;
	public GameObject normalCamera;
	public GameObject HappyEndCamera;
	public GameObject TheEndCamera;
	public GameObject BoatWithMaze;
	public GameObject BoatEmpty;
	public GameObject TheEndText;
	public GameObject WaterFar;
	public GameObject MazeCharacterOff;
	public Light DirLight;
	public GameObject LeftJoyEnd;
	public GameObject audioSourceSteps;
	/// <summary>
	/// When true, each HappyEnd pass skips the boat scene and instead restores the normal camera,
	/// lighting, water and character rather than ending the game.
	/// </summary>
	public bool stopHappyEnd = false;
	Coroutine blow;
	Coroutine happyEnd;
	
	public virtual void Start()
	{
		StartLevel();
		lawa.SetActiveRecursively(false);
		TheEndText.SetActiveRecursively(false);
		BoatWithMaze.SetActiveRecursively(false);
	}
	
	public virtual void Update()
	{
		if (!timerScript.eruption)
		{
			eruptionCamera.SetActiveRecursively(false);
		}
		else
		{
			eruptionCamera.SetActiveRecursively(true);
			normalCamera.SetActiveRecursively(false);
			if (blow == null)
				blow = StartCoroutine(Blow());
		}
		if (TriggerHappyEndScript.HappyEndingStart)
		{
			if (happyEnd == null)
				happyEnd = StartCoroutine(HappyEnd());
		}
	}
	
	public virtual IEnumerator Blow()
	{
		yield return new WaitForSeconds(2.5F);
		while (true)
		{
			Vector3 position = transform.position;
			RaycastHit hit;
			if (GetComponent<Collider>().Raycast(new Ray(transform.position, Vector3.down), out hit, 10000F))
			{
				Vector3 current = transform.position;
				current.x = hit.point.x;
				current.z = hit.point.z;
				transform.position = current;
				transform.position = position;
			}
			yield return new WaitForSeconds(0.05F);
		}
	}
	
	public virtual void StartLevel()
	{
		// A pixel error of 5 simplifies the terrain far less than the 50 used in PlayLevel, so the
		// opening view is drawn in finer detail.
		Terrain.activeTerrain.heightmapPixelError = 5;
	}
	
	public virtual void PlayLevel()
	{
		startCamera.SetActiveRecursively(false);
		normalCamera.SetActiveRecursively(true);
		Terrain.activeTerrain.heightmapPixelError = 50;
	}
	
	public virtual IEnumerator HappyEnd()
	{
		yield return new WaitForSeconds(0.1F);
		while (true)
		{
			if (!stopHappyEnd)
			{
				BoatWithMaze.SetActiveRecursively(true);
				BoatEmpty.SetActiveRecursively(false);
				MazeCharacterOff.SetActiveRecursively(false);
				normalCamera.SetActiveRecursively(false);
				HappyEndCamera.SetActiveRecursively(true);
				DirLight.intensity = 2F;
				TheEndText.SetActiveRecursively(true);
				LeftJoyEnd.SetActiveRecursively(true);
				yield return new WaitForSeconds(7.5F);
				// The water rises 3 units per pass only while it is below 24, so from y = 18 it
				// goes to 21, then to 24, and then stops rising.
				if (WaterFar.transform.position.y < 24F)
				{
					Vector3 waterPosition = WaterFar.transform.position;
					WaterFar.transform.position = new Vector3(waterPosition.x, waterPosition.y + 3, waterPosition.z);
				}
				yield return new WaitForSeconds(0.01F);
			}
			yield return new WaitForSeconds(3.3F);
			audioSourceSteps.GetComponent<AudioSource>().loop = false;
			audioSourceSteps.GetComponent<AudioSource>().Stop();
			if (!stopHappyEnd)
			{
				musicSwitcherScript.cutEnd();
				musicSwitcherScript.audio2done = false;
				TheEndCamera.SetActiveRecursively(true);
				BoatWithMaze.SetActiveRecursively(false);
				HappyEndCamera.SetActiveRecursively(false);
				EndTimer2Script.EndGame();
			}
			else
			{
				normalCamera.SetActiveRecursively(true);
				BoatWithMaze.SetActiveRecursively(false);
				HappyEndCamera.SetActiveRecursively(false);
				Vector3 resetPosition = WaterFar.transform.position;
				// 24.5 is above the 24 limit, so later passes leave this water level where it is.
				resetPosition.y = 24.5F;
				WaterFar.transform.position = resetPosition;
				TheEndCamera.SetActiveRecursively(false);
				MazeCharacterOff.SetActiveRecursively(true);
				DirLight.intensity = 0.3F;
				TheEndText.SetActiveRecursively(false);
				BoatEmpty.SetActiveRecursively(true);
			}
		}
	}
	
	public virtual void Main()
	{
	}
	
}
