/*
 * Runs a small state machine for a character that waits in place until it is Spooked with a
 * negative amount, then jumps and follows the player. While following, it counts itself in
 * HaremSize, walks toward the player at maxSpeed, and triggers a kiss once within 0.05 units
 * unless PlayerLove has reached _MAXLOVE. Actor.WaitForAnimation pauses the following and love
 * states between animations.
 */
using UnityEngine;

public class XTan : MonoBehaviour {

	public Actor myActor;

	float walkTimer;
	float walkSpeed;
	public float minSpeed;
	public float maxSpeed;
	public float restChance;
	public float minTime;
	public float maxTime;
	public float stayChance;
	float startX;
	public XTanState state;
	public bool isFollowingPlayer;
	bool enabled = true;

	public enum XTanState
	{
		Start,
		MakingLove,
		FollowingPlayer}
	;

	public void Spooked(float deltaSpook){
		if (!enabled) {
			return;
		}
		// Only a negative spook in the Start state starts following; a spook in any other state
		// changes nothing.
		if (deltaSpook < 0 && state == XTanState.Start) {
			state = XTanState.FollowingPlayer;
			GetComponent<Animator>().SetTrigger("Jump");
			Constants.Instance.Task = "She seems to like you";
			Constants.STATE = Constants.GameState.Stalked;
			myActor.WaitForAnimation = true;
		}
	}
	
	public void OverSpooked(float deltaSpook){
		if (!enabled) {
			return;
		}
	}
	
	void Start(){
		startX = transform.position.x;
	}
	
	
	// Update is called once per frame
	void Update () {
		if (!enabled) {
			return;
		}
		// Update based on state
		switch (state) {
		case XTanState.Start:
			tag = "Xtan";
			myActor.Move(0,0);
			break;
			
		case XTanState.FollowingPlayer:
			tag = "Skeleton";
			if(myActor.WaitForAnimation){
				Debug.Log("Wait for animation");
				break;
			}
			// If player is null or not skeleton, stop
			if(Constants.Instance.Player == null ||
			   Constants.Instance.Player.GetComponent<PlayerController>()._currentType != Constants.SKELETON){
				// isFollowingPlayer keeps HaremSize counted once: it rises on the first frame of
				// following and falls once when the player is lost or Damaged runs.
				if(isFollowingPlayer){
					isFollowingPlayer = false;
					Constants.Instance.HaremSize -=1;
				}
				state = XTanState.Start;
				break;
			}else{
				if(!isFollowingPlayer){
					isFollowingPlayer = true;
					Constants.Instance.HaremSize +=1;
				}
				
				float distance = Constants.Instance.Player.transform.position.x - transform.position.x;
				
				// For example, with the player at x 3 and this character at x 1, distance is 2, so
				// it steps right by maxSpeed times deltaTime.
				if(Mathf.Abs(distance) > 0.05f){
					Debug.Log("Stalk");
					myActor.Move((maxSpeed * Time.deltaTime) * Mathf.Sign(distance),0);
				}else{
					if(Constants.Instance.PlayerLove < Constants.Instance._MAXLOVE){
						Debug.Log("Kiss");
						myActor.Move(0,0);
						GetComponent<Animator>().SetTrigger("Kiss");
						myActor.WaitForAnimation = true;
					}else{
						myActor.Move(0,0);
					}
				}
			}
			break;
			
		case XTanState.MakingLove:
			if(myActor.WaitForAnimation){
				break;
			}
			GetComponent<Animator>().SetTrigger("Kiss");
			break;
		}
	}

	public void Damaged(){
		if (!enabled) {
			return;
		}
		enabled = false;
		
		if (isFollowingPlayer) {
			isFollowingPlayer = false;
			Constants.Instance.HaremSize -=1 ;
		}
		
		GetComponent<ChangeSkin> ().StartChangeSkin (Constants.SKELETON, null);
		gameObject.SendMessage ("Remove");
	}

	public void Loved(){
		
	}
}
