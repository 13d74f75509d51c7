using System;
using System.IO;
using System.Linq;
using GameJolt.API.Core;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test at the menu as the program does, with no user signed in and empty tables, and
/// types commands as a person would.
/// </summary>
public abstract class Play {
	readonly StringWriter output = new StringWriter();

	protected Play() {
		Console.SetOut(output);
		Environment.SetEnvironmentVariable("GAMEJOLT_USER", null);
		GameJolt.API.Manager.Instance.CurrentUser = null;
		Tables.Scores.Clear();
		Tables.UserTrophies.Clear();
		Achievement.resetAchievements();
		Application.isMobilePlatform = false;
		Application.quit = false;
		Scenes.Register();
		Application.LoadLevel(0);
	}

	protected string Type(params string[] commands) {
		output.GetStringBuilder().Clear();
		foreach (var command in commands)
			Program.Execute(command);
		return output.ToString();
	}

	/// <summary>
	/// The level with its world generation off, so that a test places the people it needs.
	/// </summary>
	protected string Level() {
		Application.LoadLevel(1);
		Object.FindObjectOfType<GenerateSpookyWorld>().enabled = false;
		return Type("wait 0.1");
	}

	protected static GameObject Place(GameObject prefab, float x) {
		var go = (GameObject)Object.Instantiate(prefab, new Vector3(x, 0f, 0f), Quaternion.identity);
		go.SetActive(true);
		return go;
	}

	protected static Constants Game {
		get { return Constants.Instance; }
	}

	protected static GameObject[] Visible(string name) {
		return Engine.Objects.Where(o => o.name == name && o.activeInHierarchy && o.GetComponent<SpriteRenderer>().enabled).ToArray();
	}

	protected static bool Shown(GameObject go) {
		return go && go.GetComponent<SpriteRenderer>().enabled;
	}
}
