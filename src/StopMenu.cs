/*
 * Pause menu that scales in over the game and slides its four buttons between hidden and shown
 * heights. Each tweenVector entry belongs to one button (0 continue, 1 retry, 2 choose, 3 back).
 * Its y is the hidden local height, set in Start and restored by Hide, and its x is the shown
 * height used by Show. Show pauses the game through GameData.isStop when its background tween
 * starts playing. Hide clears the flag only after its longest tween ends, so the pause covers the
 * whole time the menu is visible.
 */
using UnityEngine;
using Holoville.HOTween;

public class StopMenu : MonoBehaviour {

	public tk2dUIItem continueButton;
	public tk2dUIItem chooseButton;
	public tk2dUIItem retryButton;
	public tk2dUIItem backButton;
	public tk2dSprite textSprite;
	/// <summary>
	/// x holds a button's shown local y and y its hidden local y; four entries are read.
	/// </summary>
	public Vector2[] tweenVector;
	/// <summary>
	/// Scratch vector reused by every position and scale calculation below; it carries no state
	/// from one call to the next.
	/// </summary>
	public Vector3 tempPosition;
	public AudioSource menuChange;
	public GameObject menubg;
	public GameObject collider;
	public tk2dUIToggleButton stopButton;
	/// <summary>
	/// Base tween length in seconds, scaled per button: back 0.2 × 1.5 = 0.3 s, continue 0.2 × 0.75
	/// = 0.15 s.
	/// </summary>
	private float m_time = 0.2f;
	
	/// <summary>
	/// Subscribing here and unsubscribing in OnDisable keeps each navigation handler attached
	/// exactly once while the component is enabled.
	/// </summary>
	void OnEnable()
	{
		backButton.OnClick += GameData.LoadStartSurface;
		chooseButton.OnClick += GameData.LoadChooseLevel;
	}
	
	void OnDisable()
	{
		backButton.OnClick -= GameData.LoadStartSurface;
		chooseButton.OnClick -= GameData.LoadChooseLevel;

	}
	
	
	// Use this for initialization
	void Start () {
		// Start runs once per component, so these two handlers are added a single time and never
		// removed.
		continueButton.OnClick += ContinueGame;
		retryButton.OnClick += OnReset;
		
		// The menu starts collapsed; StartShowPauseMenu sets it to full scale when Show begins.
		transform.localScale = new Vector3(0, 0, 1);
		
		tempPosition = continueButton.transform.localPosition;
		tempPosition.y = tweenVector[0].y;
		continueButton.transform.localPosition = tempPosition;
		
		tempPosition = retryButton.transform.localPosition;
		tempPosition.y = tweenVector[1].y;
		retryButton.transform.localPosition = tempPosition;
		
		tempPosition = chooseButton.transform.localPosition;
		tempPosition.y = tweenVector[2].y;
		chooseButton.transform.localPosition = tempPosition;
		
		tempPosition = backButton.transform.localPosition;
		tempPosition.y = tweenVector[3].y;
		backButton.transform.localPosition = tempPosition;
		
		// The background starts as (1, 0, 1), flattened on y, and Show grows it to full size.
		tempPosition = Vector3.one;
		tempPosition.y = 0;
		menubg.transform.localScale = tempPosition;
		menuChange.volume = GameData.soundValue;
	}
	
	// Update is called once per frame
	void Update()
	{
	
	}
	
	private void OnReset()
	{
	    GameData.Reset();
		// Reloads the active scene by name after the shared game data has been reset.
		Application.LoadLevel(Application.loadedLevelName);
	}
    
