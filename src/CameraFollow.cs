using UnityEngine;

/// <summary>
/// The god-view camera: while isGod it closes in on godPoint and keeps looking at target.
/// </summary>
public class CameraFollow : MonoBehaviour 
{
	public Transform target;
	public Transform godPoint;
	public float changeValue = 5;
	public bool isGod = true;
	
	void LateUpdate()
	{
		if(isGod)
		{
			transform.position = Vector3.Lerp(transform.position, godPoint.position, changeValue*Time.deltaTime);
			transform.LookAt(target);
		}
	}
	
	public void SetIn()
	{
		transform.position = godPoint.position;
		transform.LookAt(target);
	}
}
