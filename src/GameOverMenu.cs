/*
 * Game-over popup that appears by itself once `GameData.isGameOver` is set. `Start` collapses the
 * panel and moves each control to its hidden y, which is `tweenVector[i].y`. `Show` then plays one
 * HOTween sequence that grows the background and slides the tip and the three buttons to their
 * shown y, which is `tweenVector[i].x`. Button handlers are attached in `OnEnable` and removed in
 * `OnDisable`, so re-enabling never adds a handler twice.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class GameOverMenu : MonoBehaviour 
{
	public tk2dUIItem chooseButton;
	public tk2dUIItem retryButton;
	public tk2dUIItem backButton;
	
	public tk2dSprite textSprit;
	
	public AudioSource gameOverSound;
	/// <summary>
	/// Latches after the first `Show`, so `Update` triggers the popup only once per game over.
	/// </summary>
	public bool isOn = false;
	private float m_time = 0.2f;
	/// <summary>
	/// Indices: 0 retry, 1 choose, 2 back, 3 tip text. x is the shown y-position and y is the
	/// hidden y-position.
	/// </summary>
	public Vector2[] tweenVector;
	
	private static GameOverMenu instance;
	public static GameOverMenu GetInstance(){return instance;}
	public Vector3 tempPosition;
	
	public AudioSource menuChange;
	
	public GameObject menubg;
	public GameObject collider;
	
	public tk2dTextMesh gameoverTip;
	
	void Awake()
	{
	  instance = this;
	}
	
	void OnEnable()
	{
		backButton.OnClick += GameData.LoadStartSurface;
		retryButton.OnClick += OnReSet;
		chooseButton.OnClick += GameData.LoadChooseLevel;
	}
	
	void OnDisable()
	{
		backButton.OnClick -= GameData.LoadStartSurface;
		retryButton.OnClick -= OnReSet;
		chooseButton.OnClick -= GameData.LoadChooseLevel;
	}
	
	void Start()
	{
	   // The panel starts at zero scale. `StartShowPauseMenu` restores it when the sequence
	   // begins.
	   transform.localScale = new Vector3(0,0,1);
	    tempPosition = retryButton.transform.localPosition;
	    tempPosition.y = tweenVector[0].y;
	    retryButton.transform.localPosition = tempPosition;
	    tempPosition = chooseButton.transform.localPosition;
		tempPosition.y = tweenVector[1].y;
		chooseButton.transform.localPosition = tempPosition;
		tempPosition = backButton.transform.localPosition;
		tempPosition.y = tweenVector[2].y;
		backButton.transform.localPosition = tempPosition;
		tempPosition = gameoverTip.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[3].y;
		gameoverTip.gameObject.transform.localPosition = tempPosition;
		
		// The background starts flattened to zero height and later tweens to full scale.
		tempPosition = Vector3.one;
		tempPosition.y = 0;
		menubg.transform.localScale = tempPosition;
		
		menuChange.volume = GameData.soundValue;
	}
	
	void OnReSet()
	{
		GameData.InstantiateLoading(new Vector3(-12.13993f, -27.93769f, -4));
		// Shows the loading object first, then loads after a 1.2 second coroutine wait.
		StartCoroutine(GameData.WaitAndLoadLevel(1.2f));
	}
	
	void Update()
	{
	   if(GameData.isGameOver && !isOn)
	   {
	      Show();
		  isOn = true;
		  if(GameData.isOnBgm)
		  {
		  // iTween calls the oncomplete target by name after the 0.5 second tween, so
		  // `PlayGameOverSound` must stay public and keep this exact name.
		  iTween.MoveTo(gameObject,iTween.Hash("name","playGameOverSound","time",0.5,"oncomplete","PlayGameOverSound"));
		  }
		  
	   }
	}
	
	public void PlayGameOverSound()
	{
	  gameOverSound.volume= GameData.bgmValue;
	  gameOverSound.loop = false;
	  gameOverSound.Play();
	}
	
	public void Show()
	{
	   Instantiate(Resources.Load("housead"));
	   GameMain.GetInstance().HideTip();
	   PathSimulatorControl.GetInstance().HideDashBoard();
	   collider.transform.localScale = Vector3.one;
	   // Tweens run one after another: background, tip, back, choose, then retry. Their durations
	   // are `m_time` times 0.8, 1.75, 1.5, 1.25 and 1. With `m_time` at 0.2 that makes 0.16,
	   // 0.35, 0.3, 0.25 and 0.2 seconds.
	   Sequence sequence = new Sequence();
	   sequence.Append(HOTween.To(menubg.transform, m_time * 0.8f,
			new TweenParms().Prop("localScale", Vector3.one)
			.Ease(EaseType.EaseOutBack).OnPlay(StartShowPauseMenu).OnComplete(PlayEffect)));
	   tempPosition = gameoverTip.gameObject.transform.localPosition;
	   tempPosition.y = tweenVector[3].x;
	   
	   sequence.Append(HOTween.To(gameoverTip.transform,m_time*1.75f,new TweenParms().Prop("localPosition", tempPosition).Ease(EaseType.EaseOutBack)));
	   
	   tempPosition = backButton.gameObject.transform.localPosition;
	   tempPosition.y = tweenVector[2].x;
	   
	   
	   sequence.Append(HOTween.To(backButton.transform, m_time*1.5f,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
			
		tempPosition = chooseButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[1].x;
	   sequence.Append(HOTween.To(chooseButton.transform, m_time*1.25f,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
		tempPosition = retryButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[0].x;
	   sequence.Append(HOTween.To(retryButton.transform, m_time*1,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
	   sequence.Play();
	}
	
	private void StartShowPauseMenu()
	{
	   gameObject.transform.localScale = Vector3.one;
		// Setting `isStop` also freezes the tip countdown in `GameMain`.
		GameData.isStop = true;
	}
	public void SetGameOverTip(string result)
	{
	  gameoverTip.text = result;
	  gameoverTip.Commit();
	}
	
	public void PlayEffect()
	{
	   if(GameData.isOnSound)
	    {
		  // Stopping first makes each call replay the clip from the start, even if it was still
		  // playing.
		  menuChange.Stop();
	      menuChange.pitch = 1f;
		  menuChange.Play();
		}
	}
}
