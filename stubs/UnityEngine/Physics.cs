// Stand-in for the Unity engine, which cannot be had here: input, a top-down camera, box colliders, raycasts and
// plain rigidbodies. No collision response.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool leftButtonDown;
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string axisName)
		{
			float value;
			axes.TryGetValue(axisName, out value);
			return value;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && leftButtonDown;
		}

		// For the host: holds an axis at a value, 0 to let go.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		// For the host: the left button goes down in the next frame.
		public static void PressLeftButton()
		{
			leftButtonDown = true;
		}
	}

	// Looks straight down: screen point (x, y) is the world point (x, z) beside the camera.
	public class Camera : Behaviour
	{
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, 0, position.y), new Vector3(0, -1, 0));
		}
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = Vector3.Normalize(direction);
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float nearest = float.MaxValue;
			foreach (Collider candidate in Engine.Colliders())
			{
				float distance;
				if (!candidate.isTrigger && candidate.Intersect(ray, out distance) && distance < nearest)
				{
					nearest = distance;
					hit.collider = candidate;
					hit.point = ray.origin + ray.direction * distance;
				}
			}
			return hit.collider != null;
		}
	}

	// A box of size, centred on its object.
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 size = Vector3.one;

		internal bool Intersect(Ray ray, out float distance)
		{
			distance = 0;
			float far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float low = transform.position[i] - size[i] / 2;
				float high = transform.position[i] + size[i] / 2;
				if (ray.direction[i] == 0)
				{
					if (ray.origin[i] < low || ray.origin[i] > high)
					{
						return false;
					}
					continue;
				}
				float enter = (low - ray.origin[i]) / ray.direction[i];
				float exit = (high - ray.origin[i]) / ray.direction[i];
				distance = Math.Max(distance, Math.Min(enter, exit));
				far = Math.Min(far, Math.Max(enter, exit));
			}
			return distance <= far;
		}

		internal bool Overlaps(Collider other)
		{
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(transform.position[i] - other.transform.position[i]) * 2 >= size[i] + other.size[i])
				{
					return false;
				}
			}
			return true;
		}
	}

	public class CharacterController : Collider
	{
		public void Move(Vector3 motion)
		{
			transform.position = transform.position + motion;
		}
	}

	// Mass 1; gravity pulls it down, and the forces added since the last physics step push it in the next.
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		internal Vector3 force;

		public void AddForce(Vector3 force)
		{
			this.force = this.force + force;
		}
	}
}
