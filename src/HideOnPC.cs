using UnityEngine;

public class HideOnPC : MonoBehaviour {
	public bool showOnPC;

	// Use this for initialization
	void Start () {
		// This object stays active only where showOnPC matches the platform: set means PC only,
		// unset means mobile only.
		if (Application.isMobilePlatform && showOnPC) {
			gameObject.SetActive(false);
		} else if (!Application.isMobilePlatform && !showOnPC){
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
