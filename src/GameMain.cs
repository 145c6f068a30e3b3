/*
 * Turns the on-screen driving controls into physics on the scene's `Car` and keeps the HUD,
 * cameras and engine sound in step with it. `Awake` picks the level's time limit and resets
 * `GameData`. `Start` finds the car, hooks the button events and points the follow camera at the
 * car. The button handlers only set values on the car: wheel motor torque and the brake value in
 * `nowCarBreakToque`. `Update` then turns those values into brake torque, steering, lights and
 * engine-sound fades each frame. Other scripts reach this component through `GetInstance` to show
 * or hide tips and to lock the controls.
 */
using UnityEngine;

public class GameMain : MonoBehaviour 
{

	/// <summary>
	/// Set in `Awake`, so `GetInstance` returns null for any script that asks before this component
	/// has woken.
	/// </summary>
	private static GameMain instance = null;
	public static GameMain GetInstance() { return instance; }
	public Car carTarget;
	public tk2dTextMesh Timetext;
	public tk2dButton gasButton;
	public tk2dButton breakeButton;
	public tk2dUIToggleButton TierodButton;
	public tk2dUIToggleButton changeViewButton;
	public tk2dUIToggleButton stopButton;
	public tk2dUIManager uiManager;
	public GameObject winMenu;
	public StopMenu stopMenu;
	
	public GameObject[] tips;
	public float tipShowTime;
	
	public float time = 100;
	
	public Camera fistCamera;
	public CameraFollow godCamera;
	public AudioSource bgmSound;
	public PanCtrl pan;
	
	
	public GameObject loadingPlayerPrefs;
	
	/// <summary>
	/// Stops `OnGasDown` from restarting the engine clip while it still plays. `Update` clears this
	/// flag only after the volume has faded to zero and the clip has stopped.
	/// </summary>
	private bool isMotoSoundPlaying;
	
	
	void Awake()
	{
		instance = this;
	    // Time limit by level: below 11 gives 100, 11 to 15 gives 150, 16 and up gives 200. For
	    // example, level 12 gets 150.
	    if(GameData.currentLevel<11){
		  GameData.gameTime = 100f;
		}else if(GameData.currentLevel<16){
		    GameData.gameTime = 150f;
		}else{
		    GameData.gameTime = 200f;
		}
		
		GameData.Reset();
		
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
	}
	void Start () 
	{
		carTarget = GameObject.Find("Car").GetComponent<Car>();
		// Keeps the current x and z of the centre of mass and moves only its y down to -1.
		carTarget.rigidbody.centerOfMass = new Vector3(carTarget.rigidbody.centerOfMass.x, -1f, carTarget.rigidbody.centerOfMass.z);
		gasButton.ButtonUpEvent += OnGasUp;
		gasButton.ButtonDownEvent += OnGasDown;
		breakeButton.ButtonUpEvent += OnBreakUp;
		breakeButton.ButtonDownEvent += OnBreakDown;
		
		changeViewButton.OnToggle += ChangeView;
		
		stopButton.OnToggle += StopGame;
		
		// Idle buttons are drawn at 0.6 alpha. The handlers switch them to full alpha while
		// pressed and back again on release.
		gasButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
		TierodButton.offStateGO.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
		TierodButton.onStateGO.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
		
		godCamera.target = carTarget.targetPoint;
		godCamera.godPoint = carTarget.godPoint;
		godCamera.changeValue = 5;
		godCamera.isGod = true;
		godCamera.SetIn();
		fistCamera = carTarget.fistCamera;
		godCamera.enabled = true;
		fistCamera.enabled = false;
		
		
		if(GameData.isOnBgm)
		{
			bgmSound.volume= GameData.bgmValue;
			bgmSound.loop = true;
			bgmSound.Play();
		}
		
	// Only `rightLight` is checked, so the car must have both lights set or neither.
	if(carTarget.rightLight!=null){
		  carTarget.rightLight.renderer.enabled = false;
		  carTarget.leftLight.renderer.enabled = false;
		}
	}
	
	private void StopGame(tk2dUIToggleButton obj)
	{
		// The toggle has already flipped when this runs. The pause menu opens when the button
		// reads off and closes when it reads on.
		if(!stopButton.IsOn){
		  stopMenu.Show();
		}else{
		  stopMenu.Hide();
		}
	}
	
	
	
