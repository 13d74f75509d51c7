/*
 * Lazily created plain singleton that keeps a set of registered Spookable objects and answers
 * range queries on them.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GameManager {
	private static GameManager instance = null;

	public static GameManager Instance {
		get {
			if(null == instance) {
				instance = new GameManager();
			}
			return instance;
		}
	}

	/// <summary>
	/// A set, so registering the same object twice keeps one entry.
	/// </summary>
	HashSet<Spookable> spookable = new HashSet<Spookable>();
	
	public void AddSpookable(Spookable s){
		spookable.Add(s);
	}
	
	public void RemoveSpookable(Spookable s){
		spookable.Remove(s);
	}

	/// <summary>
	/// Compares only x positions, e.g. x 5 and r 2 include objects from 3 through 7, and returns a
	/// new set each call.
	/// </summary>
	public ICollection<Spookable> getSpookablesInRange(float x, float r){
		HashSet<Spookable> s = new HashSet<Spookable>();
		
		foreach(Spookable ss in spookable){
			if (Mathf.Abs(ss.gameObject.transform.position.x - x) <= r){
				s.Add(ss);
			}
		}
		
		return s;
	}
}
