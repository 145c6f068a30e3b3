using UnityEngine;

/// <summary>
/// The player's car: the wheels, lights and sounds GameMain drives, and the route. At Start it
/// lays its stops out on the level's path and makes the first one the target; each passenger's
/// walk hands on to the next stop, and the last drop-off wins the level.
/// </summary>
public class Car : MonoBehaviour 
{
	private static Car instance = null;
	public static Car GetInstance() { return instance; }
	
	public Transform targetPoint;
	public Transform godPoint;
	public Camera fistCamera;
	
	public GameObject leftLight;
	public GameObject rightLight;
	
	public WheelCollider wfl;
	public WheelCollider wfr;
	public WheelCollider wbl;
	public WheelCollider wbr;
	
	public float maxMoto = 50;
	public float maxSteer = 30;
	public float carBreakToque = 10;
	public float nowCarBreakToque = 10;
	
	public AudioSource motoSound;
	public AudioSource doorSound;
	
	public int trafficLightState;
	
	// Pickups and drop-offs alternating, in the order they are driven.
	public StopStage[] stops;
	private int targetIndex = 0;
	private PassagerControl passager;
	private bool isLate = false;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		// Each leg's time limit and fare follow its share of the path's length.
		float prePercent = 0;
		int totalFare = 0;
		for(int i=0;i<stops.Length;i++)
		{
			float positionPercent = LevelPathFreshControl.GetInstance().GetPositionPercent(stops[i].transform.position);
			float lengthPercent = positionPercent - prePercent;
			stops[i].SetPositionPercent(positionPercent, (int)(GameData.gameTime*lengthPercent),
				(int)(LevelPathFreshControl.GetInstance().GetLength()*lengthPercent), lengthPercent);
			prePercent = positionPercent;
			totalFare += stops[i].totalFare;
			stops[i].gameObject.SetActive(false);
		}
		stops[stops.Length-1].isLastStop = true;
		PathSimulatorControl.GetInstance().SetTotalOwn(totalFare);
		stops[targetIndex].SetTarget();
	}
	
	public void PassagerGetOn(PassagerControl tempPassager)
	{
		passager = tempPassager;
		GameMain.GetInstance().SetButtonsEnable(false);
	}
	
	public void PassagerGetOff(StopStage stop)
	{
		if(stop.usedTime > stop.timeLimit)
		{
			isLate = true;
		}
		GameMain.GetInstance().SetButtonsEnable(false);
		passager.gameObject.SetActive(true);
		stop.SetWalkSpline(passager);
	}
	
	/// <summary>
	/// Called when the passenger's walk ends: the controls come back and the route goes on, or the
	/// level is won after the last stop.
	/// </summary>
	public void NextTarget(int step)
	{
		GameMain.GetInstance().SetButtonsEnable(true);
		if(stops[targetIndex].isLastStop)
		{
			GameData.isWin = true;
			GameMain.GetInstance().winMenu.SetActive(true);
		}
		else
		{
			targetIndex += step;
			stops[targetIndex].SetTarget();
		}
	}
	
	public bool BeenLate()
	{
		return isLate;
	}
	
	public void PlayDoorEffect()
	{
		if(GameData.isOnSound)
		{
			doorSound.volume = GameData.soundValue;
			doorSound.Play();
		}
	}
}
