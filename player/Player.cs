// The start's typed commands, in place of touches on the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

/// <summary>
/// Each public method returns its answer as text and never writes to the console; Program prints
/// what Boot and Execute return.
/// </summary>
public static class Player {
	/// <summary>
	/// Printed for the help command and after an unknown command.
	/// </summary>
	public const string Help =
		"commands: press <object> <handler> | type <object> <text> | toggle <object> on|off | key <name> down|up\n" +
		"          axis <name> <value> | closead | wait <seconds> | texts | text <object> | scene | help | quit";

	// A new run of the player: the scene list, the seed, and the first scene with its first frame.
	public static string Boot(int seed) {
		// Reset empties the scene list too, so Register has to come after it and before LoadScene.
		Engine.Reset();
		PlayerPrefs.Reload();
		// Seeded before the first scene is built, so no script's Awake or Start has drawn from
		// Random yet.
		UnityEngine.Random.InitState(seed);
		Scenes.Register();
		// LoadScene runs the scene's build and then Awake on its root objects; Frame then runs the
		// first Start and Update, so the listed texts are those after one frame.
		Engine.LoadScene("start v0 r0");
		Engine.Frame();
		return "scene: " + Engine.ActiveScene + "\n" + Texts(null);
	}

	public static void Wait(float seconds) {
		// Example with the 1/30 s step: wait 1 gives 30 - 0.0001, so 30 frames, where float
		// rounding alone could give 31; wait 0.05 gives 2 frames; zero or a negative time gives
		// none.
		int frames = (int)Math.Ceiling(seconds / Engine.FrameStep - 1e-4);
		for (int i = 0; i < frames && !Engine.QuitRequested; i++) Engine.Frame();
	}