	private void ChangeView(tk2dUIToggleButton obj)
	{
		// Only one camera is enabled and active at a time, and each call swaps them.
		if(godCamera.enabled){
		   godCamera.enabled = false;
		   fistCamera.enabled = true;
		   fistCamera.gameObject.active = true;
		   godCamera.gameObject.active = false;
		}else{
		   godCamera.enabled = true;
		   fistCamera.enabled = false;
		   fistCamera.gameObject.active = false;
		   godCamera.gameObject.active = true;
		}
	}
	
	
	private void OnGasDown(tk2dButton source)
	{
		gasButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
		int changeValue = 1;
		// The toggle sets the direction. When it is off, torque is negated. For example, with
		// `maxMoto` at 200 the front wheels get -200 instead of 200.
		if(!TierodButton.IsOn){
		  changeValue = -1;
		}
		carTarget.wfr.motorTorque = changeValue * carTarget.maxMoto ;
		carTarget.wfl.motorTorque = changeValue * carTarget.maxMoto ;
		if(!isMotoSoundPlaying)
		{
		  carTarget.motoSound.Play();
		  isMotoSoundPlaying = true;
		}
	}
	
	private void OnGasUp(tk2dButton source)
	{
		gasButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
		carTarget.wfr.motorTorque = 0f;
		carTarget.wfl.motorTorque = 0f;
		
	}
	
