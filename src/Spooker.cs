using UnityEngine;

public class Spooker : MonoBehaviour {

	public Vector3 _spookSpawnAdjustment;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Every spookable within 1 unit on x loses 10, then the large spook effect is spawned at the
	/// offset.
	/// </summary>
	public void Spook(){

		foreach (var spook in GameManager.Instance.getSpookablesInRange(transform.position.x,1f)){
			spook.Spook -= 10f;
		}
		
		var go = Instantiate(Constants.Instance._LargeSpook, transform.position + _spookSpawnAdjustment, Quaternion.identity) as GameObject;
		go.SetActive(true);
	}
	}
