/*
 * Singleton that shows achievement popups by writing the name and points into a text field and
 * firing the animator's achievement trigger.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIAnimator : MonoBehaviour {
	Animator animator;
	public Text text;

	static GUIAnimator instance;

	public static GUIAnimator Instance {
		get {
			return instance;
		}
	}

	// Use this for initialization
	void Start () {
		// Instance stays null until this Start has run.
		instance = this;
		animator = GetComponent<Animator>();
	}

	public void Achivment(string text, int score){
		this.text.text = text + " +" + score;
		animator.SetTrigger("achievement");
	}

	public void Score(){

	}
	
}
