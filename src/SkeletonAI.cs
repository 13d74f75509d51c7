using UnityEngine;

public class SkeletonAI : MonoBehaviour {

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
	int spookedAdded;
	bool enabled = true;

	void Start(){
		startX = transform.position.x;
		// Each skeleton adds PlayerLove + 1 to Spooked when it starts. For example, with
		// PlayerLove 2 it adds 3. Damaged takes the same amount back.
		spookedAdded = Constants.Instance.PlayerLove + 1;
		Constants.Instance.Spooked += spookedAdded;
	}
	
	
	public void Damaged(){
		if (!enabled) {
			return;
		}
		// Cleared first so a second hit cannot take its points off Spooked again.
		enabled = false;
		GetComponent<ChangeSkin> ().StartChangeSkin (Constants.NONE, null);
		gameObject.SendMessage ("Remove");
		Constants.Instance.Spooked -= spookedAdded;
		Constants.Instance.Task = "Protect the skeletons";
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
				// Heads back toward the spawn x. At exactly startX, Mathf.Sign gives 1.
				walkSpeed = Random.Range(minSpeed,maxSpeed) * (Mathf.Sign(startX - transform.position.x));
			}else{
				walkSpeed = Random.Range(minSpeed,maxSpeed) * (Random.value < 0.5f ? -1 : 1);
			}
			walkTimer = Random.Range(minTime,maxTime);
		} else {
			walkTimer -= Time.deltaTime;
			myActor.Move(walkSpeed * Time.deltaTime,0);
		}
	}
}