	private void OnBreakDown(tk2dButton source)
	{
		// 100 marks a held brake. `Update` uses exactly this value to light both lamps, and
		// applies it only while the front-right motor torque is zero.
		carTarget.nowCarBreakToque = 100;
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,1);
	}
	
	private void OnBreakUp(tk2dButton source)
	{
		// On release the car's resting brake value comes back. `Update` applies it whenever there
		// is no throttle.
		carTarget.nowCarBreakToque = carTarget.carBreakToque;
		breakeButton.GetComponent<tk2dSprite>().color = new Color(1,1,1,0.6f);
	}
	
	void Update()
	{
		// Runs every frame while the game is over or won, so the music stays stopped.
		if(GameData.isGameOver)
		{ 
			bgmSound.Stop();
		}
		if(GameData.isWin)
		{
			bgmSound.Stop();
		}
		// The tip countdown freezes while `isStop` is set, for example while the game-over menu is
		// showing.
		if(!GameData.isStop)
		{
		  if(tipShowTime>0){
		    tipShowTime-= Time.deltaTime;
			if(tipShowTime<0){
			    OnHideAllTips();
			}
			
		  }
		}
		
		// The steering wheel angle is scaled as a fraction of a full turn. For example, angle 90
		// with `maxSteer` 30 gives -7.5 degrees. On PC the horizontal axis overwrites this.
		carTarget.wfl.steerAngle = -(pan.angle/360f)*carTarget.maxSteer; 
		carTarget.wfr.steerAngle =  -(pan.angle/360f)*carTarget.maxSteer; 
		if(GameData.isPC)
		{
			carTarget.wfl.steerAngle = Input.GetAxis("Horizontal")*carTarget.maxSteer;
			carTarget.wfr.steerAngle = Input.GetAxis("Horizontal")*carTarget.maxSteer;
		}
		
		if(carTarget.leftLight != null)
		{
		  if(carTarget.nowCarBreakToque == 100){
		    carTarget.leftLight.renderer.enabled = true;
			carTarget.rightLight.renderer.enabled = true;
		  }else{
		    carTarget.leftLight.renderer.enabled = false;
			carTarget.rightLight.renderer.enabled = false;
		  }
		  // While driving forward and steering past 5 degrees either way, only one lamp stays lit.
		  // This overrides the brake-light state set just above.
		  if(carTarget.wfl.motorTorque>0 ){
		     if(carTarget.wfl.steerAngle>5){
			    carTarget.rightLight.renderer.enabled = true;
			    carTarget.leftLight.renderer.enabled = false;
			   }
			   if(carTarget.wfl.steerAngle < - 5)
			   {
			    carTarget.rightLight.renderer.enabled = false;
			    carTarget.leftLight.renderer.enabled = true;
			   }
		  }
		}
		
		
		// Brakes act only when the front-right wheel has no motor torque, so holding gas always
		// drops all four brakes to zero.
		if(carTarget.wfr.motorTorque==0){
		   carTarget.wfl.brakeTorque = carTarget.nowCarBreakToque;
		   carTarget.wfr.brakeTorque = carTarget.nowCarBreakToque;
		   carTarget.wbl.brakeTorque = carTarget.nowCarBreakToque;
		   carTarget.wbr.brakeTorque = carTarget.nowCarBreakToque;
		   
		   // Pitch falls 0.01 per frame to a floor of 0.5, and volume falls until it reaches 0.01.
		   // Then the clip stops so the next press can play it again. The steps are per frame, so
		   // fade speed follows the frame rate.
		   if(carTarget.motoSound.pitch>0.5f){
		     carTarget.motoSound.pitch-=0.01f;
		   }
		   if(carTarget.motoSound.volume>0.01f){
		     carTarget.motoSound.volume-=0.01f;
		   }else{
		     carTarget.motoSound.volume = 0;
			 isMotoSoundPlaying = false;
		     carTarget.motoSound.Stop();
		   }
		   
		   
		}else{
		   carTarget.wfl.brakeTorque = 0;
		   carTarget.wfr.brakeTorque = 0;
		   carTarget.wbl.brakeTorque = 0;
		   carTarget.wbr.brakeTorque = 0;
		   
		   // While under throttle, pitch climbs toward about 0.95 and volume climbs toward the
		   // player's sound setting, also 0.01 per frame.
		   if(carTarget.motoSound.pitch<0.95f ){
		     carTarget.motoSound.pitch+=0.01f;
		   }
		   
		   if(carTarget.motoSound.volume<GameData.soundValue)
		   {
		     carTarget.motoSound.volume+=0.01f;
		   }
		}
	}
	
	/// <summary>
	/// `tips[0]` always appears. "Dog", "Human" and "TrafficLights" add `tips[1]` to `tips[3]`.
	/// Tips are shown and hidden by scale, not by activation. `timeValue` sets how many seconds
	/// pass before `Update` hides them all.
	/// </summary>
	public void OnShowTip(string tipName,int timeValue=3) 
	{
		tipShowTime = timeValue;
		tips[0].transform.localScale = Vector3.one;
		if(tipName=="Dog")
		{
		   tips[1].transform.localScale = Vector3.one;
		}
		else if(tipName=="Human")
		{
		   tips[2].transform.localScale = Vector3.one;
		}
		else if(tipName=="TrafficLights")
		{
		   tips[3].transform.localScale = Vector3.one;
		}
		else if(tipName=="GetOnArea")
		{
		  // Area tips clear the other tips and switch the lamps, showing one for 10 and hiding the
		  // other. They then bring `tips[0]` back.
		  getOnLamp.Show(10);
		  getOffLamp.Hide();
		  OnHideAllTips();
		  tips[0].transform.localScale = Vector3.one;
		}
		else if(tipName=="GetOffArea")
		{
		  OnHideAllTips();
		  getOffLamp.Show(10);
		  getOnLamp.Hide();
		  tips[0].transform.localScale = Vector3.one;
		}
	}
	public void OnHideAllTips()
	{
		for(int i=0;i<tips.Length;i++)
		{
		   tips[i].transform.localScale = Vector3.zero;
		}
		
		
		// `tips[0]` stays visible while either lamp is running, so timed hiding leaves the area
		// prompt in place.
		if(getOnLamp.inRuning ||getOffLamp.inRuning)
		{
		  tips[0].transform.localScale = Vector3.one;
		}
	}
	
	
	public void FreshButtonEnable(bool flag)
	{
		// Disables the components but leaves the objects visible. The brake button is not
		// included.
		gasButton.enabled = flag;
		stopButton.enabled = flag;
		changeViewButton.enabled =flag ;
		TierodButton.enabled = flag;
	}
	
	
	/// <summary>
	/// Uses activation, separate from the scale used by `OnShowTip` and `OnHideAllTips`. The menus
	/// call this to hide `tips[0]` whatever its scale.
	/// </summary>
	public void ShowTip()
	{
	    tips[0].gameObject.SetActive(true);	
	}
	
	public void HideTip()
	{
	     tips[0].gameObject.SetActive(false);	
	}
	
	public void SetButtonsEnable(bool flag)
	{
		gasButton.gameObject.SetActive(flag);
		TierodButton.gameObject.SetActive(flag);
		breakeButton.gameObject.SetActive(flag);
		// Hiding the buttons could leave a press with no release event. This forces gas to zero
		// and runs brake down then up, which restores the resting brake value and turns the brake
		// lamps off.
		if(!flag)
		{
		  OnGasUp(gasButton);
		  OnBreakDown(breakeButton);
		  OnBreakUp(breakeButton);
		}
	}
	
	public RaceLamp getOnLamp;
	public RaceLamp getOffLamp;
	
}
