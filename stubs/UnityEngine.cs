// Stand-in for the Unity engine, which does not run here: only the members that the menu scripts,
// the example and the tests call. Activating a GameObject runs its components' Awake (first time
// only), OnEnable, then Start (first time only); deactivating or destroying it runs OnDisable.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;

		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}
		public static void DontDestroyOnLoad(Object target)
		{
		}
		/// <summary>
		/// Runs at once here, deactivating the object and marking it destroyed; Unity defers
		/// destruction until the end of the frame.
		/// </summary>
		public static void Destroy(GameObject target)
		{
			target.SetActive(false);
			target.destroyed = true;
		}
	}

	public class GameObject : Object
	{
		readonly List<Component> components = new List<Component>();
		public readonly Transform transform;
		public bool activeSelf { get; private set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform { gameObject = this };
			components.Add(transform);
		}
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (activeSelf)
			{
				Wake(new Component[] { component });
			}
			return component;
		}
		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}
		/// <summary>
		/// Only this object's own components get OnEnable or OnDisable here; Unity also passes
		/// activation down to the child objects.
		/// </summary>
		public void SetActive(bool value)
		{
			if (value == activeSelf)
			{
				return;
			}
			activeSelf = value;
			if (value)
			{
				Wake(components.ToArray());
			}
			else
			{
				foreach (Component c in components.ToArray())
				{
					c.Call("OnDisable");
				}
			}
		}
		static void Wake(Component[] list)
		{
			foreach (Component c in list)
			{
				if (!c.awoken)
				{
					c.awoken = true;
					c.Call("Awake");
				}
				c.Call("OnEnable");
			}
			foreach (Component c in list)
			{
				// Start runs here as soon as the component wakes; Unity calls it later, before the
				// component's first Update.
				if (!c.started)
				{
					c.started = true;
					c.Call("Start");
				}
			}
		}
	}

	public class Component : Object
	{
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (m != null)
			{
				m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
			}
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		readonly List<Transform> children = new List<Transform>();
		public Vector3 localScale = new Vector3(1f, 1f, 1f);
		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		/// <summary>
		/// The local scale is left unchanged here; Unity's one-argument SetParent adjusts local
		/// values to keep the world transform.
		/// </summary>
		public void SetParent(Transform newParent)
		{
			if (parent != null)
			{
				parent.children.Remove(this);
			}
			parent = newParent;
			if (parent != null)
			{
				parent.children.Add(this);
			}
		}
		public Transform GetChild(int index)
		{
			return children[index];
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		/// <summary>
		/// Clamps every channel to 0 to 1 here; Unity's Color constructor keeps the values as
		/// given.
		/// </summary>
		public Color(float r, float g, float b, float a)
		{
			this.r = Math.Clamp(r, 0f, 1f);
			this.g = Math.Clamp(g, 0f, 1f);
			this.b = Math.Clamp(b, 0f, 1f);
			this.a = Math.Clamp(a, 0f, 1f);
		}
	}

	public static class Mathf
	{
		public static int Clamp(int value, int min, int max)
		{
			return Math.Clamp(value, min, max);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	/// <summary>
	/// Kept in memory for the life of the process.
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static bool HasKey(string key)
		{
			return values.ContainsKey(key);
		}
		public static int GetInt(string key, int defaultValue = 0)
		{
			object v;
			return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue;
		}
		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}
		public static string GetString(string key, string defaultValue = "")
		{
			object v;
			return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue;
		}
		public static void SetString(string key, string value)
		{
			values[key] = value;
		}
		public static void DeleteAll()
		{
			values.Clear();
		}
	}

	/// <summary>
	/// A blank placeholder: no sound data, only a name.
	/// </summary>
	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool mute;

		public void PlayOneShot(AudioClip clip)
		{
			if (!mute)
			{
				Debug.Log("sound: " + clip.name);
			}
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
		public Color color;
	}

	public class Image : Component
	{
		public Color color;
		public float fillAmount = 1f;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>
	/// Scenes are not written, so none loads: the build index asked for is printed.
	/// </summary>
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex)
		{
			Debug.Log("load scene " + sceneBuildIndex);
		}
	}
}
