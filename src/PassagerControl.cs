/*
 * Passenger that walks along a spline between the car and a stop. InitSpline sets the path, speed
 * and direction and starts the walk. Update advances along the path unless the game is paused or
 * over. At the end of the path the passenger stands and calls Car.NextTarget(1). A boarding
 * passenger then plays the door effect and is deactivated. An alighting passenger stays visible
 * and re-enables its JingtaiBody. Being hit by the car ends the game.
 */
using UnityEngine;

[AddComponentMenu("SuperSplines/Animation/Regular Animator")]
public class PassagerControl : MonoBehaviour {

	public Animator humanAnimator;
	
	public bool inStandState = true;
	public WrapMode wrapMode = WrapMode.Once;
	
	public float walkSpeed = 0.02f;
	public Spline walkSpline;
	
	public bool inGetOnState = false;
	
	public AudioSource hitSound;
 	
	public float offSet = 0;
	
	public float passedTime = 0;
	float clampedParam;
	
	public JingtaiBody deathComponent;

	// Use this for initialization
	void Start () {
		
		if(hitSound != null) {
			hitSound.volume = GameData.soundValue;
			hitSound.mute = !GameData.isOnSound;
		}
		
		SetStandState();
	}
	
	/// <summary>
	/// Alighting passengers play the door effect as they set off. Boarding ones play it on arrival
	/// in Update.
	/// </summary>
	public void InitSpline(Spline temWalkSpline, float temWalkSpeed, bool inGetOnStateFlag = true) {
		walkSpline = temWalkSpline;
		walkSpeed = temWalkSpeed;
		inGetOnState = inGetOnStateFlag;
		
		if(!inGetOnState) {
			Car.GetInstance().PlayDoorEffect();
		}
		
		passedTime = 0;
		// offSet shifts the starting point along the spline. With the default WrapMode.Once it is
		// clamped into 0..1.
		clampedParam = WrapValue( passedTime + offSet, 0, 1, wrapMode );
		
		transform.position = walkSpline.GetPositionOnSpline( clampedParam );
		transform.rotation = walkSpline.GetOrientationOnSpline( clampedParam );
		
		SetWalkState();
	}
	
	
	// Update is called once per frame
	void Update () {
		
		if(!GameData.isStop && !GameData.isGameOver) {
			if(!inStandState) {
				
				// Progress grows by walkSpeed per second, whatever the frame rate.
				passedTime += walkSpeed * Time.deltaTime;
				clampedParam = WrapValue( passedTime + offSet, 0, 1, wrapMode );
				transform.position = walkSpline.GetPositionOnSpline( clampedParam );
				transform.rotation = walkSpline.GetOrientationOnSpline( clampedParam );
				// Only clamping modes hold the parameter at exactly 1. With Loop, Mathf.Repeat
				// stays below 1, so this branch does not fire.
				if(clampedParam >= 1) {
					SetStandState();
					Car.GetInstance().NextTarget(1);
					
					if(inGetOnState) {
						Car.GetInstance().PlayDoorEffect();
						gameObject.SetActive(false);
					}
					else {
						gameObject.SetActive(true);
						if(deathComponent != null) {
							deathComponent.enabled = true;
						}
					}
				} 
			}
		}
	}
	
	/// <summary>
	/// Maps raw progress into start..end. With v=1.25 on 0..1: Once/ClampForever give 1, Loop gives
	/// 0.25, PingPong gives 0.75. Unlisted modes pass v through.
	/// </summary>
	float WrapValue( float v, float start, float end, WrapMode wMode ){
		switch (wMode)
		{
			case WrapMode.Once:
			case WrapMode.ClampForever:
				return Mathf.Clamp(v, start, end);
			case WrapMode.Default:
			case WrapMode.Loop:
				return Mathf.Repeat(v , end - start) + start;
			case WrapMode.PingPong:
   				return Mathf.PingPong(v , end - start) + start;
			default:
				return v;
		}
	}
	
	public void SetWalkState() {
		inStandState = false;
		humanAnimator.SetBool("IsStand", inStandState);
		
		// JingtaiBody is switched off for the walk and switched back on in Update only after an
		// alighting passenger arrives.
		if(deathComponent != null) {
			deathComponent.enabled = false;
		}
	}
	
	public void SetStandState() {
		inStandState = true;
		humanAnimator.SetBool("IsStand", inStandState);
	}
	
	/// <summary>
	/// Unlike JingtaiBody, this reacts only to "Car" and always uses game-over message 0.
	/// </summary>
	void OnCollisionEnter (Collision collision) {
		if(collision.gameObject.name == "Car") {
			GameData.isGameOver = true;
			GameOverMenu.GetInstance().SetGameOverTip(GameData.gameOverMsg[0]);
			if(GameData.isOnSound && hitSound != null) {
				hitSound.Play();
			}
		}
	}
}
