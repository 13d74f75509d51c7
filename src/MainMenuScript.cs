using UnityEngine;

public class MainMenuScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	public void StartGame(){
		// Scene index 1 is the game level.
		Application.LoadLevel (1);
	}

	public void ExitGame (){
		Application.Quit ();
	}

	// Update is called once per frame
	void Update () {
		// Fires only when the axis reaches full press.
		if (Input.GetAxis ("Fire1") >= 1)
			StartGame ();
	}
}
