using UnityEngine;

public class StickToGrid : MonoBehaviour {

	public float PIXEL_SIZE = 100;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		var pos = transform.position;
		// Snaps x and y to multiples of 1/PIXEL_SIZE. With 100, 1.2345 becomes 1.23. Depth is
		// kept.
		transform.position = new Vector3(Mathf.RoundToInt(pos.x*PIXEL_SIZE)/PIXEL_SIZE, 
		                                  Mathf.RoundToInt(pos.y*PIXEL_SIZE)/PIXEL_SIZE,
		                                  pos.z);
	}
}
