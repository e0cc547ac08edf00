/*
 * Stand-in for the Unity player's loop, the host that runs the scripts. Not a Unity type: it is
 * the handle through which the example and the tests play the engine's part (run frames or
 * seconds, set the input, the screen and the network, register scenes, reset everything).
 * Each frame: a pending scene load (a build index that is not registered logs an error and loads
 * nothing), Awake/OnEnable/Start, FixedUpdate, trigger enter and exit, Update, coroutines, each
 * camera's OnPreCull and OnPostRender, OnGUI, end-of-frame coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		public const float FrameTime = 0.02f;

		public static readonly List<string> Output = new List<string>();

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<Action> nextFrame = new List<Action>();
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? key;
		internal static Vector2? click;
		internal static int frame;
		static readonly Dictionary<int, KeyValuePair<string, Action>> scenes = new Dictionary<int, KeyValuePair<string, Action>>();
		static readonly HashSet<KeyValuePair<Collider, CharacterController>> inside = new HashSet<KeyValuePair<Collider, CharacterController>>();
		static readonly Dictionary<KeyValuePair<Type, string>, MethodInfo> methods = new Dictionary<KeyValuePair<Type, string>, MethodInfo>();
		internal static int pendingScene = -1;

		public static void RegisterScene(int buildIndex, string name, Action build)
		{
			scenes[buildIndex] = new KeyValuePair<string, Action>(name, build);
		}

		public static void SetTouches(params Touch[] next)
		{
			touches = next;
		}

		public static void PressKey(KeyCode next)
		{
			key = next;
		}

		public static void Click(float x, float y)
		{
			click = new Vector2(x, y);
		}

		public static void SetScreenSize(int width, int height)
		{
			Screen.width = width;
			Screen.height = height;
			foreach (EventSystems.UIBehaviour ui in Object.FindObjectsOfType(typeof(EventSystems.UIBehaviour)))
				Call(ui, "OnRectTransformDimensionsChange");
		}

		public static void SetReachability(NetworkReachability reachability)
		{
			Application.internetReachability = reachability;
		}

		/// <summary>Marks an object built in code as an asset: out of the scene, kept for Instantiate.</summary>
		public static void Prefab(GameObject asset)
		{
			objects.Remove(asset);
			foreach (Transform child in asset.transform.children)
				Prefab(child.gameObject);
		}

		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray())
				Object.Destroy(go);
			coroutines.Clear();
			inside.Clear();
			scenes.Clear();
			Output.Clear();
			nextFrame.Clear();
			touches = new Touch[0];
			key = null;
			click = null;
			frame = 0;
			pendingScene = -1;
			SceneManager.active = new Scene();
			Time.Reset();
			Screen.width = 1280;
			Screen.height = 720;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			PlayerPrefs.values.Clear();
			AudioListener.volume = 1;
			Advertisement.isInitialized = false;
			Social.Reset();
		}

		public static void RunSeconds(float seconds)
		{
			for (int frames = (int)Math.Ceiling(seconds / FrameTime - 0.001); frames > 0; frames--)
				RunFrame();
		}

		public static void RunFrame()
		{
			if (pendingScene >= 0)
				LoadScene();
			frame++;
			Time.Advance();
			List<Action> queued = nextFrame;
			nextFrame = new List<Action>();
			queued.ForEach(action => action());
			List<MonoBehaviour> behaviours = Behaviours();
			Lifecycle(behaviours);
			// In this stub, FixedUpdate is sent exactly once per frame. Unity runs it as many
			// times as fixed steps fit in the elapsed time, possibly none.
			Send(behaviours, "FixedUpdate");
			Triggers();
			Send(behaviours, "Update");
			RunCoroutines(false);
			foreach (Camera camera in Object.FindObjectsOfType(typeof(Camera)))
			{
				if (!camera.enabled)
					continue;
				camera.gameObject.SendMessage("OnPreCull", null);
				camera.gameObject.SendMessage("OnPostRender", null);
			}
			Send(behaviours, "OnGUI");
			RunCoroutines(true);
			touches = new Touch[0];
			key = null;
			click = null;
		}

		internal static void Print(string line)
		{
			Output.Add(line);
			Console.WriteLine(line);
		}

		static void LoadScene()
		{
			if (!scenes.TryGetValue(pendingScene, out KeyValuePair<string, Action> scene))
			{
				Debug.LogError("Scene with build index " + pendingScene + " couldn't be loaded: it is not in the build");
				pendingScene = -1;
				return;
			}
			foreach (GameObject go in objects.ToArray())
				if (!go.transform.parent)
					Object.Destroy(go);
			coroutines.Clear();
			inside.Clear();
			SceneManager.active = new Scene { name = scene.Key, buildIndex = pendingScene };
			pendingScene = -1;
			Time.levelLoaded = Time.now;
			scene.Value();
		}

		static List<MonoBehaviour> Behaviours()
		{
			var all = new List<MonoBehaviour>();
			foreach (GameObject go in objects.ToArray())
				foreach (Component component in go.components)
					if (component is MonoBehaviour behaviour)
						all.Add(behaviour);
			return all;
		}

		static void Lifecycle(List<MonoBehaviour> all)
		{
			foreach (MonoBehaviour b in all)
				if (!b.awoken && b && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
				}
			// Unity calls OnEnable right after each script's Awake. In this stub, every Awake of
			// the frame runs first, and only then the OnEnable calls.
			foreach (MonoBehaviour b in all)
			{
				bool on = b.awoken && b.isActiveAndEnabled;
				if (on && !b.wasEnabled)
					Call(b, "OnEnable");
				b.wasEnabled = on;
			}
			foreach (MonoBehaviour b in all)
				if (!b.started && b.awoken && b.isActiveAndEnabled)
				{
					b.started = true;
					Call(b, "Start");
				}
		}

		/// <summary>Only behaviours started by this frame's Lifecycle or before get the message, so the frame's list serves.</summary>
		static void Send(List<MonoBehaviour> behaviours, string message)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b.started && b.isActiveAndEnabled)
					Call(b, message);
		}

		static void Triggers()
		{
			foreach (CharacterController character in Object.FindObjectsOfType(typeof(CharacterController)))
				foreach (Collider trigger in Object.FindObjectsOfType(typeof(Collider)))
				{
					if (!trigger.isTrigger || !trigger.enabled)
						continue;
					var pair = new KeyValuePair<Collider, CharacterController>(trigger, character);
					// Only the character's position, a single point, is tested against the
					// trigger. Unity tests the character's collider volume against it.
					if (trigger.Contains(character.transform.position))
					{
						if (inside.Add(pair))
							trigger.gameObject.SendMessage("OnTriggerEnter", character);
					}
					else if (inside.Remove(pair))
						trigger.gameObject.SendMessage("OnTriggerExit", character);
				}
		}

		internal static MethodInfo Method(Type type, string name)
		{
			var key = new KeyValuePair<Type, string>(type, name);
			if (!methods.TryGetValue(key, out MethodInfo method))
			{
				for (Type t = type; method == null && t != typeof(MonoBehaviour); t = t.BaseType)
					method = t.GetMethod(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				methods[key] = method;
			}
			return method;
		}

		internal static void Call(Component target, string message, object value = null)
		{
			MethodInfo method = Method(target.GetType(), message);
			if (method == null)
				return;
			try
			{
				object result = method.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { value });
				if (result is IEnumerator routine)
					((MonoBehaviour)target).StartCoroutine(routine);
			}
			catch (TargetInvocationException e)
			{
				Print("Exception: " + e.InnerException);
			}
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine coroutine in coroutines.ToArray())
			{
				if (!coroutine.owner || !coroutine.owner.gameObject.activeInHierarchy)
					coroutines.Remove(coroutine);
				else if ((coroutine.waitingFor is WaitForEndOfFrame) == endOfFrame && (endOfFrame || coroutine.frameYielded < frame) && Time.now >= coroutine.resumeAt)
					Step(coroutine);
			}
		}

		internal static void Step(Coroutine coroutine)
		{
			try
			{
				while (coroutine.stack.Count > 0)
				{
					IEnumerator top = coroutine.stack.Peek();
					if (!top.MoveNext())
					{
						coroutine.stack.Pop();
						continue;
					}
					if (top.Current is IEnumerator nested)
					{
						coroutine.stack.Push(nested);
						continue;
					}
					coroutine.waitingFor = top.Current;
					coroutine.frameYielded = frame;
					coroutine.resumeAt = top.Current is WaitForSeconds wait ? Time.now + wait.seconds : 0;
					return;
				}
			}
			catch (Exception e)
			{
				Print("Exception: " + e);
			}
			coroutines.Remove(coroutine);
		}
	}
}
