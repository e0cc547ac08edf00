/*
 * Stand-in for Unity's physics and scene components (Collider, CharacterController, Physics,
 * Camera, Terrain, Light). No real physics: colliders are boxes sized by their transform's scale,
 * a CharacterController moves by what it is given and stops at the floor y = 0, and rays hit the
 * nearest box.
 */
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			Vector3 min = transform.position - transform.localScale / 2, max = transform.position + transform.localScale / 2;
			float near = 0, far = maxDistance;
			for (int axis = 0; axis < 3; axis++)
			{
				float origin = Axis(ray.origin, axis), direction = Axis(ray.direction, axis);
				if (direction == 0)
				{
					if (origin < Axis(min, axis) || origin > Axis(max, axis))
						return false;
					continue;
				}
				float t1 = (Axis(min, axis) - origin) / direction, t2 = (Axis(max, axis) - origin) / direction;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			if (near > far || Contains(ray.origin))
				return false;
			hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near, collider = this };
			return true;
		}

		internal bool Contains(Vector3 point)
		{
			Vector3 offset = point - transform.position, half = transform.localScale / 2;
			return Math.Abs(offset.x) <= half.x && Math.Abs(offset.y) <= half.y && Math.Abs(offset.z) <= half.z;
		}

		static float Axis(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}
	}

	public class CharacterController : Collider
	{
		public bool isGrounded { get; private set; }

		public void Move(Vector3 motion)
		{
			Vector3 next = transform.position + motion;
			isGrounded = next.y <= 0;
			if (isGrounded)
				next.y = 0;
			transform.position = next;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit { distance = float.PositiveInfinity };
			foreach (Collider collider in Object.FindObjectsOfType(typeof(Collider)))
				if (collider.enabled && collider.Raycast(ray, out RaycastHit hit, maxDistance) && hit.distance < hitInfo.distance)
					hitInfo = hit;
			return hitInfo.collider;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get { return Array.Find((Camera[])Object.FindObjectsOfType(typeof(Camera)), c => c.enabled && c.gameObject.tag == "MainCamera"); }
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			// Always uses a fixed 60-degree vertical field of view, unlike Unity, which uses the
			// camera's own field of view.
			float tan = (float)Math.Tan(30 * Math.PI / 180);
			float x = (position.x / Screen.width * 2 - 1) * tan * Screen.width / Screen.height;
			float y = (position.y / Screen.height * 2 - 1) * tan;
			return new Ray(transform.position, transform.Turn(new Vector3(x, y, 1)));
		}
	}

	public class Terrain : Behaviour
	{
		public float heightmapPixelError;

		public static Terrain activeTerrain
		{
			get { return Array.Find((Terrain[])Object.FindObjectsOfType(typeof(Terrain)), t => t.enabled); }
		}
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}
}
