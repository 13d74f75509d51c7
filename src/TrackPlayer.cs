/*
 * Each frame eases this object toward the player by a _speed-scaled fraction.
 */
using UnityEngine;

public class TrackPlayer : MonoBehaviour {

	public float _speed;

	void Update () {
		if (Constants.Instance.Player)	transform.position = Vector3.Lerp (transform.position, Constants.Instance.Player.transform.position, _speed * Time.deltaTime);
	}
}
