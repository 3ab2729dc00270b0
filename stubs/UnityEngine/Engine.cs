// Stand-in for the Unity engine: the frame step that a host calls, and the engine's static services.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// The host side of the stand-in: levels and prefabs are registered here, and each call to Step
	/// runs one frame. There is one static world.
	/// </summary>
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> overlaps = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static string pendingLevel;
		/// <summary>The name of each clip that started playing, in order.</summary>
		public static readonly List<string> Sounds = new List<string>();
		public static int LevelLoads { get; private set; }
		public static bool QuitRequested { get; internal set; }

		public static void RegisterLevel(string name, Action build) { levels[name] = build; }

		/// <summary>A template for Resources.Load: it gets no lifecycle calls and no tag look-up finds it.</summary>
		public static void RegisterPrefab(string path, GameObject root)
		{
			foreach (Transform t in root.GetComponentsInChildren<Transform>())
			{
				objects.Remove(t.gameObject);
			}
			assets[path] = root;
		}

		/// <summary>Empties the world, the registrations and what was kept of earlier frames.</summary>
		public static void Reset()
		{
			foreach (GameObject g in objects)
			{
				Kill(g);
			}
			objects.Clear();
			assets.Clear();
			levels.Clear();
			overlaps.Clear();
			Sounds.Clear();
			Debug.messages.Clear();
			pendingLevel = null;
			Application.loadedLevelName = string.Empty;
			QuitRequested = false;
			Time.timeScale = 1f;
			Input.Clear();
		}

		internal static List<GameObject> Live() { return objects.FindAll(g => g.alive); }

		static void Kill(GameObject g)
		{
			g.destroyed = true;
			foreach (Component c in g.components)
			{
				c.destroyed = true;
			}
		}

		/// <summary>One frame: a pending level load, trigger messages, Start, Update, OnGUI, audio and animation time, removal of what was destroyed.</summary>
		public static void Step()
		{
			if (pendingLevel != null)
			{
				Load();
			}
			SendTriggers();
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject g in Live())
			{
				scripts.AddRange(g.GetComponents<MonoBehaviour>());
			}
			foreach (MonoBehaviour b in scripts)
			{
				if (b.gameObject.alive && b.enabled && !b.started)
				{
					b.started = true;
					b.Send("Start");
				}
			}
			foreach (MonoBehaviour b in scripts)
			{
				if (b.gameObject.alive && b.enabled && b.started)
				{
					b.Send("Update");
				}
			}
			GUI.BeginFrame();
			foreach (MonoBehaviour b in scripts)
			{
				if (b.gameObject.alive && b.enabled && b.started)
				{
					b.Send("OnGUI");
				}
			}
			foreach (GameObject g in Live())
			{
				foreach (Component c in g.components)
				{
					if (c is AudioSource)
					{
						((AudioSource)c).Advance(FrameTime);
					}
					else if (c is Animation)
					{
						((Animation)c).Advance(Time.deltaTime);
					}
				}
			}
			foreach (GameObject g in objects.FindAll(g => g.dying))
			{
				Kill(g);
				g.transform.SetParentLocal(null);
			}
			objects.RemoveAll(g => g.destroyed);
			Input.Clear();
		}

		static void Load()
		{
			string name = pendingLevel;
			pendingLevel = null;
			foreach (GameObject g in objects)
			{
				if (!g.keep)
				{
					Kill(g);
				}
			}
			objects.RemoveAll(g => g.destroyed);
			overlaps.Clear();
			Action build;
			if (!levels.TryGetValue(name, out build))
			{
				Debug.LogError("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			Application.loadedLevelName = name;
			LevelLoads++;
			int first = objects.Count;
			build();
			foreach (GameObject g in objects.GetRange(first, objects.Count - first))
			{
				foreach (MonoBehaviour b in g.GetComponents<MonoBehaviour>())
				{
					b.Wake();
				}
			}
		}

		/// <summary>OnTriggerEnter, Stay and Exit to the scripts of both objects as an overlap with a trigger begins, lasts and ends.</summary>
		static void SendTriggers()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject g in Live())
			{
				colliders.AddRange(g.GetComponents<Collider>());
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					if (a.isTrigger && a.gameObject != b.gameObject && (!b.isTrigger || i < j)
						&& Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius)
					{
						KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(a, b);
						now.Add(pair);
						Message(pair, overlaps.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
					}
				}
			}
			foreach (KeyValuePair<Collider, Collider> pair in overlaps)
			{
				if (!now.Contains(pair) && pair.Key.gameObject.alive && pair.Value.gameObject.alive)
				{
					Message(pair, "OnTriggerExit");
				}
			}
			overlaps.Clear();
			overlaps.UnionWith(now);
		}

		static void Message(KeyValuePair<Collider, Collider> pair, string method)
		{
			foreach (MonoBehaviour b in pair.Key.gameObject.GetComponents<MonoBehaviour>())
			{
				b.Send(method, pair.Value);
			}
			foreach (MonoBehaviour b in pair.Value.gameObject.GetComponents<MonoBehaviour>())
			{
				b.Send(method, pair.Key);
			}
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		/// <summary>A fixed frame of 1/60 s, scaled by timeScale.</summary>
		public static float deltaTime { get { return Engine.FrameTime * timeScale; } }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; } = string.Empty;
		/// <summary>The level is loaded at the next frame step.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	public static class Screen
	{
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
		public static bool showCursor = true;
	}

	public enum KeyCode { E, H, M, P, Q, X, Escape }

	/// <summary>Set by the host for each frame and cleared after it.</summary>
	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<int> buttons = new HashSet<int>();
		internal static Vector2? click;

		public static float GetAxis(string name)
		{
			float v;
			return axes.TryGetValue(name, out v) ? v : 0f;
		}
		// A key is pressed and released within the frame the host gives it.
		public static bool GetKey(KeyCode key) { return keys.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return keys.Contains(key); }
		public static bool GetMouseButton(int button) { return buttons.Contains(button); }

		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void PressKey(KeyCode key) { keys.Add(key); }
		public static void HoldMouseButton(int button) { buttons.Add(button); }
		public static void Click(float x, float y) { click = new Vector2(x, y); }

		internal static void Clear()
		{
			axes.Clear();
			keys.Clear();
			buttons.Clear();
			click = null;
		}
	}

	public static class Debug
	{
		/// <summary>Every message so far, as "log: ...", "warning: ..." or "error: ...".</summary>
		public static readonly List<string> messages = new List<string>();
		public static void Log(object message) { Write("log", message); }
		public static void LogWarning(object message) { Write("warning", message); }
		public static void LogError(object message) { Write("error", message); }

		static void Write(string kind, object message)
		{
			string line = kind + ": " + message;
			messages.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Resources
	{
		/// <summary>A registered prefab, else a file under Resources beside the program (.wav, .mat, .cubemap), else null.</summary>
		public static Object Load(string path)
		{
			Object asset;
			if (Engine.assets.TryGetValue(path, out asset))
			{
				return asset;
			}
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string name = Path.GetFileName(path);
			if (File.Exists(file + ".wav"))
			{
				asset = new AudioClip(name, WavLength(file + ".wav"));
			}
			else if (File.Exists(file + ".mat"))
			{
				asset = new Material(name);
			}
			else if (File.Exists(file + ".cubemap"))
			{
				asset = new Cubemap(name);
			}
			if (asset != null)
			{
				Engine.assets[path] = asset;
			}
			return asset;
		}

		/// <summary>Seconds of sound in a PCM WAV file: the data chunk's size over the format's bytes per second.</summary>
		static float WavLength(string file)
		{
			using (BinaryReader reader = new BinaryReader(File.OpenRead(file)))
			{
				reader.ReadBytes(12);
				int bytesPerSecond = 0;
				while (reader.BaseStream.Position + 8 <= reader.BaseStream.Length)
				{
					string id = new string(reader.ReadChars(4));
					int size = reader.ReadInt32();
					if (id == "fmt ")
					{
						reader.ReadBytes(8);
						bytesPerSecond = reader.ReadInt32();
						reader.ReadBytes(size - 12);
					}
					else if (id == "data")
					{
						return bytesPerSecond > 0 ? (float)size / bytesPerSecond : 0f;
					}
					else
					{
						reader.ReadBytes(size + (size & 1));
					}
				}
			}
			return 0f;
		}
	}
}
