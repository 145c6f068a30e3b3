/*
 * Initialises the Admob interstitial ad, then after three seconds starts asynchronously loading
 * the scene named "Level" plus GameData.currentLevel.
 */
using UnityEngine;
using System.Collections;

public class LoadingWidgetControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
		AdmobAd.Instance().Init("YOUR_ADMOB_AD_UNIT_ID");
		AdmobAd.Instance().LoadInterstitialAd();
		
		StartCoroutine( loadlevel() );
	}
	
	IEnumerator loadlevel() 
	{
		yield return new WaitForSeconds( 3 );
		Application.LoadLevelAsync ("Level"+GameData.currentLevel.ToString());				
		
	}
}
