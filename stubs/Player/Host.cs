// The host: does the Unity player's part for Tower of Mevius on the stand-in engine. It builds the scene stand-in
// (the game's scripts where the scene holds them), calls Main, Start and each frame's Update of every script, passes the
// user's commands in (frames, button, mouse, click, collide, quit) and tells what changed on the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.StandIn;
using UnityEngine.UI;

namespace Player
{
	public class Host
	{
		public const string Version = "2.2.0";
		public TowerOfMevius Game { get; }
		public List<string> Errors { get; } = new List<string>();
		public bool Quit => Engine.QuitRequested;

		readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
		Dictionary<string, string> shown = new Dictionary<string, string>();
		bool releaseMouse;

		// A new player start. prefsFile is the store's file (null: TOM_PREFS, else playerprefs.txt).
		public Host(string prefsFile = null)
		{
			Engine.Reset(prefsFile);
			ReloadDomain();
			Engine.PrefabMade = PutPrefabScripts;

			foreach (var list in new[] { ("BgMusicList", TowerOfMevius.BgMusicListCount), ("NaMusicList", TowerOfMevius.NaMusicListCount),
				("SeSoundList", TowerOfMevius.SeSoundListCount), ("SeVoiceList", 3) })
			{
				var go = GameObject.Find("BGM_List/" + list.Item1);
				var clips = Enumerable.Range(0, list.Item2).Select(i => new AudioClip { name = list.Item1 + i }).ToArray();
				if (list.Item1 == "BgMusicList") go.AddComponent<TomBgMusic>().BgMusicFileList = clips;
				if (list.Item1 == "NaMusicList") go.AddComponent<TomNaMusic>().NaMusicFileList = clips;
				if (list.Item1 == "SeSoundList") go.AddComponent<TomSeSound>().SeSoundFileList = clips;
				if (list.Item1 == "SeVoiceList") go.AddComponent<TomSeVoice>().SeVoiceFileList = clips;
			}
			GameObject.Find("Camera_A").AddComponent<Camera>();
			var controller = GameObject.Find("GameControllerSystem");
			Game = controller.AddComponent<TowerOfMevius>();
			Game.TowerOfMeviusVersion = Version;
			GameObject.Find("UnityAdsObject").AddComponent<UnityAdsScript>().GameConsSysObj = controller;
			GameObject.Find("Canvas/TowerMap/FloorMinimap").AddComponent<FloorMinimap>();
			GameObject.Find("TowerMap/Players/Player/PlayerPos").AddComponent<PlayerCollision>();
			GameObject.Find("TowerMap/Players/Player/PlayerNavigator").GetComponent<NavMeshAgent>().speed = 300;
			GameObject.Find("TowerMap/Companions/Companion/CompanionNavigator").GetComponent<NavMeshAgent>().speed = 300;
			for (int m = 1; m <= 15; m++)
			{
				string no = m.ToString("00"), monster = "TowerMap/Monsters/Monster" + no;
				GameObject.Find(monster + "/MonsterPos").AddComponent<MonsterCollision>();
				GameObject.Find(monster + "/MonsterObj/Mons" + no + "/EyeSight").AddComponent<MonsEyeSightCollision>();
				for (int b = 1; b <= 4; b++)
					GameObject.Find(monster + "/MonsBullet" + no + "/bullet0" + b).AddComponent<MonsBulletCollision>();
			}

			// The lists' nodes where the scene lays them out: the storage's eleven 40 px apart top down, node 3 (item 1)
			// at the list's zero; the floor list's eight 60 px apart bottom up, node 3 (floor 1) at zero.
			for (int n = 0; n <= 10; n++)
				GameObject.Find("Canvas/SophieShop/StorageList/StorageScroll/storageNode" + n).transform.localPosition = new Vector3(0, 120 - 40 * n, 0);
			for (int n = 0; n <= 7; n++)
				GameObject.Find("Canvas/FloorSelect/FloorScroll/floorNode" + n).transform.localPosition = new Vector3(0, 60 * (n - 3), 0);

			var scripts = Scripts();
			foreach (var s in scripts) Call(s, "Main");
			foreach (var s in scripts) { Call(s, "Start"); started.Add(s); }
			shown = new Dictionary<string, string>();
		}

		// As Unity reloads the scripts' domain at each start: the game's static fields get their first values again.
		static Dictionary<FieldInfo, object> firstValues;

