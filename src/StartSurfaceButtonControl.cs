/*
 * Hover feedback for a start-screen button. Entering swaps the sprite, restores full scale and
 * plays the attached audio if sound is on. Exiting swaps the sprite back and shrinks the button to
 * 0.8.
 */
using UnityEngine;

public class StartSurfaceButtonControl : MonoBehaviour {

	public tk2dSprite t_Pic;

	// Use this for initialization
	void Start () {
		if(audio != null) {
			audio.mute = !GameData.isOnSound;
			audio.volume = GameData.soundValue;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseExit() {
		t_Pic.spriteId = 58;
		gameObject.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
	}
	
	void OnMouseEnter() {
		t_Pic.spriteId = 8;
		gameObject.transform.localScale = Vector3.one;
		if(audio != null && GameData.isOnSound) {
			audio.Play();
		}
	}
}
