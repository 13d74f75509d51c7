/*
 * Replaces this placeholder with an active copy of a random entry in _bases, shifted on z by up to
 * _randomZ either way.
 */
using UnityEngine;

public class SpawnRandomWhenStart : MonoBehaviour
{
	public GameObject[] _bases;
	public float _randomZ;
	// Use this for initialization
	void Start ()
	{
		var offset = new Vector3 (0f, 0f, Random.Range (-1f, 1f) * _randomZ);
		// Integer Random.Range excludes its max, so any index of _bases can be picked.
		var grass = Instantiate(_bases[Random.Range(0, _bases.Length)], transform.position + offset, transform.rotation) as GameObject;
		grass.SetActive (true);
		Destroy (gameObject);
	}
	
}
