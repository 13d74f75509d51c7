/*
 * Applies a one-time effect on creation: each spookable within _Range on x loses _Spookyness and
 * may be loved or damaged. Remove destroys the effect after a delay.
 */
using UnityEngine;

public class SpecialEfect : MonoBehaviour {

	public float _Spookyness;
	public float _Range;

	public bool _Love;
	public bool _Damage;

	// Use this for initialization
	void Start () {
		if (_Range == 0.0f)
			return;
		foreach (var spook in GameManager.Instance.getSpookablesInRange(transform.position.x,_Range)){
			spook.Spook -= _Spookyness;
			if(_Love)
				spook.Love();
			if(_Damage)
				spook.Damage();
		}
	}

	public void Remove(float delay){
		Destroy(gameObject, delay);
	}
}
