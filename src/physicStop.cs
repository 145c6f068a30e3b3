/*
 * Freezes this rigidbody while GameData.isStop is set and restores its saved velocities when play
 * resumes.
 */
using UnityEngine;

public class physicStop : MonoBehaviour {

	private Vector3 saveVelocity;
	private Vector3 saveAngleVelocity;
	private bool hasSave;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(GameData.isStop && !hasSave)
		{
			hasSave= true;
			saveVelocity = rigidbody.velocity;
			saveAngleVelocity = rigidbody.angularVelocity;
			rigidbody.isKinematic = true;
		}
		if(!GameData.isStop && hasSave)
		{
			// Kinematic is cleared first so the restored velocities apply to a simulated body.
			rigidbody.isKinematic = false;
			hasSave= false;
			rigidbody.velocity = saveVelocity;
			rigidbody.angularVelocity = saveAngleVelocity;
		}
	}
	void FixUpdate(){

	}
}
