/*
 * The start: plays the engine's part. It loads the menu, runs its frames, then presses each button
 * named on the command line (see Scenes.Press), runs a second of frames after each, and prints what
 * happens; then the game runs on for 20 seconds.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Program
{
	public static void Main(string[] args)
	{
		Scenes.Register();
		SceneManager.LoadSceneAsync(0);
		Host.RunSeconds(1);
		foreach (string button in args)
		{
			Console.WriteLine("> " + button);
			Scenes.Press(button);
			Host.RunSeconds(1);
			Console.WriteLine("Scene " + SceneManager.GetActiveScene().name + "; active: " + Scenes.ActiveObjects());
		}
		Host.RunSeconds(20);
	}
}
