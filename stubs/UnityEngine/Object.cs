/*
 * Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
 * Transform, Behaviour, MonoBehaviour). Plain: transforms keep a position and Euler angles, and
 * children follow their parent's position only.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object obj)
		{
			return !(obj is null) && !obj.destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			return a ? ReferenceEquals(a, b) : !b;
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public override bool Equals(object other)
		{
			return ReferenceEquals(this, other);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Gives only the name, unlike Unity, which adds the type in brackets after it.
		/// </summary>
		public override string ToString()
		{
			return name;
		}

		/// <summary>
		/// Takes effect at once: later code in the same frame already sees the object as gone. In
		/// Unity the destruction waits until the end of the current frame.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is GameObject go)
			{
				foreach (Transform child in go.transform.children.ToArray())
					Destroy(child.gameObject);
				foreach (Component component in go.components)
					component.destroyed = true;
				go.transform.SetParent(null);
				Host.objects.Remove(go);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
			}
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Component>();
			foreach (GameObject go in Host.objects)
				if (go.activeInHierarchy)
					found.AddRange(go.components.FindAll(type.IsInstanceOfType));
			Array array = Array.CreateInstance(type, found.Count);
			for (int i = 0; i < found.Count; i++)
				array.SetValue(found[i], i);
			return (Object[])array;
		}

		public static T Instantiate<T>(T original, Transform parent) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			Clone(original as GameObject ?? ((Component)(Object)original).gameObject, parent, map);
			foreach (Object copy in map.Values)
			{
				if (!(copy is MonoBehaviour))
					continue;
				for (Type type = copy.GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
					foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
						if (field.GetValue(copy) is Object value && map.TryGetValue(value, out Object inClone))
							field.SetValue(copy, inClone);
			}
			return (T)map[original];
		}

		static void Clone(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			// The clone keeps the source's name, unlike Unity, which appends "(Clone)".
			var clone = new GameObject(source.name);
			clone.components.Clear();
			clone.tag = source.tag;
			clone.activeSelf = source.activeSelf;
			map[source] = clone;
			foreach (Component component in source.components)
				clone.components.Add((Component)(map[component] = component.CopyTo(clone)));
			clone.transform = (Transform)clone.components[0];
			clone.transform.SetParent(parent);
			foreach (Transform child in source.transform.children)
				Clone(child.gameObject, clone.transform, map);
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)AddComponent(Array.IndexOf(components, typeof(RectTransform)) < 0 ? typeof(Transform) : typeof(RectTransform));
			foreach (Type type in components)
				if (type != typeof(RectTransform))
					AddComponent(type);
			Host.objects.Add(this);
		}

		public Transform transform { get; internal set; }

		public string tag = "Untagged";

		public bool activeSelf { get; internal set; } = true;

		public bool activeInHierarchy
		{
			get { return activeSelf && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
		}

		public void SetActiveRecursively(bool state)
		{
			activeSelf = state;
			foreach (Transform child in transform.children)
				child.gameObject.SetActiveRecursively(state);
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			var component = (Component)Activator.CreateInstance(componentType, true);
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return (T)(object)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T[] GetComponentsInChildren<T>()
		{
			var found = new List<T>();
			if (activeInHierarchy)
				CollectInChildren(found);
			return found.ToArray();
		}

		void CollectInChildren<T>(List<T> found)
		{
			foreach (Component component in components)
				if (component is T t)
					found.Add(t);
			foreach (Transform child in transform.children)
				if (child.gameObject.activeSelf)
					child.gameObject.CollectInChildren(found);
		}

		/// <summary>
		/// Matches the whole name exactly, and a name containing '/' is not read as a path, unlike
		/// Unity.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Host.objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (Component component in components.ToArray())
				if (component is MonoBehaviour)
					Host.Call(component, methodName, value);
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			if (!activeInHierarchy)
				return;
			SendMessage(methodName, null);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.BroadcastMessage(methodName, options);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return gameObject.GetComponentsInChildren<T>();
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options)
		{
			gameObject.BroadcastMessage(methodName, options);
		}

		internal virtual Component CopyTo(GameObject owner)
		{
			var copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Transform : Component
	{
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		Vector3 angles;
		internal List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }

		public void SetParent(Transform newParent)
		{
			if (!(parent is null))
				parent.children.Remove(this);
			parent = newParent;
			if (!(newParent is null))
				newParent.children.Add(this);
		}

		public Vector3 position
		{
			get { return parent ? parent.position + localPosition : localPosition; }
			set { localPosition = parent ? value - parent.position : value; }
		}

		public Vector3 localEulerAngles
		{
			get { return angles; }
			set { angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z)); }
		}

		/// <summary>
		/// Gives the local angles, unlike Unity, which returns the world rotation including the
		/// parents'.
		/// </summary>
		public Vector3 eulerAngles
		{
			get { return localEulerAngles; }
			set { localEulerAngles = value; }
		}

		public Vector3 forward
		{
			get { return Turn(new Vector3(0, 0, 1)); }
		}

		public Vector3 right
		{
			get { return Turn(new Vector3(1, 0, 0)); }
		}

		/// <summary>
		/// The Space argument is ignored: the angles are added to the local Euler angles rather
		/// than turning about world axes as Unity does.
		/// </summary>
		public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			localEulerAngles += new Vector3(xAngle, yAngle, zAngle);
		}

		public Transform Find(string n)
		{
			Transform found = this;
			foreach (string part in n.Split('/'))
				if ((found = found.children.Find(child => child.name == part)) is null)
					return null;
			return found;
		}

		internal Vector3 Turn(Vector3 v)
		{
			double x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180, z = angles.z * Math.PI / 180;
			v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
			v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
			return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
		}

		static float Wrap(float angle)
		{
			return (angle % 360 + 360) % 360;
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (Transform)base.CopyTo(owner);
			copy.children = new List<Transform>();
			copy.parent = null;
			return copy;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled
		{
			get { return enabled && this && gameObject.activeInHierarchy; }
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, wasEnabled;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var coroutine = new Coroutine { owner = this };
			coroutine.stack.Push(routine);
			Host.coroutines.Add(coroutine);
			Host.Step(coroutine);
			return coroutine;
		}

		public Coroutine StartCoroutine(string methodName)
		{
			return StartCoroutine((IEnumerator)Host.Method(GetType(), methodName).Invoke(this, null));
		}

		public static void print(object message)
		{
			Debug.Log(message);
		}

		internal override Component CopyTo(GameObject owner)
		{
			var copy = (MonoBehaviour)base.CopyTo(owner);
			copy.awoken = copy.started = copy.wasEnabled = false;
			return copy;
		}
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object waitingFor;
		internal int frameYielded;
		internal double resumeAt;
	}

	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public enum Space { World }

	public enum SendMessageOptions { DontRequireReceiver }
}
