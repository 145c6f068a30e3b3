/*
 * Places and spins a wheel mesh to follow its WheelCollider every frame.
 */
using UnityEngine;

public class wheelbang : MonoBehaviour {

	// Use this for initialization
	private float rotationValue;
	
	public WheelCollider CorrespondingCollider;

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		RaycastHit hit;
		
		Vector3 ColliderCenterPoint = CorrespondingCollider.transform.TransformPoint(CorrespondingCollider.center);
		
		// A hit within suspension travel plus radius puts the wheel one radius above the ground;
		// otherwise the wheel hangs at full suspension extension.
		if(Physics.Raycast(ColliderCenterPoint,-CorrespondingCollider.transform.up,out hit,CorrespondingCollider.suspensionDistance+CorrespondingCollider.radius))
		{
			transform.position = hit.point + (CorrespondingCollider.transform.up * CorrespondingCollider.radius);
		}
		else
		{
			transform.position = ColliderCenterPoint - (CorrespondingCollider.transform.up * CorrespondingCollider.suspensionDistance);
		}
		
		transform.rotation = CorrespondingCollider.transform.rotation * Quaternion.Euler(rotationValue,CorrespondingCollider.steerAngle,0);
		// rpm × 6 converts to degrees per second, so 100 rpm gives 600° each second.
		rotationValue+=CorrespondingCollider.rpm*6 * Time.deltaTime;
	}
}
