/*
 * Moves a character along x toward the nearest active spookable tagged _LookingAfter within
 * _LookRange, and triggers an attack once within _LookingAfterStalkRange. When over-spooked it
 * stops itself, changes skin to the human look and sends Remove.
 */
using UnityEngine;

public class KnightScript : MonoBehaviour {

	public string _LookingAfter;
	public float _LookingAfterStalkRange;

	public float _Speed;

	public float _LookRange;

	private Actor myActor;

	public void Spooked(float deltaSpook) {
		if (!enabled)
			return;
	}
	
	public void OverSpooked(float deltaSpook) {
		if (!enabled)
			return;
		enabled = false;
		GetComponent<ChangeSkin> ().StartChangeSkin (Constants.HUMAN, null);
		// Spookable answers Remove by unregistering itself from GameManager.
		gameObject.SendMessage ("Remove");
	}

	// Use this for initialization
	void Start () {
		myActor = GetComponent<Actor>();
	}

	float Distance(Vector3 v1, Vector3 v2)
	{
		// Only horizontal separation counts; y and z are ignored.
		return Mathf.Abs(v1.x - v2.x);
	}
	
	// Update is called once per frame
	void Update () {
		if (!enabled)
			return;
	
		// While an attack animation is pending, the knight neither searches nor moves.
		if (myActor.WaitForAnimation) {
			return;
		}


		GameObject closest = null;
		float distance = float.MaxValue;
		var position = transform.position;
		foreach (var spook in GameManager.Instance.getSpookablesInRange(transform.position.x,_LookRange)){
			var go = spook.gameObject;

			float curDistance = Distance(go.transform.position, transform.position);
			if (curDistance < distance && go.activeInHierarchy && go.tag == _LookingAfter) {
				closest = go;
				distance = curDistance;
			}
		}

		if (closest == null) {
			myActor.Move (0, 0);
			return;
		}

		float delta = (closest.transform.position.x - position.x);
		if (Mathf.Abs(delta) > _LookingAfterStalkRange) {
			myActor.Move(_Speed * Time.deltaTime * Mathf.Sign(delta), 0);
		} else {
			GetComponent<Animator>().SetTrigger("attack");
			// This makes the check above skip every later Update until the flag is cleared.
			myActor.WaitForAnimation = true;
		}
	}

	public void Damaged(){
	}
	public void Loved(){
	}
}
