using UnityEngine;

/// <summary>
/// A car of the traffic: drives round its own path, and waits out a red light at a stop line.
/// Its trigger collider is the child named "Trigger".
/// </summary>
public class ObstacleCarControl : MonoBehaviour 
{
	public Spline pathSpline;
	// Share of the path driven per second.
	public float speed = 0.05f;
	public float passedTime;
	public float waitForRedLightTime;
	public int trafficLightState;
	
	void Update()
	{
		if(GameData.isStop || GameData.isGameOver)
		{
			return;
		}
		if(waitForRedLightTime > 0)
		{
			waitForRedLightTime = Mathf.Clamp(waitForRedLightTime - Time.deltaTime, 0, float.MaxValue);
			return;
		}
		passedTime += speed*Time.deltaTime;
		float param = Mathf.Repeat(passedTime, 1);
		transform.position = pathSpline.GetPositionOnSpline(param);
		transform.rotation = pathSpline.GetOrientationOnSpline(param);
	}
}
