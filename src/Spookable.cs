/*
 * Holds a spook meter that starts full, regenerates each frame up to _MaxSpook, and reports
 * changes by messages to its own object. It registers with GameManager on start and unregisters on
 * Remove or destruction.
 */
using UnityEngine;

public class Spookable : MonoBehaviour {

	public Animator _animator;

	public float _MaxSpook;
	public float _SpookRegen;

	private float currentSpook = 0.0f;


	public float Spook {
		get {
			return currentSpook;	
		}	
		set{
			if (_MaxSpook == 0f)
				return;
			// Crossing from positive to zero or below sends OverSpooked with the negative change
			// and pins the meter at 0.
			if (value <= 0.0f && currentSpook > 0.0f) {
				gameObject.SendMessage ("OverSpooked", value - currentSpook);
				currentSpook = 0.0f;
			} else if (value != currentSpook) {
				gameObject.SendMessage ("Spooked", value - currentSpook);
				// Example: with max 10, a value of 10.3 after regen is stored as 10.
				currentSpook = Mathf.Min (value, _MaxSpook);
				if (_animator != null)
					_animator.SetFloat ("spookLeft", currentSpook);
			}
		}
	}

	public void Love() {
		gameObject.SendMessage ("Loved");
	}
	
	public void Damage() {
		gameObject.SendMessage ("Damaged");
	}

	// Use this for initialization
	void Start () {
		currentSpook = _MaxSpook;
		GameManager.Instance.AddSpookable (this);
	}
	
	// Update is called once per frame
	void Update () {
		Spook += Time.deltaTime * _SpookRegen;
	}

	public void Remove(){
		GameManager.Instance.RemoveSpookable (this);
	}
	void OnDestroy(){
		GameManager.Instance.RemoveSpookable (this);
	}
}
