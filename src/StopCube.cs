/*
 * Times how long the rigidbody named "Car" stays in this trigger. time grows by the fixed timestep
 * on each stay callback. On exit it resets to 0 and the stage's winOver flag is cleared.
 */
using UnityEngine;

public class StopCube : MonoBehaviour {

	public float time = 0;
	public GameObject hitObject;
	public StopStage stage;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.attachedRigidbody.gameObject.name == "Car") {
			hitObject = other.attachedRigidbody.gameObject;
		}
	}
	
	void OnTriggerStay(Collider other) {
		if(other.attachedRigidbody.gameObject.name == "Car") {
			time += Time.fixedDeltaTime;	
		}
	}
	
	void OnTriggerExit(Collider other) {
		if(other.attachedRigidbody.gameObject.name == "Car") {
			time = 0;
			stage.winOver = false;
		}
	}
}
