/*
 * Shows a tutorial overlay on the first run only, remembered through a PlayerPrefs flag. Showing
 * it freezes play (paused flag set, time scale 0) and hides the pause button; hiding restores
 * both, and toggleTutorial switches between the two states.
 */
using UnityEngine;

public class ShowTutorialScreen : MonoBehaviour {
	public GameObject tutorialScreen;
	public GameObject pauseButton;
	private bool showing;
	
	void Start () {
		// The flag is saved as soon as the tutorial opens, so closing it early still counts as
		// shown.
		if (!HasShownTutorial()) {
			showTutorial();
			SetTutorialShown();
		}
	}
	
	public void toggleTutorial() {
		if (showing) {
			hideTutorial();
		}
		else {
			showTutorial();
		}
	}
	
	public void freezeGame() {
		Pausing.paused = true;
		Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(0f);
	}
	
	public void showTutorial() {
		Invoke("freezeGame", 0f);
		pauseButton.SetActive(false);
		tutorialScreen.SetActive(true);
		showing = true;
	}
	
	public void hideTutorial() {
		Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(1f);
		Pausing.paused = false;
		pauseButton.SetActive(true);
		tutorialScreen.SetActive(false);
		showing = false;
	}
	
	public static bool HasShownTutorial() {
		// A missing key falls back to 0, which reads as not yet shown.
		return PlayerPrefs.GetInt(GameConstants.shownTutorialKey, 0) == 1;
	}
	
	public static void SetTutorialShown() {
		PlayerPrefs.SetInt(GameConstants.shownTutorialKey, 1);
	}
}
