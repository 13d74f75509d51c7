/*
 * Spawns copies of effect prefabs held on the Constants singleton at this object's position, with
 * no rotation, and activates each copy after creating it. These methods rely on Constants.Instance
 * already being set by its Start.
 */
using UnityEngine;

public class EffectSpawner : MonoBehaviour {
	public void LargeSpook(){
		GameObject o = Object.Instantiate(Constants.Instance._LargeSpook,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
	
	public void SmallSpook(){
		GameObject o = Object.Instantiate(Constants.Instance._SmallSpook,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
	
	public void Kiss(){
		GameObject o = Object.Instantiate(Constants.Instance._Heart,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
	
	public void InLove(){
		// Setting Task also refreshes the status text through its setter.
		Constants.Instance.Task = "You are in love";
		GameObject o = Object.Instantiate(Constants.Instance._InLove,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
	
	public void AttackEffect(){
		GameObject o = Object.Instantiate(Constants.Instance._Attack,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
	
	public void HolyAttackEffect(){
		GameObject o = Object.Instantiate(Constants.Instance._HolyDamage,transform.position,Quaternion.identity) as GameObject;
		o.SetActive(true);
	}
}
