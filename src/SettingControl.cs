using UnityEngine;
using Holoville.HOTween;

/// <summary>
/// Settings panel. Show, Hide and Toggle slide the panel's local y to positionVector.y (shown) or
/// positionVector.x (hidden) with HOTween. The sound and music switches flip the GameData flags,
/// update the off indicators and save to PlayerPrefs.
/// </summary>
public class SettingControl : MonoBehaviour {
	
	
	public  GameObject settingGameObject;
	
	public Vector2 positionVector;
	
	public tk2dSprite sound;
	public tk2dSprite soundOff;
	public tk2dUIItem b_sound;
	
	public tk2dSprite Bgm;
	public tk2dSprite BgmOff;
	public tk2dUIItem b_bgm;
	
	public AudioSource bgMusic;
	
	public bool inShow = false;
	
	Vector3 destination;
	public float m_time = 0.5f;
	void Start () {
		SetPointer(true);
		SetPointer(false);
		
		// The panel's own x and z are kept. Show and Hide change only y.
		destination = settingGameObject.transform.localPosition;
	}
	
	/// <summary>
	/// Each pair of sprites is the "off" indicator: both are hidden while the channel is on and
	/// both shown while it is off.
	/// </summary>
	void SetPointer(bool isSound) {
		if(isSound) {
			if(GameData.isOnSound) {
				sound.gameObject.SetActive(false);
				soundOff.gameObject.SetActive(false);
			}
			else {
				sound.gameObject.SetActive(true);
				soundOff.gameObject.SetActive(true);
			}
		} else {
			if(GameData.isOnBgm) {
				Bgm.gameObject.SetActive(false);	
				BgmOff.gameObject.SetActive(false);	
			}
			else {
				Bgm.gameObject.SetActive(true);
				BgmOff.gameObject.SetActive(true);		
			}
		}
		
	}
	
	/// <summary>
	/// On is stored as volume+1 and off as the bare volume. With volume 1 that saves 2 for on and 1
	/// for off, which StartSurfaceControl reads back by testing &gt; 1.001.
	/// </summary>
	void SaveBgmSetting() {
		if(GameData.isOnBgm) {
			PlayerPrefs.SetFloat("BgmValue", GameData.bgmValue+1);
		} else {
			PlayerPrefs.SetFloat("BgmValue", GameData.bgmValue);
		}
	}
	
	void SaveSoundSetting() {
		if(GameData.isOnSound) {
			PlayerPrefs.SetFloat("SoundValue", GameData.soundValue+1);
		} else {
			PlayerPrefs.SetFloat("SoundValue", GameData.soundValue);
		}
	}
	
	public void SetSoundState() {
		GameData.SetSound(!GameData.isOnSound);
		
		SetPointer(true);
		SaveSoundSetting();
	}
	
	public void SetBGMState() {
		GameData.isOnBgm = !GameData.isOnBgm;
		// Music is muted directly here. Sound effects go through GameData.SetSound.
		bgMusic.mute = !GameData.isOnBgm;
		
		SetPointer(false);
		SaveBgmSetting();
	}
	
	public void Show() {
		inShow = true;
		// Killing the running tween first stops a quick Show/Hide pair from fighting over the
		// position.
		HOTween.Kill(settingGameObject.transform);
		destination.y = positionVector.y;
		HOTween.To(settingGameObject.transform, m_time ,new TweenParms().Prop("localPosition", destination) );
	}
	
	public void Hide() {
		inShow = false;
		HOTween.Kill(settingGameObject.transform);
		destination.y = positionVector.x;
		HOTween.To(settingGameObject.transform, m_time,new TweenParms().Prop("localPosition", destination) );
	}
	
	public void Toggle() {
		if(inShow) {
			Hide();	
		} else {
			Show();	
		}
	}
	
}
