// Stand-in for Unity's services: Time, Application, Screen, Input, Physics, PlayerPrefs, Resources and Debug, and the
// StandIn.Engine class through which the host (stubs/Player) does the Unity player's part: the scene's roots, the frame's
// end (destroys, agents), the input of the host's commands and the log. Screen is 640x360; the raycast hits only the
// object that the host's click names; PlayerPrefs is kept in a file (TOM_PREFS, default playerprefs.txt).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine.StandIn
{
	public static class Engine
	{
		internal static List<GameObject> roots = new List<GameObject>();
		internal static List<Object> destroyQueue = new List<Object>();
		internal static HashSet<NavMeshAgent> agents = new HashSet<NavMeshAgent>();
		static readonly List<string> log = new List<string>();

		public static IReadOnlyList<GameObject> Roots => roots;
		public static string ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		public static bool QuitRequested;
		// Called with each prefab placeholder that Resources.Load makes, so that the host can put the prefab's scripts on it.
		public static Action<string, GameObject> PrefabMade;

		// Input that the host's commands set.
		public static Vector3 MousePosition;
		public static bool MouseHeld, MouseDown, MouseUp;
		public static GameObject RayTarget;

		// A new player start: empty scene, default time and input, and the store read from its file.
		public static void Reset(string prefsFile)
		{
			roots = new List<GameObject>();
			destroyQueue.Clear();
			agents.Clear();
			log.Clear();
			QuitRequested = false;
			MousePosition = Vector3.zero;
			MouseHeld = MouseDown = MouseUp = false;
			RayTarget = null;
			Application.targetFrameRate = -1;
			PlayerPrefs.Open(prefsFile ?? Environment.GetEnvironmentVariable("TOM_PREFS") ?? "playerprefs.txt");
		}

		public static IEnumerable<GameObject> AllObjects()
		{
			var queue = new Queue<GameObject>(roots);
			while (queue.Count > 0)
			{
				var go = queue.Dequeue();
				yield return go;
				foreach (var child in go.transform.children) queue.Enqueue(child.gameObject);
			}
		}

		// The end of a frame: navigation agents walk, destroyed objects leave the scene.
		public static void EndFrame()
		{
			foreach (var agent in agents.ToList()) agent.Step();
			foreach (var obj in destroyQueue.ToList())
			{
				if (obj is GameObject go)
				{
					if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
					else roots.Remove(go);
					foreach (var a in go.GetComponentsInTree<NavMeshAgent>()) agents.Remove(a);
				}
				else if (obj is Component c) c.gameObject.RemoveComponent(c);
			}
			destroyQueue.Clear();
		}

		static IEnumerable<T> GetComponentsInTree<T>(this GameObject go) =>
			go.Components.OfType<T>().Concat(go.transform.children.SelectMany(t => t.gameObject.GetComponentsInTree<T>()));

		public static void Log(string line) => log.Add(line);

		public static List<string> TakeLog()
		{
			var lines = log.ToList();
			log.Clear();
			return lines;
		}
	}
}

namespace UnityEngine
{
	public enum RuntimePlatform { LinuxPlayer, Android }
	public enum KeyCode { Escape, Home }

	public static class Time
	{
		// A frame lasts 1/targetFrameRate of game time.
		public static float deltaTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 60);
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; } = -1;
		public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
		// As Unity does in OnApplicationQuit, the PlayerPrefs are written to the store before the player ends.
		public static void Quit() { PlayerPrefs.Save(); Engine.QuitRequested = true; }
		public static void OpenURL(string url) => Engine.Log("open URL " + url);
	}

	public static class Screen
	{
		public static int width => 640;
		public static int height => 360;
		public static void SetResolution(int width, int height, bool fullscreen) { }
	}

	public static class Input
	{
		public static Vector3 mousePosition => Engine.MousePosition;
		public static bool GetKey(string name) => name == "mouse 0" && Engine.MouseHeld;
		public static bool GetKeyDown(string name) => name == "mouse 0" && Engine.MouseDown;
		public static bool GetKeyUp(string name) => name == "mouse 0" && Engine.MouseUp;
		public static bool GetKey(KeyCode key) => false;
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default;
			if (Engine.RayTarget == null) return false;
			hitInfo.collider = Engine.RayTarget.collider;
			hitInfo.point = Engine.RayTarget.transform.position;
			return true;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Log(message?.ToString() ?? "Null");
	}

	public static class Resources
	{
		// name.txt under the Resources folder is a TextAsset; any other name is a prefab whose art is missing.
		public static Object Load(string path)
		{
			string file = System.IO.Path.Combine(Engine.ResourcesFolder, path + ".txt");
			if (File.Exists(file)) return new TextAsset(File.ReadAllText(file)) { name = path };
			var prefab = new GameObject(path.Substring(path.LastIndexOf('/') + 1), null);
			Engine.PrefabMade?.Invoke(path, prefab);
			return prefab;
		}

		public static void UnloadUnusedAssets() { }
	}

	public static class PlayerPrefs
	{
		static string file;
		static Dictionary<string, string> store = new Dictionary<string, string>();

		// One line a key: key, tab, type letter (i, f, s), tab, value with \ and newlines escaped.
		internal static void Open(string path)
		{
			file = path;
			store = new Dictionary<string, string>();
			if (!File.Exists(path)) return;
			foreach (var line in File.ReadAllLines(path))
			{
				int tab = line.IndexOf('\t');
				if (tab > 0) store[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
			}
		}

		static string Unescape(string s)
		{
			var sb = new System.Text.StringBuilder();
			for (int i = 0; i < s.Length; i++)
				sb.Append(s[i] == '\\' && i + 1 < s.Length ? (s[++i] == 'n' ? '\n' : s[i]) : s[i]);
			return sb.ToString();
		}

		public static void SetInt(string key, int value) => store[key] = "i\t" + value.ToString(CultureInfo.InvariantCulture);
		public static void SetFloat(string key, float value) => store[key] = "f\t" + value.ToString("R", CultureInfo.InvariantCulture);
		public static void SetString(string key, string value) => store[key] = "s\t" + value;

		static string Get(string key, string type) =>
			store.TryGetValue(key, out var v) && v.StartsWith(type + "\t") ? v.Substring(2) : null;

		public static int GetInt(string key) => int.TryParse(Get(key, "i"), NumberStyles.Integer, CultureInfo.InvariantCulture, out int i) ? i : 0;
		public static float GetFloat(string key) => float.TryParse(Get(key, "f"), NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f;
		public static string GetString(string key) => Get(key, "s") ?? "";
		public static bool HasKey(string key) => store.ContainsKey(key);
		public static void DeleteAll() => store.Clear();

		public static void Save() =>
			File.WriteAllLines(file, store.OrderBy(p => p.Key, StringComparer.Ordinal)
				.Select(p => p.Key + "\t" + p.Value.Replace("\\", "\\\\").Replace("\n", "\\n")));
	}
}
