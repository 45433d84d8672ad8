using UnityEngine;
using Ads;

/// <summary>
/// Shows an interstitial at the end of a round over 100 points, once three rounds have ended since the
/// last one.
/// </summary>
public class AdScript : MonoBehaviour {

	private Interstitial interstitial;

	// Use this for initialization
	void Start () {
		interstitial = new Interstitial(GameConstants.adMobId);
		interstitial.Load();
	}

	public void MaybeShowAd(){
		int roundsSinceAd = PlayerPrefs.GetInt(GameConstants.roundsSinceAds) + 1;
		PlayerPrefs.SetInt(GameConstants.roundsSinceAds, roundsSinceAd);

		if(GameConstants.shouldShowAdd && roundsSinceAd >= 3){
			interstitial.Show();
			PlayerPrefs.SetInt(GameConstants.roundsSinceAds, 0);
		}
	}
}
