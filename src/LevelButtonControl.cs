/*
 * Sets up one level-select button. It shows the level number with digit sprites, reads the saved
 * grade to light 0–3 stars, and locks the button until the previous level has a grade above 0. In
 * the debug build every level is unlocked.
 */
using UnityEngine;

public class LevelButtonControl : MonoBehaviour {

	public tk2dSprite[] levelNum;
	[HideInInspector]
	public int level = -1;
	
	int grade = -1;
	
	public tk2dUIItem button;
	
	public tk2dSprite lockSprte;
	public int currenLandMarkIndex;
	
	public tk2dSprite star1;
	public tk2dSprite star2;
	public tk2dSprite star3;
	
	// Use this for initialization
	void Start () {
		// Everything from the eighth character of the button's name onward must be an integer, or
		// Convert.ToInt32 throws.
		level = System.Convert.ToInt32(button.name.Substring(7));
		
		// Single-digit levels set only levelNum[0]. For level 12, levelNum[0] gets "Num1" (12/10)
		// and levelNum[1] gets "Num2" (12%10).
		if(level < 10) {
			levelNum[0].spriteId = levelNum[0].GetSpriteIdByName("Num"+level%10);	
		} else {
			levelNum[1].spriteId = levelNum[1].GetSpriteIdByName("Num"+level%10);
			levelNum[0].spriteId = levelNum[0].GetSpriteIdByName("Num"+level/10);
		}
		
		// Debug and normal progress use separate keys. A return of -1 means no grade has been
		// saved, so the level was never finished.
		if(GameData.isDebugVersion)
			grade = PlayerPrefs.GetInt("DebugLevel"+level.ToString(), -1);
		else
			grade = PlayerPrefs.GetInt("Level"+level.ToString(), -1);
		
		lockSprte.renderer.enabled = false;
		
		// Grades 0–3 light that many stars. Any other saved value leaves the star sprites
		// unchanged.
		switch(grade) {
			case -1 :
				star1.spriteId = star1.GetSpriteIdByName("DarkStar");
				star2.spriteId = star2.GetSpriteIdByName("DarkStar");
				star3.spriteId = star3.GetSpriteIdByName("DarkStar");
				// Level 1 is always open. Any other level opens only when the previous level's
				// saved grade is at least 1.
				if(level == 1 || PlayerPrefs.GetInt("Level"+(level-1).ToString(), -1) > 0) {
					button.enabled = true;	
				} else {
					button.enabled = false;	
					lockSprte.renderer.enabled = true;
					star1.renderer.enabled = false;
					star2.renderer.enabled = false;
					star3.renderer.enabled = false;
				}
				break;
			case 0 :
				star1.spriteId = star1.GetSpriteIdByName("DarkStar");
				star2.spriteId = star2.GetSpriteIdByName("DarkStar");
				star3.spriteId = star3.GetSpriteIdByName("DarkStar");
				break;
			case 1 :
				star1.spriteId = star1.GetSpriteIdByName("LightStar");
				star2.spriteId = star2.GetSpriteIdByName("DarkStar");
				star3.spriteId = star3.GetSpriteIdByName("DarkStar");
				break;
			case 2 :
				star1.spriteId = star1.GetSpriteIdByName("LightStar");
				star2.spriteId = star2.GetSpriteIdByName("LightStar");
				star3.spriteId = star3.GetSpriteIdByName("DarkStar");
				break;
			case 3 :
				star1.spriteId = star1.GetSpriteIdByName("LightStar");
				star2.spriteId = star2.GetSpriteIdByName("LightStar");
				star3.spriteId = star3.GetSpriteIdByName("LightStar");
				break;
		}
		
		// Runs after the switch, so it overrides any lock set above.
		if(GameData.isDebugVersion) {
			button.enabled = true;
			lockSprte.renderer.enabled = false;
			star1.renderer.enabled = true;
			star2.renderer.enabled = true;
			star3.renderer.enabled = true;
		}
	}
	
	/// <summary>
	/// Stores the chosen level in shared state before loading, because the loading scene reads
	/// GameData.currentLevel to pick the scene. The loading widget is placed at y -1000, and the
	/// load waits 2 seconds.
	/// </summary>
	void LoadLevel() {
		GameData.currentLevel = level;
		GameData.InstantiateLoading(new Vector3(0, -1000,-2));
		StartCoroutine(GameData.WaitAndLoadLevel(2));
	}
	
	
}
