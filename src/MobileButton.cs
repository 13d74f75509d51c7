/*
 * Tracks a UI button's pressed state per frame. A caller resets with startFrame, reports each hit
 * with raycastHit, then calls endFrame, which sets pressed and swaps the Image sprite only when
 * the state actually changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class MobileButton : MonoBehaviour {
    public bool pressed;

    Image image;
    public Sprite normal, pressedImage;

    bool tmpPressed;
    // Use this for initialization
    void Start () {
        image = GetComponent<Image>();
    }
	
	// Update is called once per frame
	void Update () {
    }

    public void startFrame() {
        tmpPressed = false;
    }
    public void raycastHit() {
        tmpPressed = true;
    }
    /// <summary>
    /// Without a startFrame call first, the previous frame's hit still counts as pressed.
    /// </summary>
    public void endFrame() {
        if (tmpPressed) {
            SetPressed();
        }
        else {
            SetUnpressed();
        }
    }
    void SetPressed() {
        if (!pressed) {
            pressed = true;
            image.sprite = pressedImage;
        }
    }
    void SetUnpressed() {
        if (pressed) {
            pressed = false;
            image.sprite = normal;
        }
    }
}
