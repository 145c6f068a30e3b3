/*
 * Level-complete popup that does all its work in `Start`. `Start` detaches the popup from its
 * parent, hides the HUD tip and dashboard, and moves the buttons to their hidden y
 * (`tweenVector[i].y`). It then reads the level grade, animates the background, the grade graphic
 * and the buttons in one sequence, and saves the grade. `tweenVector` indices here are 0 next, 1
 * reset, 2 choose, 3 back. That order differs from `GameOverMenu`.
 */
using UnityEngine;
using Holoville.HOTween;
using Holoville.HOTween.Core;
public class GameWinMenu : MonoBehaviour 
{
	/// <summary>
	/// Indexed directly by the grade, so `GetLevelGrade` must return a value from 0 to
	/// `wallets.Length - 1`.
	/// </summary>
	public tk2dSprite[] wallets;
	
	public GameObject menubg;
	
	public tk2dUIItem nextButton;
	public tk2dUIItem backButton;
	public tk2dUIItem resetButton;
	public tk2dUIItem chooseButton;
	
	
	public float showtime;
	
	public AudioSource starSound;
	public AudioSource winSound;
	private int grade;
	private float m_time = 0.5f;
	public Vector2[] tweenVector;
	public Vector3 tempPosition;
	
	public AudioSource menuChange;
	
	public GameObject loadingPlayerPrefs;
	
	void OnEnable()
	{
		chooseButton.OnClick += GameData.LoadChooseLevel;
		backButton.OnClick += GameData.LoadStartSurface;
	}
	
	void OnDisable()
	{
		chooseButton.OnClick -= GameData.LoadChooseLevel;
		backButton.OnClick -= GameData.LoadStartSurface;
	}
	
	void LoadChooseLevel()
	{
	   Application.LoadLevel("ChooseLevel");
	}
	
	void LoadStartSuiface()
	{
	    Application.LoadLevel("StartSurface");
	}
	
	
	/// <summary>
	/// Keeps only the best grade per level, under a separate key prefix in debug builds. The
	/// default -1 means a first grade of 0 is still saved. For example, with 1 stored for level 3,
	/// a grade of 2 overwrites it and a grade of 0 leaves it.
	/// </summary>
	void SaveGrade()
	{
	   if(GameData.isDebugVersion)
	   {
	      if(grade>PlayerPrefs.GetInt("DebugLevel" + GameData.currentLevel, -1))
		   {
		    PlayerPrefs.SetInt("DebugLevel" + GameData.currentLevel, grade);
		   }
	   }
	   else
	   {
	      if(grade>PlayerPrefs.GetInt("Level"+GameData.currentLevel, -1))
		   {
		    PlayerPrefs.SetInt("Level" + GameData.currentLevel, grade);
		   }
	   }
	}
	