    public void Show()
    {
		GameMain.GetInstance().HideTip();        
        PathSimulatorControl.GetInstance().HideDashBoard();
		
		

		// Stops tweens still running from an earlier Show or Hide, so the new ones start from
		// wherever the transforms were left.
		KillHotween();

		// OnPlay fires when this tween starts, which is the moment the menu becomes visible and
		// the game pauses.
		HOTween.To(menubg.transform,m_time*0.8f,new TweenParms()
		           .Prop("localScale",Vector3.one)
		           .OnPlay(StartShowPauseMenu).Ease(EaseType.EaseOutBack)
		           .OnComplete(PlayEffect));

		
		
			
		tempPosition = backButton.gameObject.transform.localPosition;
		tempPosition.y =tweenVector[3].x;
		// Delays and durations stagger the finish times. Back lands at 0.2 + 0.3 = 0.5 s, choose
		// at 0.65 s, retry at 0.7 s and continue at 0.75 s, and each plays the menu sound as it
		// lands.
		HOTween.To(backButton.transform,m_time* 1.5f,new TweenParms()
		           .Prop("localPosition",tempPosition)
		           .Ease(EaseType.EaseOutBack)
		           .OnComplete(PlayEffect)
		           .Delay(0.2f));	
		
		
		
	
		tempPosition = chooseButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[2].x;
		HOTween.To(chooseButton.transform,m_time* 1.25f,new TweenParms()
		           .Prop("localPosition",tempPosition)
		           .Ease(EaseType.EaseOutBack)
		           .OnComplete(PlayEffect)
		           .Delay(0.4f));	
		

	


		tempPosition = retryButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[1].x;
		HOTween.To(retryButton.transform,m_time,new TweenParms()
		           .Prop("localPosition",tempPosition)
		           .Ease(EaseType.EaseOutBack)  
		           .OnComplete(PlayEffect)
		           .Delay(0.5f));

		
		
		
		
		tempPosition = continueButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[0].x;
		HOTween.To(continueButton.transform,m_time * 0.75f ,new TweenParms()
		           .Prop("localPosition",tempPosition)
		           .Ease(EaseType.EaseOutBack)
		           .OnComplete(PlayEffect)
		           .Delay(0.6f));
	}
	
	private void KillHotween()
	{
		HOTween.Kill(menubg.transform);
		HOTween.Kill(continueButton.transform);
		HOTween.Kill(retryButton.transform);
		HOTween.Kill(chooseButton.transform);
		HOTween.Kill(backButton.transform);
	}
	
	private void StartShowPauseMenu()
	{
		gameObject.transform.localScale= Vector3.one;
		GameData.isStop = true;	
	}
	
	
	private void EndHidePauseMenu()
	{
		gameObject.transform.localScale = Vector3.zero;
		GameData.isStop = false;
		GameMain.GetInstance().ShowTip();
		PathSimulatorControl.GetInstance().ShowDashBoard();
	}
	
	
	


	private void ContinueGame()
	{	
		// Only flips the toggle's state; this method does not call Hide itself.
		stopButton.IsOn = true;
	}
	
	
    //when stop model  hide
    public void Hide()
	{
		KillHotween();

		tempPosition = continueButton.gameObject.transform.localPosition;
		tempPosition.y =tweenVector[0].y;
		// With no delays, all tweens start together. Continue (0.15 s) lands first and back (0.3
		// s) last, so back's completion is the final event and carries EndHidePauseMenu.
		HOTween.To(continueButton.transform,m_time* 0.75f,new TweenParms()
		           .Prop("localPosition",tempPosition).Ease(EaseType.EaseOutBack));
		
		
		tempPosition = retryButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[1].y;
		HOTween.To(retryButton.transform,m_time,new TweenParms()
		           .Prop("localPosition",tempPosition).Ease(EaseType.EaseOutBack));

		
		tempPosition = chooseButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[2].y;
		HOTween.To(chooseButton.transform,m_time* 1.25f,new TweenParms()
		           .Prop("localPosition",tempPosition).Ease(EaseType.EaseOutBack));


		tempPosition = backButton.gameObject.transform.localPosition;
		tempPosition.y =tweenVector[3].y;
		HOTween.To(backButton.transform,m_time* 1.5f,new TweenParms()
		           .Prop("localPosition",tempPosition).Ease(EaseType.EaseOutBack)
		           .OnComplete(EndHidePauseMenu));
		
		

		
		
		// The background collapses back to (1, 0, 1) in 0.16 s, before back's 0.3 s tween ends.
		tempPosition = Vector3.one;
		tempPosition.y = 0;
		HOTween.To(menubg.transform,m_time * 0.8f ,new TweenParms()
		           .Prop("localScale",tempPosition)
		           );
	}
	
	public void PlayEffect()
	{
		if(GameData.isOnSound)
		{
			// Stopping before Play restarts the clip, so each landing in quick succession sounds
			// from the beginning.
			menuChange.Stop();
			menuChange.pitch =1f;
			menuChange.Play();
		}
	}
}
