// A stand-in for the Unity engine: scene objects, their components and the scripts' base class.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }

		public static Object Instantiate(Object original)
		{
			return Copy((GameObject)original, original.name + "(Clone)");
		}

		// A live copy with the original's tag, place, children and components, field by field.
		static GameObject Copy(GameObject original, string name)
		{
			GameObject copy = new GameObject(name);
			copy.tag = original.tag;
			copy.transform.position = original.transform.position;
			copy.transform.rotation = original.transform.rotation;
			foreach (Component component in original.components.Where(c => !(c is Transform)))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				if (clone is MonoBehaviour script)
				{
					script.started = false;
				}
				copy.components.Add(clone);
			}
			foreach (Transform child in original.transform.children)
			{
				Copy(child.gameObject, child.gameObject.name).transform.parent = copy.transform;
			}
			return copy;
		}

		public static void Destroy(Object obj)
		{
			if (obj is GameObject gameObject)
			{
				Engine.Remove(gameObject);
			}
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		internal bool live;

		// The new object is live in the scene.
		public GameObject(string name)
		{
			this.name = name;
			tag = "Untagged";
			transform = AddComponent<Transform>();
			Engine.Add(this);
		}

		public Transform transform { get; }

		public string tag { get; set; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name);
		}

		// No receiver is needed: the only option the scripts pass is DontRequireReceiver.
		public void SendMessage(string methodName, SendMessageOptions options)
		{
			Send(methodName);
		}

		// Calls the method on each of the object's scripts that has it, while the object lives.
		internal void Send(string methodName, params object[] args)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToList())
			{
				if (live)
				{
					Engine.Call(script, methodName, args);
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public string tag
		{
			get { return gameObject.tag; }
		}

		public Animation animation
		{
			get { return gameObject.GetComponent<Animation>(); }
		}

		public void SendMessage(string methodName, SendMessageOptions options)
		{
			gameObject.SendMessage(methodName, options);
		}
	}

	public class Transform : Component
	{
		// The world position without a parent; with one, the offset from the parent's position.
		Vector3 offset;

		Transform up;

		internal readonly List<Transform> children = new List<Transform>();

		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Vector3 position
		{
			get { return up == null ? offset : Add(up.position, offset, 1); }
			set { offset = up == null ? value : Add(value, up.position, -1); }
		}

		// Keeps the world position.
		public Transform parent
		{
			get { return up; }
			set
			{
				Vector3 world = position;
				up?.children.Remove(this);
				up = value;
				up?.children.Add(this);
				position = world;
			}
		}

		// Moves in local space, turned by the rotation.
		public void Translate(float x, float y, float z)
		{
			position = Add(position, rotation * new Vector3(x, y, z), 1);
		}

		static Vector3 Add(Vector3 a, Vector3 b, float sign)
		{
			return new Vector3(a.x + sign * b.x, a.y + sign * b.y, a.z + sign * b.z);
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		// Runs the routine to its first yield now, and on from there as game time passes.
		public void StartCoroutine_Auto(IEnumerator routine)
		{
			Engine.Run(this, routine);
		}
	}

	// A box centred on the transform's position; every overlap is a trigger contact.
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	// Clips are blank placeholders: playing one moves nothing.
	public class Animation : Component
	{
		string playing;

		public void Play(string name)
		{
			playing = name;
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}
	}

	public class AnimationClip : Object
	{
	}
}
