/*
 * Moves an actor by horizontal input each frame and triggers the ChangeSkin animation on Fire1.
 */
using UnityEngine;

public class Human : MonoBehaviour {

	public Actor myActor;
	public Animator myAnimation;

	bool active = true;

	void Update () {
		if (!active) {
			return;
		}
		myActor.Move (Input.GetAxis ("Horizontal") * Time.deltaTime,0);
		if (Input.GetAxis ("Fire1") >= 1) {
			myAnimation.SetTrigger ("ChangeSkin");
		}

	}
}