	void Start()
	{
	   transform.parent = null;
	   Instantiate(Resources.Load("housead"));
	   GameMain.GetInstance().HideTip();
	   PathSimulatorControl.GetInstance().HideDashBoard();
	   resetButton.OnClick += OnReset;
	   nextButton.OnClick += OnNextLevel;
	   tempPosition = nextButton.transform.localPosition;
	   tempPosition.y = tweenVector[0].y;
	   nextButton.transform.localPosition = tempPosition;
	   tempPosition = resetButton.transform.localPosition;
	   tempPosition.y = tweenVector[1].y;
	   resetButton.transform.localPosition = tempPosition;
	   tempPosition = chooseButton.transform.localPosition;
	   tempPosition.y = tweenVector[2].y;
	   chooseButton.transform.localPosition = tempPosition;
	   tempPosition = backButton.transform.localPosition;
	   tempPosition.y = tweenVector[3].y;
	   backButton.transform.localPosition = tempPosition;
	   tempPosition = Vector3.one;
		tempPosition.y = 0;
		menubg.transform.localScale = tempPosition;
		
		menuChange.volume = GameData.soundValue ;
		
	   grade = PathSimulatorControl.GetInstance().GetLevelGrade();
	   Debug.Log("Grade : "+grade.ToString());
	   m_time = 0.5f;
	   // The grade graphic starts flattened in y and then tweens to full scale after the
	   // background.
	   wallets[grade].transform.localScale = new Vector3(1,0,1);
	   wallets[grade].gameObject.SetActive(true);
	   
	   Sequence sequence = new Sequence();
	   sequence.Append(HOTween.To(menubg.transform, m_time * 0.8f,
			new TweenParms().Prop("localScale", Vector3.one)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
	   sequence.Append(HOTween.To(wallets[grade].transform, m_time*0.8f,
			new TweenParms().Prop("localScale", Vector3.one)
			.Ease(EaseType.EaseOutBack).OnComplete(ShowButton)));
	   
		// Button tweens use 0.4 as the base: back 0.6, choose 0.5, reset 0.4, next 0.3 seconds,
		// played in that order.
		m_time = 0.4f;
		tempPosition = backButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[3].x;
	   sequence.Append(HOTween.To(backButton.transform, m_time*1.5f,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
		tempPosition = chooseButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[2].x;
	   sequence.Append(HOTween.To(chooseButton.transform, m_time*1.25f,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
		tempPosition = resetButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[1].x;
	   sequence.Append(HOTween.To(resetButton.transform, m_time*1,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
		tempPosition = nextButton.gameObject.transform.localPosition;
		tempPosition.y = tweenVector[0].x;
	   sequence.Append(HOTween.To(nextButton.transform, m_time*0.75f,
			new TweenParms().Prop("localPosition", tempPosition)
			.Ease(EaseType.EaseOutBack).OnComplete(PlayEffect)));
			
	   sequence.Play();
	   
	   // Runs as soon as the sequence starts, not after it finishes.
	   SaveGrade();
	}
	
	public void ShowButton()
	{
	 
	}
	
	public void OnNextLevel()
	{
	  // Disabled at once so a second tap cannot advance the level twice.
	  nextButton.enabled = false;
	   GameData.currentLevel++;
	   if(GameData.currentLevel>GameData.totalLevel)
	   {
	      GameData.LoadChooseLevel();
	   }
	   GameData.InstantiateLoading(new Vector3(-12.13993f, -27.93769f, -4));
	   StartCoroutine(GameData.WaitAndLoadLevel(1.2f));
	}

	/// <summary>
	/// The three variants differ only in pitch: 1, 1.2 and 1.6. Each stops the clip before playing,
	/// so a quick repeat restarts it.
	/// </summary>
	public void Play1()
	{
	   if(GameData.isOnSound)
	    {
	      starSound.pitch = 1f;
	      starSound.volume = GameData.soundValue;
	      starSound.Stop();
	      starSound.Play();
	    }
	}
	
	public void Play2()
	{
	   if(GameData.isOnSound)
	    {
	      starSound.pitch = 1.2f;
	      starSound.volume = GameData.soundValue;
	      starSound.Stop();
	      starSound.Play();
	    }
	}
	
	public void Play3()
	{
	   if(GameData.isOnSound)
	    {
	      starSound.pitch = 1.6f;
	      starSound.volume = GameData.soundValue;	  
	      starSound.Stop();
	      starSound.Play();
	    }
	}
	
	public void PlayEffect()
	{
	   if(GameData.isOnSound)
	    {
		  menuChange.Stop();
	      menuChange.pitch = 1f;
		  menuChange.Play();
		}
	}
	
	/// <summary>
	/// Same restart pattern as `PlayEffect`, at pitches 1.3, 1.6 and 1.9.
	/// </summary>
	public void PlayEffect1()
	{
	   if(GameData.isOnSound)
	    {
	  	   menuChange.Stop();
		   menuChange.pitch = 1.3f;
		   menuChange.Play();
		}
	}
	
	public void PlayEffect2()
	{
	   if(GameData.isOnSound)
	    {
	  	   menuChange.Stop();
		   menuChange.pitch = 1.6f;
		   menuChange.Play();
		}
	}
	
	public void PlayEffect3()
	{
	   if(GameData.isOnSound)
	    {
	       menuChange.Stop();
		   menuChange.pitch = 1.9f;
		   menuChange.Play();
		}
	}
	
	private void OnReset()
	{
	   // Reloads the current scene by name straight away, with no loading screen.
	   GameData.Reset();
	   Application.LoadLevel(Application.loadedLevelName);
	}
	
	void Update()
	{
	}
}
