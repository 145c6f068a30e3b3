/*
 * Shows this object's tip in `GameMain` once: the first time a camera renders the object while it
 * is within 40 units of the car.
 */
using UnityEngine;

public class IsRendering : MonoBehaviour 
{
	public bool inCameraView;
	public string tipName;
	public float lastTime;
	public float curTime;
	public float distance;
	
	void Update()
	{
	  if(!inCameraView && Car.GetInstance()!=null)
	  {
	    // `OnWillRenderObject` updates `curTime` on frames when the object renders. A change since
	    // the last `Update` therefore means the object was drawn. Once `inCameraView` is set, this
	    // check stops running.
	    if(lastTime!=curTime)
		{
		   distance = Vector3.Distance(gameObject.transform.position,Car.GetInstance().gameObject.transform.position);
		   if(distance<40){
		     inCameraView =  true;
			 GameMain.GetInstance().OnShowTip(tipName);
		   }
		}else{
		   inCameraView=false;
		}
		lastTime = curTime;
	  }
	}
	
	void OnWillRenderObject ()
	{
   	   curTime = Time.time;
	}
}
