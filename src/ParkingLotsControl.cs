/*
 * Marks the listed objects and this one to survive scene loads, then immediately loads the next
 * scene in build order.
 */
using UnityEngine;

public class ParkingLotsControl : MonoBehaviour {

	public GameObject[] dontDestroyGameobjects;
	
	// Use this for initialization
	void Start () {
		
		if(dontDestroyGameobjects.Length > 0) {
			for(int i=0;i < dontDestroyGameobjects.Length;i++) {
				DontDestroyOnLoad(dontDestroyGameobjects[i]);
			}
		}
		
		DontDestroyOnLoad(gameObject);
		Application.LoadLevel(Application.loadedLevel + 1);
	}
	
	
}
