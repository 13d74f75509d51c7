/*
 * Wanders an actor at random. Whenever the timer runs out, it picks a new speed and duration, then
 * moves at that speed until the timer expires again. OverSpooked turns it off for good, starts a
 * skin change, calls KilledBySpook and sends Remove.
 */
using UnityEngine;

public class HumanAI : MonoBehaviour {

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
	bool enabled = true;

	public void Spooked(float deltaSpook){
		if (!enabled) {
			return;
		}
	}

	public void OverSpooked(float deltaSpook){
		if (!enabled) {
			return;
		}
		enabled = false;
		GetComponent<ChangeSkin> ().StartChangeSkin (Random.Range(0, 2), null);

		Constants.Instance.KilledBySpook ();
		gameObject.SendMessage ("Remove");
	}

	void Start(){
		startX = transform.position.x;
	}

	
	// Update is called once per frame
	void Update () {
		if (!enabled) {
			return;
		}
		if (walkTimer <= 0) {
			if (Random.value < restChance) {
				walkSpeed = 0;
			} else if(Random.value < stayChance){
				// Walks back toward the starting x. Mathf.Sign returns 1 when the actor is exactly
				// at startX, so from there it walks right.
				walkSpeed = Random.Range(minSpeed,maxSpeed) * (Mathf.Sign(startX - transform.position.x));
			}else{
				walkSpeed = Random.Range(minSpeed,maxSpeed) * (Random.value < 0.5f ? -1 : 1);
			}
			// The frame that picks a new speed does not move the actor; moving starts on the next
			// frame.
			walkTimer = Random.Range(minTime,maxTime);
		} else {
			walkTimer -= Time.deltaTime;
			myActor.Move(walkSpeed * Time.deltaTime,0);
		}
	}

	public void Damaged(){
	}

	public void Loved(){
	}
}
