using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
	protected GameTest()
	{
		Host.Reset();
		GUIController.Hei = "0";
		GUIController.YunYingShang = "2";
		GUIController.i = 0;
	}

	protected static bool Printed(string line)
	{
		return Host.Output.Contains(line);
	}

	protected static GameObject New(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	/// <summary>Registers a one-off scene that the builder fills, and loads it.</summary>
	protected static void Load(int buildIndex, Action build)
	{
		Host.RegisterScene(buildIndex, "test", build);
		SceneManager.LoadSceneAsync(buildIndex);
		Host.RunFrame();
	}

	protected static GUIController StartMenu()
	{
		Scenes.Register();
		SceneManager.LoadSceneAsync(0);
		Host.RunFrame();
		return GUIController.Instance;
	}
}
