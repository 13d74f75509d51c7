/*
 * Drives the game from standard input. Main registers and loads the menu, then hands each line to
 * Execute until input ends, the game quits or exit is typed. Execute turns a command into held
 * input or a direct call on a script it finds, and advances whole 1/30 s frames through Run before
 * calling Show. Show keeps the last text of every Text component in shown, so each call prints
 * only texts that are new or changed, then one line about the player and what is near it.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Console = System.Console;
using Object = UnityEngine.Object;

/// <summary>
/// The start: does the host's part. It registers the scenes, loads scene 0 and turns typed commands
/// into input and frames of 1/30 s, then prints the UI texts that became visible or changed and a
/// line that stands in for the picture.
/// </summary>
public static class Program {
	const float FRAME = 1f / 30f;
	const string COMMANDS = "Commands: left S, right S, spook, skin, wait S, start, exit, newgame, gamejolt";

	static readonly Dictionary<Text, string> shown = new Dictionary<Text, string>();

	public static void Main(string[] args) {
		Application.isMobilePlatform = args.Contains("--mobile");
		Scenes.Register();
		Application.LoadLevel(0);
		Console.WriteLine(COMMANDS);
		Show();
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null && Execute(line)) {
		}
	}

	/// <summary>
	/// Runs one command and prints what it shows; false once the command was exit.
	/// </summary>
	public static bool Execute(string line) {
		var words = line.Split(new[] { ' ' }, System.StringSplitOptions.RemoveEmptyEntries);
		float seconds;
		// A missing or unreadable number leaves seconds at 0, so "wait" with no number runs no
		// frame, and "left" with no number sets the axis and clears it again without a frame.
		float.TryParse(words.ElementAtOrDefault(1), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		switch (words.FirstOrDefault()) {
		case "left":
			Hold("Horizontal", -1f, "Left", seconds);
			break;
		case "right":
			Hold("Horizontal", 1f, "Right", seconds);
			break;
		case "spook":
			// The press lasts a single frame, then 0.5 s, which is 15 frames, runs with no input
			// held.
			Hold("Fire1", 1f, "Spook", FRAME);
			Run(0.5f);
			break;
		case "skin":
			Hold("Fire2", 1f, "Skin", FRAME);
			Run(0.5f);
			break;
		case "wait":
			Run(seconds);
			break;
		case "start":
			Click<MainMenuScript>(menu => menu.StartGame());
			break;
		case "exit":
			Click<MainMenuScript>(menu => menu.ExitGame());
			// Returning false here skips Show and ends Main's loop.
			return false;
		case "newgame":
			Click<GenerateSpookyWorld>(world => world.newGame());
			break;
		case "gamejolt":
			Click<GamejoltButton>(button => button.ShowScoreboard());
			break;
		default:
			// An unknown or empty line reprints the command list and skips Show.
			Console.WriteLine(COMMANDS);
			return true;
		}
		Show();
		return true;
	}

	/// <summary>
	/// Holds an axis at a value, or on mobile a touch on the named on-screen button, for some seconds.
	/// </summary>
	static void Hold(string axis, float value, string button, float seconds) {
		// The button is found by object name. On mobile, when no object has that name, no touch is
		// set and the frames run with no input.
		var b = Engine.Objects.FirstOrDefault(o => o.name == button);
		if (!Application.isMobilePlatform)
			Input.axes[axis] = value;
		else if (b)
			Input.touches = new[] { new Touch { position = new Vector2(b.transform.position.x, b.transform.position.y) } };
		Run(seconds);
		// Both kinds of input are cleared after the frames, so nothing stays held into the next
		// command.
		Input.axes.Clear();
		Input.touches = new Touch[0];
	}

	static void Run(float seconds) {
		// Seconds are rounded to whole frames: 0.5 s gives 15 frames and 0.01 s gives 0, so a time
		// under half a frame runs nothing.
		for (int i = Mathf.RoundToInt(seconds / FRAME); i > 0; i--)
			Engine.Frame(FRAME);
	}

	/// <summary>
	/// Acts on the first active object that holds a T, then runs one frame. When there is none,
	/// nothing happens.
	/// </summary>
	static void Click<T>(System.Action<T> click) where T : Component {
		var target = Object.FindObjectOfType<T>();
		if (target) {
			click(target);
			Run(FRAME);
		}
	}

	static void Show() {
		foreach (var t in Engine.Objects.Select(o => o.GetComponent<Text>()).Where(t => t != null)) {
			// A hidden object or a disabled Text counts as empty. Empty text is recorded but never
			// printed, so the text prints again once it reappears.
			var text = t.gameObject.activeInHierarchy && t.enabled ? t.text : "";
			string before;
			if (text != "" && (!shown.TryGetValue(t, out before) || before != text))
				Console.WriteLine(t.gameObject.name + ": " + text.TrimEnd('\n').Replace("\n", " | "));
			shown[t] = text;
		}

		GameObject me = null;
		var menuHuman = Object.FindObjectOfType<Human>();
		// The player in Constants comes first. Menu builds no Constants, so in the menu the first
		// Human is used, and with neither nothing more is printed.
		if (Constants.Instance && Constants.Instance.Player)
			me = Constants.Instance.Player;
		else if (menuHuman)
			me = menuHuman.gameObject;
		if (!me)
			return;
		float x = me.transform.position.x;
		// Keeps active objects within 5 units on x that are spookable or tagged SKIN and have an
		// enabled SpriteRenderer, sorted left to right. Each shows its signed offset, so an object
		// at 7.25 with the player at 5 reads +2.25.
		var near = Engine.Objects.Where(o => o != me && o.activeInHierarchy && (o.GetComponent<Spookable>() || o.tag == "SKIN")
				&& o.GetComponent<SpriteRenderer>().enabled && Mathf.Abs(o.transform.position.x - x) <= 5f)
			.OrderBy(o => o.transform.position.x)
			.Select(o => o.name + " " + (o.transform.position.x - x).ToString("+0.00;-0.00;+0.00", CultureInfo.InvariantCulture)).ToList();
		var camera = Object.FindObjectOfType<TrackPlayer>();
		Console.WriteLine(me.name + " at " + x.ToString("0.00", CultureInfo.InvariantCulture)
			+ " facing " + (me.transform.rotation.eulerAngles.y > 90f ? "left" : "right")
			+ (camera ? ", camera at " + camera.transform.position.x.ToString("0.00", CultureInfo.InvariantCulture) : "")
			+ "; near: " + (near.Count > 0 ? string.Join(", ", near) : "nobody"));
	}
}