		static void ReloadDomain()
		{
			if (firstValues == null)
			{
				firstValues = new Dictionary<FieldInfo, object>();
				foreach (var type in typeof(TowerOfMevius).Assembly.GetTypes())
				{
					System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
					foreach (var f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
						if (!f.IsLiteral && !f.IsInitOnly) firstValues[f] = Copy(f.GetValue(null));
				}
			}
			foreach (var f in firstValues) f.Key.SetValue(null, Copy(f.Value));
		}

		static object Copy(object value) => value is Array a ? a.Clone() : value;

		// The pick-ups' prefabs carry ItemAnimation, as the real prefabs do.
		static void PutPrefabScripts(string path, GameObject prefab)
		{
			if (!path.StartsWith("item/")) return;
			var anim = prefab.AddComponent<ItemAnimation>();
			anim.AngSpeed = 3f;
			anim.PosSpeed = 0.5f;
			anim.Range = 5f;
		}

		// The scripts of the scene, depth first in the order the objects were made.
		static List<MonoBehaviour> Scripts() => Engine.Roots.ToList().SelectMany(Tree).SelectMany(o => o.Components.OfType<MonoBehaviour>()).ToList();

		static IEnumerable<GameObject> Tree(GameObject go) =>
			new[] { go }.Concat(go.transform.Cast<Transform>().ToList().SelectMany(t => Tree(t.gameObject)));

		void Call(object target, string method, params object[] args)
		{
			var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
				null, args.Select(a => a.GetType()).ToArray(), null);
			if (m == null) return;
			try { m.Invoke(target, args); }
			catch (TargetInvocationException e)
			{
				var inner = e.InnerException ?? e;
				string line = $"Exception in {target.GetType().Name}.{method}: {inner.GetType().Name}: {inner.Message}";
				Errors.Add(line + "\n" + inner.StackTrace);
				Engine.Log(line);
			}
		}

		// One frame: new scripts get Main and Start, then every script's Update, then the frame's end.
		public void Frame()
		{
			if (releaseMouse) { Engine.MouseUp = true; releaseMouse = false; }
			var scripts = Scripts();
			foreach (var s in scripts.Where(s => !started.Contains(s))) { Call(s, "Main"); Call(s, "Start"); started.Add(s); }
			foreach (var s in scripts.Where(s => s.enabled)) Call(s, "Update");
			Engine.EndFrame();
			Engine.MouseUp = false;
		}

		// The pointer pressed on target: down on the first frame, still held on the second (a short tap at 20 frames
		// a second), up on the next one. The raycast hits target while it is held.
		public void Tap(GameObject target)
		{
			Engine.RayTarget = target;
			Engine.MouseHeld = Engine.MouseDown = true;
			Frame();
			Engine.MouseDown = false;
			Frame();
			Engine.MouseHeld = false;
			Engine.RayTarget = null;
			releaseMouse = true;
		}

		public void Frames(int n) { for (int i = 0; i < n && !Quit; i++) Frame(); }

		// Runs one command and returns what it changed on the screen, then what was played and logged.
		public string Run(string command)
		{
			var words = command.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#")) return "";
			switch (words[0])
			{
				case "frames" when words.Length == 2 && int.TryParse(words[1], out int n): Frames(n); break;
				case "button" when words.Length == 2:
					var trigger = typeof(TowerOfMevius).GetMethod("FC_UIbtn" + words[1] + "EventTrigger");
					if (trigger == null) return "no button " + words[1] + "\n";
					Call(Game, trigger.Name);
					Frames(1);
					break;
				case "mouse" when words.Length == 3 && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y):
					Engine.MousePosition = new Vector3(x, y, 0);
					break;
				case "click" when words.Length >= 2:
					var target = Existing(command.Trim().Substring(6).Trim());
					if (target == null) return "no object " + command.Trim().Substring(6).Trim() + "\n";
					Tap(target);
					break;
				case "collide" when words.Length == 3:
					var a = Existing(words[1]);
					var b = Existing(words[2]);
					if (a == null || b == null) return "no object " + (a == null ? words[1] : words[2]) + "\n";
					Collide(a, b);
					break;
				case "quit": Application.Quit(); break;
				default: return "unknown command: " + command.Trim() + "\n";
			}
			return Report();
		}

		// The physics reports a touch: the scripts of A hear of it (OnCollisionEnter, then OnCollisionStay) in a frame.
		public void Collide(GameObject a, GameObject b)
		{
			foreach (var s in a.Components.OfType<MonoBehaviour>().ToList())
			{
				Call(s, "OnCollisionEnter", new Collision(b));
				Call(s, "OnCollisionStay", new Collision(b));
			}
			Frames(1);
		}

		// An object of the scene by its path, without making one.
		public static GameObject Existing(string path)
		{
			var parts = path.Split('/');
			var go = Engine.Roots.FirstOrDefault(o => o.name == parts[0]);
			foreach (var part in parts.Skip(1))
				go = go?.transform.Cast<Transform>().FirstOrDefault(t => t.name == part)?.gameObject;
			return go;
		}

		public static string Text(string path) => Existing(path)?.GetComponent<Text>().text;

		public Dictionary<string, string> Screen()
		{
			var texts = new Dictionary<string, string>();
			foreach (var o in Engine.AllObjects())
				foreach (var t in o.Components.OfType<Text>()) texts[o.Path] = t.text;
			return texts;
		}

		public string Report()
		{
			var sb = new StringBuilder();
			var now = Screen();
			foreach (var t in now.Where(t => !(shown.TryGetValue(t.Key, out var old) ? old == t.Value : t.Value == "")))
				sb.Append(t.Key).Append(": ").Append(t.Value.Replace("\n", "\\n")).Append('\n');
			shown = now;
			foreach (var line in Engine.TakeLog()) sb.Append(line).Append('\n');
			if (Quit) sb.Append("the application quit\n");
			return sb.ToString();
		}
	}
}