	/// <summary>
	/// Expects at least one word: Split of a blank line gives an empty list and words[0] would
	/// throw, so Program skips blank lines before calling.
	/// </summary>
	public static string Execute(string line) {
		List<string> words = Split(line);
		string verb = words[0].ToLowerInvariant();
		// Kept to notice below whether the command changed the scene.
		string scene = Engine.ActiveScene;
		string answer;
		switch (verb) {
			case "press":
				if (words.Count < 3) return "usage: press <object> <handler>";
				// The last word is the handler and every word between is the object name, so
				// "press big panel Go" presses "big panel" with handler Go, without quotes.
				string handler = words[words.Count - 1];
				string objectName = string.Join(" ", words.Skip(1).Take(words.Count - 2));
				GameObject target = Active(objectName);
				if (target == null) return "no active object named '" + objectName + "'";
				// Press calls that public parameterless method on every script of the object and
				// is false only when none has it.
				if (!Engine.Press(target, handler)) return "'" + objectName + "' has no handler " + handler;
				// One frame, so a scene load or object the handler asked for is carried out before
				// the answer.
				Engine.Frame();
				answer = "pressed " + objectName + " " + handler;
				break;
			case "type":
				if (words.Count < 2) return "usage: type <object> <text>";
				GameObject field = Active(words[1]);
				if (field == null) return "no active object named '" + words[1] + "'";
				// Everything after the object name, joined by single spaces; quote the text to
				// keep runs of spaces.
				field.GetComponent<InputField>().text = string.Join(" ", words.Skip(2));
				Engine.Frame();
				answer = "typed into " + words[1];
				break;
			case "toggle":
				if (words.Count < 3) return "usage: toggle <object> on|off";
				GameObject toggle = Active(words[1]);
				if (toggle == null) return "no active object named '" + words[1] + "'";
				// Any word but "on" turns it off, and the answer then says "off".
				toggle.GetComponent<Toggle>().isOn = words[2] == "on";
				Engine.Frame();
				answer = words[1] + " is " + (words[2] == "on" ? "on" : "off");
				break;
			case "key":
				if (words.Count < 3) return "usage: key <name> down|up";
				// No frame is run: the key takes effect in the next frame made by another command
				// or a wait. Any word but "down" means up.
				Input.SetKey(words[1], words[2] == "down");
				answer = "key " + words[1] + " " + words[2];
				break;
			case "axis":
				// The count is checked first, so words[2] is read only when it exists; the
				// invariant culture makes "0.5" parse on any system locale.
				if (words.Count < 3 || !float.TryParse(words[2], NumberStyles.Float, CultureInfo.InvariantCulture, out float v)) return "usage: axis <name> <value>";
				Input.SetAxis(words[1], v);
				answer = "axis " + words[1] + " = " + v.ToString(CultureInfo.InvariantCulture);
				break;
			case "closead":
				if (!Advertisement.isShowing) return "no ad is playing";
				// Close only marks the ad; its result callback comes from the ad's frame hook,
				// hence the frame after it.
				Advertisement.Close();
				Engine.Frame();
				answer = "the ad was closed";
				break;
			case "wait":
				if (words.Count < 2 || !float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float s)) return "usage: wait <seconds>";
				Wait(s);
				answer = "waited " + s.ToString(CultureInfo.InvariantCulture) + " s" + (Advertisement.isShowing ? " (an ad is playing)" : "");
				break;
			case "texts":
				// These verbs return at once and skip the scene and quit checks below.
				return Texts(null);
			case "text":
				return words.Count < 2 ? "usage: text <object>" : Texts(string.Join(" ", words.Skip(1)));
			case "scene":
				return "scene: " + Engine.ActiveScene;
			case "quit":
				Application.Quit();
				return "quit";
			case "help":
				return Help;
			default:
				return "unknown command '" + verb + "'\n" + Help;
		}
		// A load asked for during a frame is done at that frame's end, with Awake but no Start;
		// the extra frame gives the new scene its Start and first Update.
		if (Engine.ActiveScene != scene) {
			Engine.Frame();
			answer += "\nscene: " + Engine.ActiveScene;
		}
		// Program stops reading commands once this is set.
		if (Engine.QuitRequested) answer += "\nthe game quits";
		return answer;
	}

	// The active Text objects with something to show, or the one of that name.
	public static string Texts(string name) {
		var sb = new StringBuilder();
		foreach (var go in Engine.Objects) {
			// With no name every active object is looked at; with a name each active object of
			// that name is, so duplicates are all listed.
			if (!go.activeInHierarchy || (name != null && go.name != name)) continue;
			// A named object's text shows even when empty, so it can be told apart from a missing
			// one; line breaks become " | " to keep one line per Text.
			foreach (var t in go.GetComponents<Text>())
				if (t.enabled && (t.text.Length > 0 || name != null))
					sb.Append(go.name).Append(": ").Append(t.text.Replace("\n", " | ")).Append('\n');
		}
		return sb.Length == 0 ? (name == null ? "(no text)" : "no active text named '" + name + "'") : sb.ToString().TrimEnd('\n');
	}

	// The active object of that name, or null (no blank object is made, unlike GameObject.Find).
	public static GameObject Active(string name) {
		// The first match in creation order, so of two active objects with one name the older
		// wins.
		return Engine.Objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
	}

	/// <summary>
	/// A double quote toggles quoting and is dropped, so `type f "a  b"` gives type, f and "a  b";
	/// an unclosed quote runs to the end of the line, and "" alone adds no word.
	/// </summary>
	static List<string> Split(string line) {
		var words = new List<string>();
		var current = new StringBuilder();
		bool quoted = false;
		foreach (char c in line.Trim()) {
			if (c == '"') { quoted = !quoted; continue; }
			if (char.IsWhiteSpace(c) && !quoted) {
				if (current.Length > 0) { words.Add(current.ToString()); current.Clear(); }
				continue;
			}
			current.Append(c);
		}
		if (current.Length > 0) words.Add(current.ToString());
		return words;
	}
}
