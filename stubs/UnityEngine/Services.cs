// Stand-in for the Unity engine's static services: time, random numbers, keys, log,
// application, saved preferences, scene loading and render settings.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		internal static float unscaledDeltaTime;
		internal static void Advance(float step) {
			unscaledDeltaTime = step;
			deltaTime = step * timeScale;
			time += deltaTime;
		}
		internal static void Reset() { deltaTime = 0f; time = 0f; timeScale = 1f; }
	}

	public static class Random {
		static System.Random rng = new System.Random();
		public static void InitState(int seed) { rng = new System.Random(seed); }
		/// <summary>
		/// NextDouble stays below 1, so value never reaches 1 and Range(float) never returns max,
		/// while Unity includes both ends.
		/// </summary>
		public static float value { get { return (float)rng.NextDouble(); } }
		public static int Range(int min, int max) { return max > min ? rng.Next(min, max) : min; }
		public static float Range(float min, float max) { return min + (max - min) * value; }
	}

	// Keys and axes are what the start's typed input set.
	public static class Input {
		internal static readonly HashSet<string> keys = new HashSet<string>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		/// <summary>
		/// A key name Unity does not know gives false here, while Unity throws an
		/// ArgumentException.
		/// </summary>
		public static bool GetKey(string name) { return keys.Contains(name); }
		public static void SetKey(string name, bool held) { if (held) keys.Add(name); else keys.Remove(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		internal static void Reset() { keys.Clear(); axes.Clear(); }
	}

	public static class Debug {
		public static void Log(object message) { Engine.Write(message == null ? "Null" : message.ToString()); }
		public static void LogError(object message) { Engine.Write("Error: " + message); }
	}

	public enum RuntimePlatform { LinuxPlayer, OSXPlayer, IPhonePlayer, Android }
	public enum SystemLanguage { English, Japanese }

	public static class Application {
		/// <summary>
		/// Always Linux here, while Unity reports the platform the player runs on.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static SystemLanguage systemLanguage {
			get {
				string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
				return lang.StartsWith("ja") ? SystemLanguage.Japanese : SystemLanguage.English;
			}
		}
		public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
		public static void Quit() { Engine.QuitRequested = true; }
	}

	// Persisted in a JSON file: UNITY_PLAYERPREFS names it, else PlayerPrefs.json in the user's data folder.
	public static class PlayerPrefs {
		static Dictionary<string, JsonElement> prefs;
		public static string FilePath {
			get {
				string p = Environment.GetEnvironmentVariable("UNITY_PLAYERPREFS");
				if (!string.IsNullOrEmpty(p)) return p;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "naval-battle", "PlayerPrefs.json");
			}
		}
		static Dictionary<string, JsonElement> Prefs {
			get {
				if (prefs == null) {
					prefs = File.Exists(FilePath)
						? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath))
						: new Dictionary<string, JsonElement>();
				}
				return prefs;
			}
		}
		static void Save() {
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(FilePath)));
			File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}
		// Forgets what was read, so the next call reads the file again (a new run of the player).
		public static void Reload() { prefs = null; }
		/// <summary>
		/// Each set writes the whole file at once, while Unity writes preferences on quit or on
		/// Save.
		/// </summary>
		public static void SetInt(string key, int value) { Prefs[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static void SetString(string key, string value) { Prefs[key] = JsonSerializer.SerializeToElement(value); Save(); }
		public static int GetInt(string key) {
			return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.Number ? e.GetInt32() : 0;
		}
		public static string GetString(string key) {
			return Prefs.TryGetValue(key, out JsonElement e) && e.ValueKind == JsonValueKind.String ? e.GetString() : "";
		}
		public static void DeleteAll() { Prefs.Clear(); Save(); }
	}

	public enum FogMode { Linear, Exponential, ExponentialSquared }

	public static class RenderSettings {
		public static Material skybox { get; set; }
		public static bool fog { get; set; }
		public static Color fogColor { get; set; }
		public static FogMode fogMode { get; set; }
		public static float fogEndDistance { get; set; }
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		// Replaces the scene at the end of the frame; an unregistered name is logged and nothing changes.
		public static void LoadScene(string sceneName) { Engine.RequestLoad(sceneName); }
	}
}
