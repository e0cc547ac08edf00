/*
 * Stand-in for Unity's runtime services: time, application, screen, input, PlayerPrefs (kept in
 * memory), the log, coroutine waits, sound, animation, particles, IMGUI, textures, sprites,
 * Resources and WWW (which reads the whole answer at once, so disposing it frees nothing). Nothing
 * is drawn or heard: what a player would see or hear prints one line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;

namespace UnityEngine
{
	public static class Time
	{
		internal static double now, levelLoaded;

		public static float timeScale = 1;

		public static float deltaTime { get; private set; }

		public static float timeSinceLevelLoad
		{
			get { return (float)(now - levelLoaded); }
		}

		internal static void Advance()
		{
			// Each frame advances by the host's fixed frame time scaled by timeScale, unlike
			// Unity, where deltaTime is the measured time of the last frame.
			deltaTime = Host.FrameTime * timeScale;
			now += deltaTime;
		}

		internal static void Reset()
		{
			now = levelLoaded = 0;
			timeScale = 1;
		}
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		public static int targetFrameRate;

		public static NetworkReachability internetReachability { get; internal set; }

		public static void OpenURL(string url)
		{
			Host.Print("Open URL: " + url);
		}

		/// <summary>
		/// Only prints a line; the program keeps running.
		/// </summary>
		public static void Quit()
		{
			Host.Print("Application quit");
		}
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1280;

		public static int height { get; internal set; } = 720;
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public int fingerId { get; set; }

		public Vector2 position { get; set; }

		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		public static int touchCount
		{
			get { return Host.touches.Length; }
		}

		public static Touch[] touches
		{
			get { return (Touch[])Host.touches.Clone(); }
		}

		public static Touch GetTouch(int index)
		{
			return Host.touches[index];
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return Host.key == key;
		}
	}

	public static class PlayerPrefs
	{
		internal static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}

		public static void DeleteKey(string key)
		{
			values.Remove(key);
		}

		public static void SetString(string key, string value)
		{
			values[key] = value;
		}

		public static string GetString(string key)
		{
			return values.TryGetValue(key, out object value) && value is string s ? s : "";
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key)
		{
			return values.TryGetValue(key, out object value) && value is float f ? f : 0;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Host.Print(message + "");
		}

		public static void LogWarning(object message)
		{
			Host.Print("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Host.Print("Error: " + message);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public sealed class WaitForEndOfFrame
	{
	}

	public class AsyncOperation
	{
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public sealed class AudioClip : Object
	{
	}

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Host.Print("Sound: " + name + " plays " + clip + (loop ? " (loop)" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
			Host.Print("Sound: " + name + " stops");
		}

		public void Pause()
		{
			if (isPlaying)
				Host.Print("Sound: " + name + " pauses");
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
			Host.Print("Sound: " + name + " plays once " + clip);
		}
	}

	public sealed class Animation : Behaviour
	{
		string playing;

		public void Play(string animation)
		{
			if (playing != animation)
				Host.Print("Animation: " + name + " plays " + animation);
			playing = animation;
		}
	}

	public sealed class ParticleSystem : Component
	{
		public bool enableEmission { get; set; } = true;

		public void Play(bool withChildren)
		{
			Host.Print("Particles: " + name + " play");
		}
	}

	public class GUIStyle
	{
	}

	public enum ScaleMode { ScaleAndCrop }

	public static class GUI
	{
		public static Color color = new Color(1, 1, 1, 1);

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Host.Print("GUI: texture " + image + " drawn at " + position);
		}

		public static bool Button(Rect position, string text)
		{
			return Host.click.HasValue && position.Contains(Host.click.Value);
		}
	}

	public sealed class GUITexture : Behaviour
	{
		public Rect pixelInset;
	}

	public class Texture : Object
	{
		public int width { get; protected set; }

		public int height { get; protected set; }
	}

	public sealed class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		internal static Texture2D FromPng(byte[] png)
		{
			if (png == null || png.Length < 24)
				return null;
			return new Texture2D(png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19], png[20] << 24 | png[21] << 16 | png[22] << 8 | png[23]);
		}
	}

	public sealed class Sprite : Object
	{
		public Rect rect { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>
		/// Only a PNG file under a Resources folder next to the program is found, and the result is
		/// always a Sprite cast to T. Unity loads assets of any type.
		/// </summary>
		public static T Load<T>(string path) where T : Object
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file))
				return null;
			Texture2D texture = Texture2D.FromPng(File.ReadAllBytes(file));
			return (T)(Object)new Sprite { name = path, rect = new Rect(0, 0, texture.width, texture.height) };
		}
	}

	public class WWW : IDisposable
	{
		/// <summary>
		/// Blocks until the whole body is read and reports failures only as a printed line. Unity's
		/// WWW starts the download, returns at once and keeps errors in its own property.
		/// </summary>
		public WWW(string url)
		{
			try
			{
				var uri = new Uri(url);
				byte[] bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : new HttpClient().GetByteArrayAsync(uri).GetAwaiter().GetResult();
				texture = Texture2D.FromPng(bytes);
				if (texture)
					texture.name = url;
			}
			catch (Exception e)
			{
				Host.Print("WWW error: " + e.Message);
			}
		}

		public Texture2D texture { get; private set; }

		public void Dispose()
		{
		}
	}
}
