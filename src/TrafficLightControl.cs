/*
 * Cycles through three lights, enabling one at a time for its lightTimes seconds, starting from
 * currentLightIndex.
 */
using UnityEngine;

public class TrafficLightControl : MonoBehaviour {
	public Light[] lights;
	public int[] lightTimes;
	public int currentLightIndex = 1;
	public float lightLeftTime;
	
    void Start()
    {
		// Swapping entries 1 and 2 in both arrays turns the inspector order 0, 1, 2 into the cycle
		// order 0, 2, 1.
		Light tempLight = lights[1];
		lights[1] = lights[2];
		lights[2] = tempLight;
		
		int tempInt = lightTimes[1];
		lightTimes[1]=lightTimes[2];
		lightTimes[2]=tempInt;

		for(int i = 0;i<3;i++)
		{
			lights[i].enabled = false;
		}
        lightLeftTime = lightTimes[currentLightIndex];
        lights[currentLightIndex].enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
        lightLeftTime -= Time.deltaTime;
        if (lightLeftTime < 0)
        {
            lights[currentLightIndex].enabled = false;
            currentLightIndex++;
            currentLightIndex %= 3;
            // Leftover negative time is dropped, so each light gets its full time again.
            lightLeftTime= lightTimes[currentLightIndex];
            lights[currentLightIndex].enabled = true;
        }
    }
}
