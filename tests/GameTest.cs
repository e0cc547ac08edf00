/*
 * Base class for xUnit tests that drive the game through the host, which all tests share, so the
 * assembly attribute runs them one at a time. The constructor resets the host and fixes some
 * GUIController statics before each test. Helpers feed touches or load a scene, then run frames.
 * Dispose fails the test if any output line starts with "Exception".
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected GameTest()
	{
		Host.Reset();
		GUIController.Hei = "0";
		GUIController.YunYingShang = "2";
		GUIController.neituiIndex = 0;
	}

	public void Dispose()
	{
		Assert.DoesNotContain(Host.Output, line => line.StartsWith("Exception"));
	}

	protected static bool Printed(string line)
	{
		return Host.Output.Contains(line);
	}

	protected static GameObject New(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	protected static void Touch(float x, float y, TouchPhase phase, int frames = 1)
	{
		// Each frame gets its own copy of the touch, so a held press lasts `frames` frames.
		for (; frames > 0; frames--)
		{
			Host.SetTouches(new Touch { position = new Vector2(x, y), phase = phase });
			Host.RunFrame();
		}
	}

	protected static void SwipeBy(float x, float y)
	{
		Touch(600, 300, TouchPhase.Began);
		// A swipe is two frames: it begins at (600, 300) and ends offset by (x, y).
		Touch(600 + x, 300 + y, TouchPhase.Ended);
	}

	/// <summary>Registers a one-off scene that the builder fills, and loads it.</summary>
	protected static void Load(int buildIndex, Action build)
	{
		Host.RegisterScene(buildIndex, "test", build);
		SceneManager.LoadSceneAsync(buildIndex);
		Host.RunFrame();
	}

	/// <summary>Loads one of the example's scenes: 0 is the menu, 1 to 13 the levels.</summary>
	protected static GUIController StartScene(int buildIndex = 0)
	{
		Scenes.Register();
		SceneManager.LoadSceneAsync(buildIndex);
		Host.RunFrame();
		return GUIController.Instance;
	}
}
