// The start's typed commands, one a line (see README): button clicks, keys, frames, moving and
// touching objects, gizmos, and printing the screen and the stored PlayerPrefs.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	public static class Commands
	{
		public static void Main()
		{
			Scenes.Start();
			Run("show");
			string line;
			while (!EngineLoop.Quit && (line = Console.ReadLine()) != null) Run(line);
		}

		public static void Run(string line)
		{
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return;
			try
			{
				Follow(words);
			}
			catch (Exception e) when (!EngineLoop.Rethrow)
			{
				Console.WriteLine($"can't follow '{line.Trim()}': {e.Message}");
			}
		}

		static void Follow(string[] words)
		{
			switch (words[0])
			{
				case "key":
					EngineLoop.KeyUp = Enum.Parse<KeyCode>(words[1]);
					EngineLoop.Frame();
					break;
				case "frames":
					for (int i = int.Parse(words[1]); i > 0 && !EngineLoop.Quit; i--) EngineLoop.Frame();
					break;
				case "move":
					var xyz = words.Skip(2).Take(3).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray();
					Active(words[1]).transform.position = new Vector3(xyz[0], xyz[1], xyz[2]);
					EngineLoop.Frame();
					break;
				case "touch":
					var a = Active(words[1]);
					var b = Active(words[2]);
					// Both objects get OnTriggerEnter with the other's collider, whatever
					// colliders they have. Unity sends it only when one of the colliders is a
					// trigger and one of the objects has a Rigidbody.
					Touch(a, b.GetComponent<Collider>());
					Touch(b, a.GetComponent<Collider>());
					EngineLoop.Frame();
					break;
				case "gizmos":
					foreach (var c in Live()) EngineLoop.Send(c, "OnDrawGizmos");
					break;
				case "show":
					Console.WriteLine($"scene {EngineLoop.Scene}, timeScale {Time.timeScale}, volume {AudioListener.volume}, pause {AudioListener.pause}");
					foreach (var o in EngineLoop.Objects.Where(o => o.transform.parent == null && o.activeSelf)) Show(o.transform, "");
					break;
				case "prefs":
					if (File.Exists(EngineLoop.PrefsFile)) Console.WriteLine(File.ReadAllText(EngineLoop.PrefsFile).TrimEnd());
					break;
				default:
					Click(words);
					break;
			}
		}

		// "Type.Method [argument]": a button click on the active component of that type.
		static void Click(string[] words)
		{
			var name = words[0].Split('.');
			// The first active component of that type gets the call. A Unity button calls whatever
			// is set in its OnClick list.
			var target = Live().First(c => c.GetType().Name == name[0]);
			var method = target.GetType().GetMethod(name[1]) ?? throw new MissingMethodException(name[0], name[1]);
			var parameters = method.GetParameters();
			var args = parameters.Select(p => p.ParameterType == typeof(int) ? int.Parse(words[1]) : (object)words[1]).ToArray();
			EngineLoop.Send(target, name[1], args);
			EngineLoop.Frame();
		}

		static void Touch(GameObject o, Collider other)
		{
			if (other == null) throw new ArgumentException("no collider to touch");
			foreach (var c in o.components.ToList()) EngineLoop.Send(c, "OnTriggerEnter", other);
		}

		static Component[] Live() => EngineLoop.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray();

		static GameObject Active(string name) => EngineLoop.Objects.First(o => o.name == name && o.activeInHierarchy);

		static void Show(Transform t, string indent)
		{
			var o = t.gameObject;
			var line = indent + o.name;
			if (o.GetComponent<Text>() is Text text) line += $" \"{text.text}\"";
			if (o.GetComponent<Image>()?.sprite is Sprite sprite) line += $" [{sprite.name}]";
			if (o.GetComponent<AudioSource>() is AudioSource audio) line += (audio.isPlaying ? " (playing)" : " (stopped)") + (audio.mute ? " (muted)" : "");
			if (Vector3.Distance(t.position, new Vector3()) > 0) line += " at " + t.position;
			if (Vector3.Distance(t.eulerAngles, new Vector3()) > 0) line += " turned " + t.eulerAngles;
			Console.WriteLine(line);
			for (int i = 0; i < t.childCount; i++)
			{
				if (t.GetChild(i).gameObject.activeSelf) Show(t.GetChild(i), indent + "  ");
			}
		}
	}
}
