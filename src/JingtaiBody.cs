/*
 * Ends the game when an object named "Car" or "Carrier" hits this body. The game-over message is
 * chosen by type, the hit sound plays at the saved volume if sound is on, and the device vibrates.
 */
using UnityEngine;

public class JingtaiBody : MonoBehaviour {
	
	public string type = "Building";
	public AudioSource hitSound;

	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.name == "Car" || collision.gameObject.name == "Carrier") {
			if(type == "Dog") {
				GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[1]);
			} else if(type == "Human") {
				GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[0]);
			} else {
				// Any type other than "Dog" or "Human", including the default "Building", uses
				// message index 2.
				GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[2]);
			}
			
			GameData.isGameOver = true;
			if(GameData.isOnSound) {
				hitSound.volume = GameData.soundValue;
				hitSound.Play();
			}
						
			Handheld.Vibrate();
		}
	}
}
