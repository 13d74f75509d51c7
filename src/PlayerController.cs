/*
 * Turns keyboard input, or on-screen buttons on mobile platforms, into movement, spooking and skin
 * changes for the player, whose form is held in _currentType. Each Update refreshes the prompt
 * images, moves the actor, then acts by form: a skeleton can spook or take a tagged SKIN within
 * _DistanceToSkin, and a human can turn back into a skeleton. Starting a skin change stops further
 * updates. Damaged on a skeleton does the same and ends the game.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour {

	public int _currentType;
	public Animator myAnimation;
	public Actor myActor;
	public float _DistanceToSkin;
	public GameObject _PlayerSkeleton;
	public GameObject _PlayerHuman;
	public Animator _CameraAnimator;

	public MobileButton left;
	public MobileButton right;
	public MobileButton spook;
	public MobileButton skin;

	public Achievement hiddenSkellington;

	public UnityEngine.UI.Image ChangeSkinImage;
	public UnityEngine.UI.Image SpookImage;
	public UnityEngine.UI.Text spookZ;
	public UnityEngine.UI.Text skinX;

	bool enabled = true;

	void Start(){
		Constants.Instance.Player = gameObject;
	}

	void Loved(){
		// Only the first love switches the game state to InLove and sends InLove; later calls just
		// raise PlayerLove.
		if (Constants.Instance.PlayerLove == 0) {

			Constants.STATE = Constants.GameState.InLove;
			gameObject.SendMessage("InLove");
		}
		Constants.Instance.PlayerLove += 1;
	}
	
	public void Damaged(){
		// Only a skeleton that is still enabled can be killed; a human is unaffected.
		if (!enabled || _currentType != Constants.SKELETON) {
			return;
		}
		enabled = false;
		GetComponent<ChangeSkin> ().StartChangeSkin (Constants.NONE, null);
		gameObject.SendMessage ("Remove");
		Constants.STATE = Constants.GameState.EndGame;
		Constants.Instance.Player = null;
		_CameraAnimator.SetTrigger ("endGame");
	}

	float getMovement(){
		if (!Application.isMobilePlatform) {
			return Input.GetAxis ("Horizontal");
		}
		// Holding left and right together cancels out to 0.
		float movement = 0;
		if (left.pressed) {
			movement -= 1;
		}
		if (right.pressed) {
			movement += 1;
		}
		return movement;
	}

	bool shouldSpook(){
		if (!Application.isMobilePlatform) {
			return Input.GetAxis ("Fire1") >= 1;
		}
		return spook.pressed;
	}

	bool shouldChangeSkin(){
		if (!Application.isMobilePlatform) {
			return Input.GetAxis ("Fire2") >= 1;
		}
		return skin.pressed;
	}
	public void updateGUI(){
		SpookImage.enabled = _currentType == Constants.SKELETON;
		spookZ.enabled = _currentType == Constants.SKELETON;
		ChangeSkinImage.enabled = _currentType == Constants.HUMAN;
		skinX.enabled = _currentType == Constants.HUMAN;
		// A non-human near any SKIN still sees the change-skin prompt.
		if (_currentType != Constants.HUMAN) {
			GameObject[] skins = GameObject.FindGameObjectsWithTag ("SKIN");
			foreach (GameObject skin in skins) {
				if (Mathf.Abs (skin.transform.position.x - transform.position.x) < _DistanceToSkin) {
					ChangeSkinImage.enabled = true;
					skinX.enabled = true;
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (!enabled) {
			return;
		}
		updateGUI ();
		float movement = getMovement ();
		
		myActor.Move (movement * Time.deltaTime,0);
		if (_currentType == Constants.SKELETON) {
			if (shouldSpook ()) {
				myAnimation.SetTrigger ("spook");
			}

			if (shouldChangeSkin ()) {
				GameObject[] skins = GameObject.FindGameObjectsWithTag ("SKIN");
				foreach(GameObject skin in skins){
					if (Mathf.Abs (skin.transform.position.x - transform.position.x) < _DistanceToSkin) {
						GetComponent<ChangeSkin> ().StartChangeSkin (Constants.HUMAN, _PlayerHuman);
						// Only the first SKIN in range is used. The break stops the loop, and
						// Destroy waits 0.3 seconds before removing the skin.
						enabled = false;
						hiddenSkellington.GiveAchievement();
						Destroy (skin, 0.3f);
						break;
					}
				}
			}
		} else if (_currentType == Constants.HUMAN) {
			if (shouldChangeSkin ()) {
				GetComponent<ChangeSkin> ().StartChangeSkin (Constants.SKELETON, _PlayerSkeleton);
				// From here on Update returns early; nothing in this class sets enabled back to
				// true.
				enabled = false;
			}
		}
	}
}
