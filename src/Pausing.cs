/*
 * Holds the shared static paused flag, which Ocean reads. Pause toggles it, plays the button
 * animation and pauses or resumes audio. PauseActual sets the time scale to 0, and unpausing
 * restores it to 1. Once GAMEOVER is set, Update clears the pause and hides the button.
 */
using UnityEngine;

public class Pausing : MonoBehaviour {

	public static bool paused = false;
	private GameObject pauseButton;
	// Use this for initialization
	void Start () {
		paused = false;
		pauseButton = gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		if(GameOver.GAMEOVER){
			paused = false;
			pauseButton.SetActive(false);
		}
	}

	public void Pause(){
		paused = !paused;
		if(paused){
			pauseButton.GetComponent<Animator>().Play("paused");
			Camera.main.GetComponent<AudioHandler>().pauseAll();
		}else {
			Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(1.0f);
			pauseButton.GetComponent<Animator>().Play ("unpaused");
			Camera.main.GetComponent<AudioHandler>().unpauseAll();
		}
	}

	public void PauseActual(){
		Camera.main.GetComponent<TimeHandler>().SetNewTimeScale(0.0f);
	}
}
