/*
 * Pedestrian that walks along a spline, switching at random intervals between walking and standing
 * while the game is neither paused nor over. Non-trigger colliders entering its trigger make it
 * stand until all have left. A collision with the object named Car ends the game.
 */
using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Regular Animator")]
public class StrangerControl : MonoBehaviour 
{
	public WrapMode wrapMode = WrapMode.Loop;
	public Animator humanAnimator;
	public float walkSpeed = 0.02f;
	public Spline pathSpline;
	public AudioSource groanSound;
	public AudioSource hitSound;
	public float offSet;
	public float stateChangeSpeedTime = 5;
	/// <summary>
	/// Distance travelled in spline parameter units; offSet is added before wrapping and shifts the
	/// starting point on the spline.
	/// </summary>
	public float passedTime; 
	private float clampedParam;
	/// <summary>
	/// Count of non-trigger colliders currently inside this trigger; walking is only allowed while
	/// it is 0.
	/// </summary>
	public int stopMoving= 0;
	
	public bool inWalking = false;
	
	public int currentState;
	public float stateLeftTime;
	
	// Use this for initialization
	void Start () 
	{
		if(groanSound!=null)
		{				
			groanSound.volume = GameData.soundValue;
			groanSound.mute = !GameData.isOnSound;
		}
		
		if(hitSound!=null)
		{				
			hitSound.volume = GameData.soundValue;
			hitSound.mute = !GameData.isOnSound;
		}
		
		SetStandState();
		passedTime = 0;
		clampedParam = WrapValue(passedTime + offSet, 0, 1, wrapMode);
		transform.position = pathSpline.GetPositionOnSpline(clampedParam);
		transform.rotation = pathSpline.GetOrientationOnSpline(clampedParam);
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!GameData.isStop && !GameData.isGameOver)
		{
			stateLeftTime-= Time.deltaTime;
			if(stateLeftTime <= 0)
			{
				// Adding to the leftover time instead of resetting it keeps any overshoot. A start
				// value of 0 picks a state on the first unpaused frame.
				stateLeftTime+= stateChangeSpeedTime;
				// Values 0–12 out of 0–19 walk, so about 65% of picks walk and 35% stand.
				currentState = Random.Range(0,20);
				if(currentState < 13)
				{
					SetWalkState();
				}
				else
				{
					SetStandState();
				}
			}

			if(inWalking&& stopMoving == 0)
			{
				// At walkSpeed 0.02, one pass over the 0–1 parameter takes 50 seconds of walking.
				passedTime+= walkSpeed * Time.deltaTime;
				clampedParam = WrapValue(passedTime + offSet, 0, 1, wrapMode);
				transform.position = pathSpline.GetPositionOnSpline(clampedParam);
				transform.rotation = pathSpline.GetOrientationOnSpline(clampedParam);
			}
		}
		else
		{
			if(inWalking)
			{
				SetStandState();
			}
		}
	}
	
	

	private float WrapValue(float v, float start, float end, WrapMode wMode)
	{
		switch(wMode){
		case WrapMode.Loop:
		case WrapMode.Default:
			// For example, 1.25 becomes 0.25 in Loop, 0.75 in PingPong and 1 when clamped.
			return Mathf.Repeat(v, end-start) + start;
		case WrapMode.PingPong:
			return Mathf.PingPong(v, end-start) + start;
		case WrapMode.ClampForever:
		case WrapMode.Once:
			return Mathf.Clamp(v, start, end);
		default:
			return v;
		}
	}	
	
	public void SetWalkState()
	{
		if(stopMoving==0)
		{
			inWalking = true;				
			humanAnimator.SetBool("IsStand",!inWalking);
		}
		else
		{
			SetStandState();
		}
	}
	public void SetStandState()
	{
		inWalking = false;
		humanAnimator.SetBool("IsStand",!inWalking);
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if(!other.isTrigger)
		{
			stopMoving++;
			SetStandState();
		}
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(!other.isTrigger)
		{
			stopMoving--;
			if(stopMoving == 0)
			{
				SetWalkState();
			}
		}
	}
	
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name == "Car")
		{
			GameData.isGameOver = true;
			GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[0]);
			if(GameData.isOnSound)
			{
				if(hitSound!=null)
				{
					hitSound.Play();
				}
				
				if(groanSound!=null)
				{
					groanSound.Play();
				}
			}
			// Vibrates even when sound is off.
			Handheld.Vibrate();
		}
	}
}
