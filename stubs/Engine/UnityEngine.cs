// Stand-in for the engine's core types (UnityEngine), written from what the game's scripts call:
// objects, components, transforms and settings hold plain state; there is no rendering, physics or
// sound output. The engine itself is not rebuilt.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// A destroyed object compares equal to null, as the engine's objects do after a scene unload.
		static bool IsNull(Object o) => o is null || o.destroyed;
		public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		/// <summary>
		/// This is plain reference equality, so a destroyed object's Equals(null) is false here.
		/// Unity's Equals applies the same null test as ==.
		/// </summary>
		public override bool Equals(object other) => ReferenceEquals(this, other);
		public override int GetHashCode() => base.GetHashCode();

		public static T FindObjectOfType<T>() where T : Object =>
			EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			EngineLoop.Objects.Add(this);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			active = value;
			if (value) EngineLoop.Awaken(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			// The component's name is copied from the object when it is added, so renaming the
			// GameObject later leaves it unchanged. In Unity, a component's name is always its
			// GameObject's name.
			var component = new T { gameObject = this, name = name };
			components.Add(component);
			if (component is MonoBehaviour) EngineLoop.Awaken(this);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
		/// <summary>
		/// Inactive children are included here, unlike Unity's GetComponentsInChildren, which
		/// leaves them out unless includeInactive is true.
		/// </summary>
		public T[] GetComponentsInChildren<T>() => transform.Walk().SelectMany(t => t.gameObject.components).OfType<T>().ToArray();
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public void Invoke(string methodName, float time) => EngineLoop.Invokes.Add((this, methodName, Time.time + time));
	}

	// Positions are world positions: moving a parent does not move its children.
	public class Transform : Component
	{
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform>();
		public Vector3 position;
		public Quaternion rotation;

		public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		/// <summary>
		/// This is the same as eulerAngles, since nothing is relative to the parent here. In Unity,
		/// the local angles are relative to the parent's rotation.
		/// </summary>
		public Vector3 localEulerAngles { get => eulerAngles; set => eulerAngles = value; }
		public Transform root => parentTransform is null ? this : parentTransform.root;
		public int childCount => children.Count;
		public Transform GetChild(int index) => children[index];

		public Transform parent
		{
			get => parentTransform;
			set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
		}

		internal IEnumerable<Transform> Walk() => new[] { this }.Concat(children.SelectMany(c => c.Walk()));
	}

	public class Collider : Component { }

	public class AudioSource : Component
	{
		public bool mute;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// isPlaying stays true until Stop, with or without a clip. In Unity it is false without a
		/// clip and turns false when a clip that does not loop ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class Sprite : Object { }

	public class AsyncOperation
	{
		public bool isDone { get; internal set; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static float Distance(Vector3 a, Vector3 b) => (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y) + (a.z - b.z) * (a.z - b.z));
		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
	}

	// Holds the Euler angles themselves, each kept in 0..360.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		static float Wrap(float angle) => (angle % 360 + 360) % 360;
	}

	public struct Color
	{
		readonly string colorName;
		Color(string colorName) { this.colorName = colorName; }
		public static Color red => new Color("red");
		public static Color green => new Color("green");
		public static Color blue => new Color("blue");
		public override string ToString() => colorName;
	}

	public static class Mathf
	{
		public static float Floor(float f) => (float)Math.Floor(f);
		public static int Min(int a, int b) => Math.Min(a, b);
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();
		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawLine(Vector3 from, Vector3 to) => Console.WriteLine($"gizmo {color} line {from} -> {to}");
		public static void DrawWireSphere(Vector3 center, float radius) => Console.WriteLine($"gizmo {color} sphere {center} r {radius.ToString(CultureInfo.InvariantCulture)}");
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	// A frame lasts 0.02 s of game time times timeScale.
	public static class Time
	{
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		public static bool GetKeyUp(KeyCode key) => EngineLoop.KeyUp == key;
	}

	public static class Application
	{
		public static void Quit() => EngineLoop.Quit = true;
		public static void OpenURL(string url) => Console.WriteLine("open " + url);
	}

	public static class AudioListener
	{
		public static float volume = 1;
		public static bool pause;
	}

	// Stored at once in the text file EngineLoop.PrefsFile names, one "key<TAB>type<TAB>value" a line,
	// so progress outlives the program.
	public static class PlayerPrefs
	{
		static Dictionary<string, object> values;
		static string loadedFrom;

		static Dictionary<string, object> Store
		{
			get
			{
				if (loadedFrom == EngineLoop.PrefsFile) return values;
				loadedFrom = EngineLoop.PrefsFile;
				values = new Dictionary<string, object>();
				if (File.Exists(loadedFrom))
					foreach (var line in File.ReadAllLines(loadedFrom).Select(l => l.Split('\t', 3)))
						values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : line[1] == "float" ? float.Parse(line[2], CultureInfo.InvariantCulture) : line[2];
				return values;
			}
		}

		static void Set(string key, object value)
		{
			Store[key] = value;
			File.WriteAllLines(loadedFrom, values.Select(p => string.Join("\t", p.Key, Type(p.Value), Convert.ToString(p.Value, CultureInfo.InvariantCulture))));
		}

		static string Type(object value) => value is int ? "int" : value is float ? "float" : "string";
		static T Get<T>(string key, T defaultValue) => Store.TryGetValue(key, out var v) && v is T t ? t : defaultValue;

		public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
		public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
		public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
		public static void SetInt(string key, int value) => Set(key, value);
		public static void SetFloat(string key, float value) => Set(key, value);
		public static void SetString(string key, string value) => Set(key, value);
		public static bool HasKey(string key) => Store.ContainsKey(key);
	}

	public static class Social
	{
		public static SocialPlatforms.GameCenter.GameCenterPlatform Active = new SocialPlatforms.GameCenter.GameCenterPlatform();
		public static SocialPlatforms.GameCenter.GameCenterPlatform localUser => Active;
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Active.ReportProgress(achievementID, progress, callback);
		public static void ShowAchievementsUI() => Active.ShowAchievementsUI();
	}
}
