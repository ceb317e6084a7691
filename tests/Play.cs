// Drives the game through the host as a user does, and reads its state back for the tests.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Random state and PlayerPrefs are process-wide, so the tests run one at a time.
/// </summary>
public sealed class Play : IDisposable
{
	public Host Host { get; private set; }
	/// <summary>
	/// Each Play gets a fresh store file, so tests do not share saves. Dispose deletes the file.
	/// </summary>
	public readonly string Prefs = Path.Combine(Path.GetTempPath(), "tom-test-" + Guid.NewGuid().ToString("N") + ".txt");

	/// <summary>
	/// The seed is set before the host starts, so the floor layouts that tests rely on follow from
	/// it.
	/// </summary>
	public Play(int seed = 1) { UnityEngine.Random.InitState(seed); Host = new Host(Prefs); }

	// A later start on the same store.
	public void Restart() { Host = new Host(Prefs); }

	public void Dispose() => File.Delete(Prefs);

	public string Run(string command) => Host.Run(command);
	public string Text(string path) => Host.Text(path);

	public T Get<T>(string field) => (T)Field(field).GetValue(Host.Game);
	public void Set(string field, object value) => Field(field).SetValue(Host.Game, value);
	/// <summary>
	/// Instance and static fields, public or not, are found. A wrong name gives null, and Get or
	/// Set then throws.
	/// </summary>
	static FieldInfo Field(string name) =>
		typeof(TowerOfMevius).GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

	public int Scene => Get<int>("TOMSystemScene");
	public int Loading => Get<int>("TOMSystemLoading");
	public int Lwc => Get<int[]>("LWC")[0];
	/// <summary>
	/// At needs LWC[0] to be 0 as well as the scene and loading values.
	/// </summary>
	public bool At(int scene, int loading) => Scene == scene && Loading == loading && Lwc == 0;

	// Runs frames until the condition holds; fails when it does not within max frames.
	public void Until(Func<bool> condition, int max = 3000)
	{
		// The condition is checked before each frame. The final check reports scene, loading and
		// LWC when it fails.
		for (int i = 0; i < max && !condition(); i++) Host.Frame();
		Assert.True(condition(), $"not reached: scene {Scene}, loading {Loading}, LWC {Lwc}");
	}

	public void Title() => Until(() => At(1, 1));
	public void Shop() { Title(); Run("button 1"); Until(() => At(3, 1)); }
	public void FloorSelect() { Shop(); Run("button 5"); Until(() => At(4, 1)); }
	public void Floor() { FloorSelect(); Run("button 12"); Until(() => At(2, 1)); }
	// Hires the companion in the shop and goes with her to floor 1.
	public void FloorWithCompanion() { Shop(); Run("button 99"); Until(() => At(3, 14)); Run("button 101"); Until(() => At(4, 1)); Run("button 12"); Until(() => At(2, 1)); }

	public string Lang(int no) => Get<string[]>("LanguageData")[no];

	// Runs frames until the condition holds and returns each text that PATH showed meanwhile.
	public List<string> Seen(string path, Func<bool> until, int max = 3000)
	{
		var seen = new List<string>();
		// A text is added only when it differs from the last one. A line typed out a letter a
		// frame therefore leaves each partial text, and tests look for the full line with
		// Contains.
		Until(() => { string t = Text(path); if (seen.Count == 0 || seen[^1] != t) seen.Add(t); return until(); }, max);
		return seen;
	}

	/// <summary>
	/// Field 7 of an item's comma-separated record is the count held.
	/// </summary>
	public int Item(int no) => int.Parse(Get<string[]>("ItemListData")[no].Split(',')[7]);
	public string Stored(string key) => PlayerPrefs.GetString(key);
}
