// Stand-in for the Unity engine, which cannot be had here: the player loop, which the host (example/, tests/)
// drives one frame at a time, and the one scene that it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Object> destroying = new List<Object>();
		internal static List<KeyValuePair<MonoBehaviour, IEnumerator>> coroutines = new List<KeyValuePair<MonoBehaviour, IEnumerator>>();
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

		// One frame, in Unity's order.
		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.awoken)
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (!behaviour.started && behaviour.enabled)
				{
					behaviour.started = true;
					Send(behaviour, "Start");
				}
			}
			// Physics steps once per frame with the frame's time, where Unity uses fixed steps and
			// FixedUpdate; only Stay messages are sent, never Enter or Exit.
			StepPhysics();
			if (Input.leftButtonDown)
			{
				Camera camera = FirstActive<Camera>();
				RaycastHit hit;
				if (camera != null && Physics.Raycast(camera.ScreenPointToRay(Input.mousePosition), out hit))
				{
					SendAll(hit.collider.gameObject, "OnMouseDown");
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours())
			{
				if (behaviour.enabled && behaviour.gameObject.activeInHierarchy)
				{
					Send(behaviour, "Update");
				}
			}
			// Each coroutine steps once per frame whatever it yields, so a WaitForSeconds lasts
			// one frame here, unlike Unity.
			foreach (KeyValuePair<MonoBehaviour, IEnumerator> coroutine in coroutines.ToArray())
			{
				if (!coroutine.Key || !coroutine.Value.MoveNext())
				{
					coroutines.Remove(coroutine);
				}
			}
			foreach (Object dead in destroying)
			{
				Remove(dead);
			}
			destroying.Clear();
			Input.leftButtonDown = false;
		}

		// Empties the scene and starts time and the random numbers again.
		public static void Clear()
		{
			objects.Clear();
			destroying.Clear();
			coroutines.Clear();
			Input.axes.Clear();
			Input.mousePosition = Vector3.zero;
			Input.leftButtonDown = false;
			Time.time = 0;
			// Seeds the random numbers with 1 each time, so runs repeat, unlike Unity.
			Random.generator = new System.Random(1);
		}

		static void StepPhysics()
		{
			foreach (GameObject gameObject in objects.ToArray())
			{
				Rigidbody body = gameObject.GetComponent<Rigidbody>();
				if (body != null && gameObject.activeInHierarchy)
				{
					body.velocity = body.velocity + (gravity + body.force) * Time.deltaTime;
					body.force = Vector3.zero;
					body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
				}
			}
			List<Collider> colliders = Colliders();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i];
					Collider b = colliders[j];
					if (a.gameObject == b.gameObject || !a.Overlaps(b))
					{
						continue;
					}
					if (a.isTrigger || b.isTrigger)
					{
						SendAll(a.gameObject, "OnTriggerStay", b);
						SendAll(b.gameObject, "OnTriggerStay", a);
					}
					else
					{
						SendAll(a.gameObject, "OnCollisionStay", new Collision { collider = b });
						SendAll(b.gameObject, "OnCollisionStay", new Collision { collider = a });
					}
				}
			}
		}

		// Enabled colliders on active objects.
		internal static List<Collider> Colliders()
		{
			List<Collider> found = new List<Collider>();
			foreach (GameObject gameObject in objects)
			{
				Collider collider = gameObject.GetComponent<Collider>();
				if (collider != null && collider.enabled && gameObject.activeInHierarchy)
				{
					found.Add(collider);
				}
			}
			return found;
		}

		static T FirstActive<T>() where T : Behaviour
		{
			foreach (GameObject gameObject in objects)
			{
				T found = gameObject.GetComponent<T>();
				if (found != null && found.enabled && gameObject.activeInHierarchy)
				{
					return found;
				}
			}
			return null;
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> found = new List<MonoBehaviour>();
			foreach (GameObject gameObject in objects.ToArray())
			{
				if (gameObject.activeInHierarchy)
				{
					foreach (Component component in gameObject.components)
					{
						if (component is MonoBehaviour)
						{
							found.Add((MonoBehaviour)component);
						}
					}
				}
			}
			return found;
		}

		static void SendAll(GameObject target, string message, params object[] arguments)
		{
			foreach (Component component in target.components.ToArray())
			{
				if (component is MonoBehaviour)
				{
					Send(component, message, arguments);
				}
			}
		}

		// Calls the method of that name, private ones too, as Unity does; an exception is logged and the frame goes on.
		static void Send(Component target, string message, params object[] arguments)
		{
			MethodInfo method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			// A handler whose parameter count differs is skipped, while Unity also calls collision
			// and trigger handlers declared without the parameter.
			if (method == null || method.GetParameters().Length != arguments.Length)
			{
				return;
			}
			try
			{
				method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static void Remove(Object dead)
		{
			dead.destroyed = true;
			GameObject gameObject = dead as GameObject;
			if (gameObject == null)
			{
				((Component)dead).gameObject.components.Remove((Component)dead);
				return;
			}
			objects.Remove(gameObject);
			gameObject.transform.parent = null;
			foreach (Component component in gameObject.components)
			{
				component.destroyed = true;
			}
			foreach (Transform child in gameObject.transform.children.ToArray())
			{
				Remove(child.gameObject);
			}
		}
	}
}
