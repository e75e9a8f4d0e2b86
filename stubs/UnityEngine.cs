// A plain stand-in for the Unity engine: the members that src/ calls and the frame loop; no physics, renderer or sound.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public record struct Vector3(float x, float y, float z)
	{
		public static Vector3 zero => default;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new(a.x * f, a.y * f, a.z * f);
	}

	public struct Quaternion { public static Quaternion identity; }

	public struct Color { public static Color green; }

	public class Object
	{
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject o = (GameObject)original, copy = new(o.name);
			// Components are copied field by field, so references inside them still point at the
			// original's objects, unlike Unity, which points references within the copied
			// hierarchy at the copies.
			foreach (Component c in o.components) copy.Add((Component)c.MemberwiseClone());
			foreach (Transform child in o.transform.children)
				((GameObject)Instantiate(child.gameObject, child.localPosition, rotation)).transform.parent = copy.transform;
			copy.transform.position = position;
			return copy;
		}

		public static void Destroy(Object o)
		{
			// Removal is immediate, unlike Unity, which destroys at the end of the frame.
			GameObject.scene.Remove((GameObject)o);
			foreach (Transform child in ((GameObject)o).transform.children) Destroy(child.gameObject);
		}

		// The engine sends its messages to the scripts' private methods by name.
		internal static void Call(object target, string method, params object[] args)
		{
			// Only non-public methods are found, so a public Start, Update or message handler is
			// never called, unlike Unity, which calls them whatever their access.
			target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(target, args);
		}
	}

	public class GameObject : Object
	{
		public static List<GameObject> scene = new();
		public string name;
		public Transform transform;
		internal List<Component> components = new();

		// A prefab (live false) stays out of the scene; its copies join it.
		public GameObject(string name, bool live = true)
		{
			this.name = name;
			transform = new() { gameObject = this };
			if (live) scene.Add(this);
		}

		public T AddComponent<T>() where T : Component, new() => Add(new T());

		internal T Add<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public static GameObject Find(string name) => scene.Find(g => g.name == name);
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();

		public void SendMessage(string method, object value)
		{
			foreach (Component c in gameObject.components) Call(c, method, value);
		}
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new();
		public Vector3 localPosition;
		public Quaternion localRotation;
		/// <summary>
		/// These stay fixed whatever the rotation, unlike Unity's forward and up, which follow the
		/// rotation.
		/// </summary>
		public Vector3 forward = new(0, 0, 1);
		public Vector3 up = new(0, 1, 0);

		Vector3 parentPosition => parentTransform?.position ?? Vector3.zero;

		public Vector3 position
		{
			get => localPosition + parentPosition;
			set => localPosition = value + parentPosition * -1;
		}

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform FindChild(string name) => children.Find(c => c.gameObject.name == name);
	}

	public class MonoBehaviour : Component
	{
		bool started;
		static List<(MonoBehaviour target, string method, float time)> invokes = new();

		public void Invoke(string method, float delay) => invokes.Add((this, method, Time.time + delay));

		public static void Frame()
		{
			Time.time += Time.deltaTime;
			foreach (MonoBehaviour b in GameObject.scene.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()))
			{
				if (!b.started) Call(b, "Start");
				b.started = true;
				Call(b, "Update");
			}
			foreach (var i in invokes.FindAll(i => i.time <= Time.time))
			{
				invokes.Remove(i);
				Call(i.target, i.method);
			}
		}
	}

	public static class Time
	{
		public static float time, deltaTime = 0.02f;
	}

	public static class Random
	{
		static System.Random random = new();

		public static int Range(int min, int max) => random.Next(min, max);

		public static Vector3 insideUnitSphere => Inside(new(Next(), Next(), Next()));
		static Vector3 Inside(Vector3 v) => v.x * v.x + v.y * v.y + v.z * v.z > 1 ? insideUnitSphere : v;
		static float Next() => random.NextSingle() * 2 - 1;
	}

	public static class Mathf
	{
		public static float Sin(float f) => MathF.Sin(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new();
		public static int GetInt(string key, int value) => ints.GetValueOrDefault(key, value);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class Application
	{
		public static int loadedLevel;
		// Builds a level's scene; the example hands it over.
		public static Action build;

		public static void LoadLevel(int level)
		{
			GameObject.scene.Clear();
			loadedLevel = level;
			build();
		}
	}

	public class AudioSource : Component
	{
		public bool loop, isPlaying;
		public float volume, pitch;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}

	public class AudioClip : Object { }

	public class Collider : Component { }
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
