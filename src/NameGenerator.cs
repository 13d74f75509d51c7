/*
 * Picks the player's display name at start and writes it into the intro text. It uses the
 * signed-in Game Jolt user's name, or else a random name built from three word lists.
 */
using UnityEngine;
using UnityEngine.UI;
using GameJolt.API;
using GameJolt.API.Core;
using GameJolt.API.Objects;

public class NameGenerator : MonoBehaviour {
	public string[] anonName1;
	public string[] anonName2;
	public string[] anonName3;

	public string currentName;

	Text IntroText;

	string RandomName(){
		// The first two parts are joined with a space and the third with none; Trim removes outer
		// spaces left by empty parts.
		return (anonName1[Random.Range(0,anonName1.Length)] + " " + anonName2[Random.Range(0,anonName2.Length)] + anonName3[Random.Range(0,anonName3.Length)]).Trim();
	}

	string Usename(){
		User user = Manager.Instance.CurrentUser;
		if (user != null)
			return user.Name;

		return null;
	}

	// Use this for initialization
	void Start () {
		IntroText = GetComponent<Text>();
		// Constants reads currentName at game end for the score submission and game-over text.
		currentName = Usename();
		if (currentName == null)
			currentName = RandomName();
		IntroText.text = "The adventures of\n" + currentName;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
