/*
 * Trigger zone at a traffic light that records its trafficLightState on the player car or on an
 * obstacle car passing through. A car entering a zone with state 0 while the light is at index 0
 * is affected, unless its last recorded state is 1. For the player car this ends the game; an
 * obstacle car instead waits out the light's remaining time.
 */
using UnityEngine;

public class TrafficLightTriggerControl : MonoBehaviour {
    public int trafficLightState;
    public TrafficLightControl trafficLight;
 	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
    void OnTriggerEnter(Collider other)
    {
		if(other.gameObject.transform.root.gameObject.name == "Car")
		{
            
			if(trafficLightState == 0&&Car.GetInstance().trafficLightState!=1&&trafficLight.currentLightIndex == 0)
			{
				GameData.isGameOver = true;
				GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[3]);
			}
			// Stored after the check, so the state left by the previous zone decides the outcome.
			Car.GetInstance().trafficLightState = trafficLightState;
		}
		
      	ObstacleCarControl obstacleCar = null;
        // A root-level collider has no parent and so no obstacle car.
        if(other.gameObject.transform.parent != null)
            obstacleCar = other.gameObject.transform.parent.GetComponent<ObstacleCarControl>();
        if(obstacleCar != null&&other.gameObject.name =="Trigger")
        {
            if(trafficLightState == 0&&obstacleCar.trafficLightState!=1&&trafficLight.currentLightIndex == 0)
            {
                obstacleCar.waitForRedLightTime = trafficLight.lightLeftTime;
            }
            obstacleCar.trafficLightState = trafficLightState;
        }
    }
}
