// A plain stand-in for the Unity engine, which is not rebuilt here: the scene's objects and
// components, the player's settings, the screen, time, sound and quality, with only the members
// that src/ and example/ call. The host (example/) builds the scene, sets the screen and runs frames.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class Object
	{
		public string name;
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}

		// The component on this object, else on its parents, nearest first.
		public T GetComponentInParent<T>() where T : Component
		{
			for (Transform t = transform; t != null; t = t.parent)
			{
				T found = t.GetComponent<T>();
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}

	public class MonoBehaviour : Component
	{
	}

	public class Transform : Component
	{
		public Transform parent;
		public Vector3 position;
	}

	public class GameObject : Object
	{
		// Every object of the scene, in the order they were made; the host clears it for a new scene.
		public static List<GameObject> scene = new List<GameObject>();

		public List<Component> components = new List<Component>();
		public Transform transform;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		// Only an object active in the hierarchy is found.
		public static GameObject Find(string name)
		{
			return scene.Find(o => o.name == name && o.activeInHierarchy);
		}

		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public Component GetComponent(Type type)
		{
			return components.Find(type.IsInstanceOfType);
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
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

		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public override string ToString()
		{
			return $"({x:0.##}, {y:0.##}, {z:0.##})";
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public override string ToString()
		{
			return $"({x:0.##}, {y:0.##}, {width:0.##}, {height:0.##})";
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public override string ToString()
		{
			return $"RGBA({r:0.##}, {g:0.##}, {b:0.##}, {a:0.##})";
		}
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	// A screen-space image: pixelInset is measured in pixels from the screen's bottom-left corner.
	public class GUITexture : Component
	{
		public Rect pixelInset;
		public Color color = new Color(0.5F, 0.5F, 0.5F, 0.5F);
		public Texture texture;
	}

	public static class Resources
	{
		// The image Resources/<path>.png beside the program, or null where there is none.
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			return File.Exists(file) ? new Texture2D { name = Path.GetFileName(path) } : null;
		}
	}

	// The player's settings, held in memory for the run.
	public static class PlayerPrefs
	{
		public static SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public static int GetInt(string key, int defaultValue = 0)
		{
			return values.TryGetValue(key, out object value) ? (int)value : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			values[key] = value;
		}

		public static float GetFloat(string key, float defaultValue = 0.0F)
		{
			return values.TryGetValue(key, out object value) ? (float)value : defaultValue;
		}

		public static void SetFloat(string key, float value)
		{
			values[key] = value;
		}

		public static void Save()
		{
		}
	}

	// The device's screen, set by the host.
	public static class Screen
	{
		public static int width, height;
		public static float dpi;
	}

	public static class Mathf
	{
		public static float Min(float a, float b)
		{
			return Math.Min(a, b);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Sqrt(float f)
		{
			return (float)Math.Sqrt(f);
		}

		public static int RoundToInt(float f)
		{
			return (int)Math.Round(f);
		}
	}

	public static class Time
	{
		public static float timeScale = 1.0F;

		// The frame's seconds times timeScale, set by the host for each frame.
		public static float deltaTime;
	}

	// There is no sound device: a source only remembers that it was played.
	public class AudioSource : Component
	{
		public int timesPlayed;

		public void Play()
		{
			timesPlayed++;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public static class Application
	{
		// The level last asked for; the host has no other scenes to load.
		public static string loadedLevelName;

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}

	public static class QualitySettings
	{
		public static string[] names = { "Low", "Normal", "High" };
		private static int level = 1;

		public static int GetQualityLevel()
		{
			return level;
		}

		public static void SetQualityLevel(int index)
		{
			level = index;
		}
	}
}
