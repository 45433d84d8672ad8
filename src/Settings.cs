/*
 * Holds game-wide static flags and the social platform, resetting them in Start; Pause flips
 * paused and sets the time scale to 0 or 1 through the main camera's TimeHandler.
 */
using UnityEngine;

public class Settings : MonoBehaviour {
	public bool UsingTouchScreens;
	
	public static bool paused = false;
	public static bool gameOver;
	public static bool giftizEnabled;
	public static SocialFeatures.Platform platform; 
	
	void Start() {
		platform = SocialFeatures.Platform.ANDROID;
		paused = false;
		gameOver = false;
	}
		
	public void Pause() {
		paused = !paused;
		
		if (paused) {
			Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(0f);
		}
		else {
			Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(1f);
		}
	}
}
