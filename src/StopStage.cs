/*
 * Pickup or drop-off stop that the car must park in. On a pickup stop it spawns or reuses a
 * passenger and places it at the start of one walk path chosen at random in Awake. That same index
 * later gives the passenger its path and speed. Update shows a tip once the rendered stop is
 * within 40 units of the car. For the target stop, it completes when both cubes report time above
 * 1 and the car is lined up, then deactivates itself.
 */
using UnityEngine;
using Holoville.HOTween;

public class StopStage : MonoBehaviour {
    public StopCube cube1;
    public StopCube cube2;
	public GameObject parkingPlane;
    public bool isShowCube;
    
    public bool winOver = false;
    public Spline[] walkPaths;
    public float[] walkSpeeds;
    int index;
    public PassagerControl passager;
	
    public bool isTarget;
    
    public bool isComplete = false;
    
    public float lengthPercent;
    public bool isGetOnArea = true;

	public bool inCameraView;
	private string tipName;
	
	public int totalFare;
	public float currentFare;
	
    public int timeLimit;
    public float positionPercent = -1;
    public float usedTime = 0;
    [HideInInspector]
    public bool isLastStop;

    void Awake()
    {
    	// Picks a path index from 0 to walkPaths.Length − 1; with 3 paths, Range gives 0–149 and
    	// the modulo folds it to 0–2.
    	index = Random.Range(0, walkPaths.Length*50);
    	index = index % walkPaths.Length;
        if(!isShowCube)
        {
            cube2.renderer.enabled = false;
            cube1.renderer.enabled = false;
        }
        transform.position = new Vector3(transform.position.x,0.15f,transform.position.z);
    	usedTime = 0;
    }
    
	// Use this for initialization
	void Start () 
    {
        if(isGetOnArea)
        {
			if(passager == null)
			{
				// Random.Range(0,100) % 9 + 1 gives 1 to 9, and "D2" pads it, so the loaded prefab
				// is one of Passenger01 to Passenger09.
				passager = ((GameObject)Instantiate(Resources.Load("Prefab/Passenger"+((Random.Range(0,100)%9+1).ToString("D2"))))).GetComponent<PassagerControl>();
			}
			//passager
	        passager.gameObject.transform.parent = null;
	        Debug.Log("index : " + index.ToString());
	        passager.transform.position = walkPaths[index].GetPositionOnSpline(0);
	        passager.transform.rotation = walkPaths[index].GetOrientationOnSpline(0);
			Debug.Log("index : " + passager.transform.position.ToString());
        }

		transform.localScale = Vector3.one;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!inCameraView && Car.GetInstance()!=null )
		{
			// OnWillRenderObject writes curTime while a camera renders this object, so a changed
			// value means it was drawn since the last Update.
			if(lastTime != curTime)
			{
				distance = Vector3.Distance(gameObject.transform.position, Car.GetInstance().gameObject.transform.position);
				if(distance<40)
				{
					// While inCameraView stays true this block is skipped, so the tip is not
					// repeated every frame.
					inCameraView=true;
					if(isGetOnArea)
					{
		           		GameMain.GetInstance().OnShowTip("GetOnArea",10);
					}
					else
					{
		           		GameMain.GetInstance().OnShowTip("GetOffArea",10);
					}
				}
			}
			else
			{
				inCameraView=false;
			}
			lastTime = curTime;
			
		}
		
		if(!winOver && !GameData.isGameOver && isTarget 
		   &&cube1.time >1.0f && cube2.time> 1.0f)
		{   float temp= Mathf.Abs(transform.eulerAngles.y-cube2.hitObject.transform.eulerAngles.y );
            // Accepts headings within 20° either way, including across 0°: 355° against 5° gives
            // 350, which passes the > 340 test.
            if(temp<20f||temp>340f)
            {
                winOver = true;
                if(isGetOnArea)
                {
					PathSimulatorControl.GetInstance().EndCounter();
                    Car.GetInstance().PassagerGetOn(passager);
                    SetWalkSpline(passager);
                }
                else
                {
					PathSimulatorControl.GetInstance().EndCounter();
                    Car.GetInstance().PassagerGetOff(this);
                }
                gameObject.SetActive(false);
            }	
		}
	}
	
	private float lastTime;
	private float curTime;
	private float distance;
	
	void OnWillRenderObject()
	{
		curTime = Time.time;
	}
	
	public void SetTarget()
	{
		Debug.Log("Set Target");
		isTarget = true;
        gameObject.SetActive(true);
		PathSimulatorControl.GetInstance().BeginCounter(this);
	}
	
    public void SetWalkSpline(PassagerControl tempPassager)
    {
        // walkSpeeds needs an entry for every index walkPaths can produce.
        tempPassager.InitSpline(walkPaths[index],walkSpeeds[index],isGetOnArea);
    }
    
    public void SetPositionPercent(float positionPercentValue,int timeLimitValue,int totalFareValue,float lengthPercentValue)
    {
        positionPercent = positionPercentValue;
        timeLimit = timeLimitValue;
        // Only drop-off stops keep a fare; pickup stops always store 0.
        if(!isGetOnArea)
        {
            totalFare = totalFareValue;
        }
        else
        {
            totalFare = 0;
        }
        lengthPercent = lengthPercentValue;
    }
}
