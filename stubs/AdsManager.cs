// Stand-in for the ad service: asking for an interstitial only says so; no ad is shown.
using UnityEngine;

public class AdsManager {
	public static readonly AdsManager Instance = new AdsManager ();

	public void ShowInterstitail () {
		Debug.Log ("Ad: interstitial asked for, none shown");
	}
}
