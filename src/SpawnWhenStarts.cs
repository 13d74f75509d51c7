/*
 * Replaces this placeholder with an active copy of _base at the same position and rotation.
 */
using UnityEngine;

public class SpawnWhenStarts : MonoBehaviour {
	public GameObject _base;
	// Use this for initialization
	void Start () {
		var initialized = Instantiate(_base,transform.position,transform.rotation) as GameObject;
		initialized.SetActive(true);
		Destroy(gameObject);
	}

}
