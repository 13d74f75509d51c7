/*
 * Plays a skin-change animation, then, when the animation calls back, spawns the replacement
 * object, hides this one and destroys it five seconds later.
 */
using UnityEngine;

public class ChangeSkin : MonoBehaviour {
	public GameObject nextSkin;

	public void StartChangeSkin(int next,GameObject overwriteNext = null){
		Animator a = GetComponent<Animator>();
		a.SetTrigger("ChangeSkin");
		a.SetInteger("nextSkin",next);
		// Without an override, the Skins entry at index next is used.
		nextSkin = overwriteNext == null ? Constants.Instance.Skins[next] : overwriteNext;
	}

	public void AnimationChangeSkin(int next){
		// Awards PlayerLove + 1 points, e.g. 3 when love is 2.
		Constants.Instance.Spooked += Constants.Instance.PlayerLove + 1;

		if (nextSkin != null){
			GameObject o = Instantiate(nextSkin,transform.position,transform.rotation) as GameObject;
			o.SetActive(true);
		}

		GetComponent<SpriteRenderer>().enabled = false;
		GetComponent<Animator>().enabled = false;

		Destroy(gameObject, 5f);
	}
}
