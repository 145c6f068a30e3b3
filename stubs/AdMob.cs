// Stand-in for the AdMob plug-in (an ad service): it shows no ad and prints what was asked.
using UnityEngine;

public class AdmobAd
{
	static AdmobAd instance;
	public static AdmobAd Instance() { if (instance == null) instance = new AdmobAd(); return instance; }
	public void Init(string adUnitId) { Engine.Print("[ad] init " + adUnitId); }
	public void LoadInterstitialAd() { Engine.Print("[ad] interstitial requested"); }
}
