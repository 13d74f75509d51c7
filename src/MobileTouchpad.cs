/*
 * Each frame, opens every button's frame, raycasts each touch through the UI event system and
 * tells the first hit MobileButton it was touched, then closes every button's frame.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class MobileTouchpad : MonoBehaviour {
	public MobileButton[] buttons;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		foreach(MobileButton button in buttons){
			button.startFrame();
		}

		foreach(Touch t in Input.touches)
		{
			PointerEventData pointer = new PointerEventData(EventSystem.current);
			pointer.position = t.position;
			
			List<RaycastResult> raycastResults = new List<RaycastResult> ();
			EventSystem.current.RaycastAll (pointer, raycastResults);

			if(raycastResults.Count > 0){
				// Only the first raycast result is checked, so a touch whose first hit is not a
				// button registers on no button.
				MobileButton b = raycastResults[0].gameObject.GetComponent<MobileButton>();
				if(b){
					b.raycastHit();
				}
			}
		}

		foreach(MobileButton button in buttons){
			button.endFrame();
		}
	}
}
