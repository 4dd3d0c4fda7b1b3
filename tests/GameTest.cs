using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays a new run of the start with its own PlayerPrefs file; the game's static fields
// are put back as they were before the first test.
public abstract class GameTest : IDisposable {
	static Dictionary<FieldInfo, object> initialStatics;
	readonly string prefsFile = Path.Combine(Path.GetTempPath(), "naval-test-" + Guid.NewGuid() + ".json");

	protected GameTest() {
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", prefsFile);
		PlayerPrefs.Reload();
		if (initialStatics == null) {
			initialStatics = typeof(game_manager).Assembly.GetTypes()
				.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				.Where(f => !f.IsLiteral && !f.IsInitOnly)
				.ToDictionary(f => f, f => f.GetValue(null) is Array a ? a.Clone() : f.GetValue(null));
		}
		foreach (var pair in initialStatics)
			pair.Key.SetValue(null, pair.Value is Array a ? a.Clone() : pair.Value);
	}

	public void Dispose() {
		Engine.Reset();
		Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", null);
		if (File.Exists(prefsFile)) File.Delete(prefsFile);
	}

	// A new launch of the program: statics as a new process has them, the same saved preferences.
	protected string Launch(int seed = 1) {
		foreach (var pair in initialStatics)
			pair.Key.SetValue(null, pair.Value is Array a ? a.Clone() : pair.Value);
		return Player.Boot(seed);
	}

	protected static string Run(params string[] lines) {
		return string.Join("\n", lines.Select(Player.Execute));
	}

	protected static GameObject Find(string name) {
		return Player.Active(name);
	}

	protected static T Script<T>(string name) where T : Component {
		return Find(name).GetComponent<T>();
	}

	protected static string TextOf(string name) {
		return Find(name).GetComponent<Text>().text;
	}
}
