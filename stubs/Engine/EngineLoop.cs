// Stand-in for the engine's player loop: the loaded scene's objects, scene loads from the builders
// that the player registers, and the frame (Awake, Start, Update, Invoke), each message found by
// name, private ones too, as the engine does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

[assembly: InternalsVisibleTo("Player")]

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<(MonoBehaviour target, string method, float due)> Invokes = new List<(MonoBehaviour, string, float)>();
		static readonly Dictionary<int, (string name, Action build)> builders = new Dictionary<int, (string, Action)>();
		static int? pendingScene;
		static AsyncOperation pendingOperation;
		static bool building;

		public static int Scene { get; private set; }
		public static KeyCode? KeyUp;
		public static bool Quit;
		// Tests set this so that an exception in a script fails them; the player prints it and goes on.
		public static bool Rethrow;

		public static string PrefsFile => Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")
			?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "playerprefs.txt");

		public static void Register(int index, string name, Action build) => builders[index] = (name, build);

		// A new start: game time, the listener and any pending load as at launch.
		public static void Reset()
		{
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.volume = 1;
			AudioListener.pause = false;
			pendingScene = null;
			KeyUp = null;
			Quit = false;
		}

		internal static AsyncOperation RequestLoad(int index)
		{
			pendingScene = index;
			return pendingOperation = new AsyncOperation();
		}

		/// <summary>
		/// An unknown scene name throws InvalidOperationException from First here. Unity logs an
		/// error and returns null instead.
		/// </summary>
		internal static int IndexOf(string name) => builders.First(b => b.Value.name == name).Key;

		public static void Load(int index)
		{
			foreach (var component in Objects.SelectMany(o => o.components.Append<Object>(o))) component.destroyed = true;
			Objects.Clear();
			Invokes.Clear();
			Scene = index;
			building = true;
			builders[index].build();
			building = false;
			foreach (var o in Objects.ToList()) Awaken(o);
		}

		internal static void Awaken(GameObject o)
		{
			if (building || !o.activeInHierarchy) return;
			foreach (var t in o.transform.Walk().Where(t => t.gameObject.activeInHierarchy).ToList())
				foreach (var behaviour in t.gameObject.components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
				{
					behaviour.awoken = true;
					Send(behaviour, "Awake");
				}
		}

		public static void Frame()
		{
			Time.deltaTime = 0.02f * Time.timeScale;
			Time.time += Time.deltaTime;
			var behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
			foreach (var b in behaviours.Where(b => !b.started && Live(b)))
			{
				b.started = true;
				Send(b, "Start");
			}
			foreach (var b in behaviours.Where(b => b.started && Live(b))) Send(b, "Update");
			KeyUp = null;
			foreach (var call in Invokes.Where(i => i.due <= Time.time).ToList())
			{
				Invokes.Remove(call);
				if (call.target != null) Send(call.target, call.method);
			}
			if (pendingScene is int index)
			{
				pendingScene = null;
				Load(index);
				pendingOperation.isDone = true;
			}
		}

		/// <summary>
		/// Only the object's active state counts, because behaviours have no enabled flag here. In
		/// Unity, a disabled behaviour gets no Start or Update.
		/// </summary>
		static bool Live(MonoBehaviour b) => b != null && b.gameObject.activeInHierarchy;

		public static void Send(Component target, string message, params object[] args)
		{
			var method = target.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null) return;
			try
			{
				method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				if (Rethrow) ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				Console.WriteLine($"{target.GetType().Name}.{message}: {e.InnerException}");
			}
		}
	}
}
