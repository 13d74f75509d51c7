/*
 * Moves a sprite in world units, snaps its drawn position to a pixel grid, sets the animator's
 * speed and turns the sprite to face its horizontal direction of travel.
 */
using UnityEngine;

public class Actor : MonoBehaviour {
	Vector3 pos;

	public Animator myAnimation;

	bool waitForAnimation;

	public float PIXEL_SIZE = 100f;

	// Use this for initialization
	void Start () {
		pos = new Vector3(transform.position.x,transform.position.y,transform.position.z);
	}

	public void Move(float x, float y){
		pos.x += x;
		pos.y += y;

		// With PIXEL_SIZE 100, a pos.x of 1.234 renders at 1.23, while pos keeps 1.234 so small
		// steps still add up.
		transform.position = new Vector3(Mathf.RoundToInt(pos.x * PIXEL_SIZE) / PIXEL_SIZE , Mathf.RoundToInt(pos.y * PIXEL_SIZE) / PIXEL_SIZE , pos.z);

		myAnimation.SetFloat("speed",Mathf.Abs(x));

		// Rotates 180 degrees about Y when moving left while not already at 180, or moving right
		// while not at 0.
		if (x < 0 && shouldRotate(transform.rotation.eulerAngles.y,180)){
			transform.Rotate(0,180,0);
		} else if (x > 0 && shouldRotate(transform.rotation.eulerAngles.y,0)){
			transform.Rotate(0,180,0);
		}
	}

	bool shouldRotate(float x, float y){
		return  Mathf.Abs(x-y) > 0.1;
	}

	public bool WaitForAnimation{
		get{
			return waitForAnimation;
		}
		set{
			waitForAnimation = value;
		}
	}

	 public void AnimationDone(){
		Debug.Log("Animation done");
		waitForAnimation = false;
	 }
}
