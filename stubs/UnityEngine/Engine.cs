// A stand-in for the Unity engine: the host's part, which runs a scene built in code frame by frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();

		static readonly List<(MonoBehaviour script, IEnumerator routine, float wake)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static float time;

		// An empty scene at game time 0, with Random seeded.
		public static void Reset(int seed)
		{
			foreach (GameObject gameObject in objects)
			{
				gameObject.live = false;
			}
			objects.Clear();
			routines.Clear();
			contacts.Clear();
			time = 0;
			Random.generator = new System.Random(seed);
		}

		// Takes the object and its children out of the scene, to be copied by Instantiate.
		public static GameObject Prefab(GameObject go)
		{
			Remove(go);
			return go;
		}

		internal static void Add(GameObject go)
		{
			go.live = true;
			objects.Add(go);
		}

		internal static void Remove(GameObject go)
		{
			go.live = false;
			objects.Remove(go);
			foreach (Transform child in go.transform.children)
			{
				Remove(child.gameObject);
			}
		}

		// One frame: Start on new scripts, Update, coroutines whose wait has run out, trigger contacts.
		public static void Step(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			time += deltaTime;
			List<MonoBehaviour> waiting;
			while ((waiting = Scripts().Where(s => !s.started).ToList()).Count > 0)
			{
				foreach (MonoBehaviour script in waiting.Where(s => s.gameObject.live))
				{
					script.started = true;
					if (Call(script, "Start") is IEnumerator routine)
					{
						script.StartCoroutine_Auto(routine);
					}
				}
			}
			foreach (MonoBehaviour script in Scripts().ToList())
			{
				if (script.gameObject.live)
				{
					Call(script, "Update");
				}
			}
			foreach (var waited in routines.ToList())
			{
				if (waited.wake <= time && routines.Remove(waited))
				{
					Run(waited.script, waited.routine);
				}
			}
			Touch();
		}

		internal static void Run(MonoBehaviour script, IEnumerator routine)
		{
			if (script.gameObject.live && routine.MoveNext())
			{
				routines.Add((script, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
			}
		}

		internal static object Call(MonoBehaviour script, string method, params object[] args)
		{
			MethodInfo found = script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Array.ConvertAll(args, a => a.GetType()), null);
			return found?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static IEnumerable<MonoBehaviour> Scripts()
		{
			return objects.SelectMany(o => o.components.OfType<MonoBehaviour>());
		}

		// Each overlap of two live colliders of different hierarchies: Enter on its first frame, Stay on every one.
		static void Touch()
		{
			List<Collider> colliders = objects.SelectMany(o => o.components.OfType<Collider>()).ToList();
			var touching = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (Root(a.transform) == Root(b.transform) || !Overlap(a, b))
					{
						continue;
					}
					touching.Add((a, b));
					foreach (string method in contacts.Contains((a, b)) ? new[] { "OnTriggerStay" } : new[] { "OnTriggerEnter", "OnTriggerStay" })
					{
						Tell(a, method, b);
						Tell(b, method, a);
					}
				}
			}
			contacts = touching;
		}

		// A destroyed object's contacts stop at once; Send checks the receiver.
		static void Tell(Collider to, string method, Collider other)
		{
			if (other.gameObject.live)
			{
				to.gameObject.Send(method, other);
			}
		}

		static Transform Root(Transform transform)
		{
			return transform.parent == null ? transform : Root(transform.parent);
		}

		static bool Overlap(Collider a, Collider b)
		{
			Vector3 p = a.transform.position, q = b.transform.position;
			return Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x
				&& Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
				&& Math.Abs(p.z - q.z) * 2 < a.size.z + b.size.z;
		}
	}
}
