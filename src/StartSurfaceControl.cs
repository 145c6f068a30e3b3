/*
 * Start screen. It wires the More Games button, passes the loading prefab to GameData, and reads
 * saved sound and music switches before starting the background music. It handles moving to
 * ChooseLevel or Help and quitting, and the Android back key also quits.
 */
using UnityEngine;
using System.Collections;

public class StartSurfaceControl : MonoBehaviour {

	public GameObject loadingPlayerPrefs;
	
	public AudioSource bgMusic;
	
	public int currentPosition = 0;
	
	public tk2dUIItem moreGame;
	
	public float showTime = 0.5f;
	
	public int maxPosition = 2;
	
	// Use this for initialization
	void Start () {
		
		moreGame.OnClick += GameData.MoreGames;
		
		GameData.loadingPlayerPrefs = loadingPlayerPrefs;
		
		ReadPlayerPrefs();
		
		StartCoroutine(ShowMovie());
		
		
	}
	
	void Update() {
		if(Application.platform == RuntimePlatform.Android && Input.GetKeyUp(KeyCode.Escape)) { 
			Application.Quit();
		}
	}
	
	
	
	void StartGame() {
		
		StartCoroutine(WaitAndLoadChooseLevel(0));
	}
	
	/// <summary>
	/// Waits sec seconds before loading. StartGame passes 0, which still defers the load by a
	/// frame.
	/// </summary>
	public IEnumerator WaitAndLoadChooseLevel(float sec) {
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("ChooseLevel");
	}
	
	public void OnHelp() {
		Debug.Log("Help");
		
		Application.LoadLevel("Help");
	}
	
	public void Quit() {
		Application.Quit();	
	}
	
	
	void ReadPlayerPrefs() {
		if(Application.platform == RuntimePlatform.Android) {
			GameData.isPC = false;	
		}
		
		if(Application.systemLanguage == SystemLanguage.English) {
			GameData.isEnglishVersion = true;
		} else {
			GameData.isEnglishVersion = true;
		}
		
		// The default 2 makes a first run start with sound on. Saved values of 1 or less mean off,
		// matching SettingControl's +1 encoding. Volume is then reset to 1 whatever was saved.
		float soundTemp = PlayerPrefs.GetFloat("SoundValue", 2);
		
		if(soundTemp > 1.001f) {
			GameData.isOnSound = true;
		} else {
			GameData.isOnSound = false;
		}
		
		GameData.soundValue = 1;
		
		float bgmTemp = PlayerPrefs.GetFloat("BgmValue", 2);
		if(bgmTemp > 1.001f) {
			GameData.isOnBgm = true;
		} else {
			GameData.isOnBgm = false;
		}
		
		GameData.bgmValue = 1;
		
		bgMusic.mute = !GameData.isOnBgm;
		bgMusic.volume = GameData.bgmValue;
		// Play is called only when the music is not already playing, so an ongoing track is not
		// restarted.
		if(!bgMusic.isPlaying)
			bgMusic.Play();
	}
	
	IEnumerator ShowMovie() {
		yield return new WaitForSeconds(0);
	}
}
