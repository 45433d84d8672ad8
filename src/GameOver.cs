/*
 * Ends a run once: an "Alien"-tagged collider entering this trigger, or any call to GameIsOver,
 * sets the static GAMEOVER flag, records the score, shows the menu, hides the turret panel, fades
 * audio and slows time to 0.3. Later hits do nothing until Start clears the flag.
 */
using UnityEngine;

public class GameOver : MonoBehaviour {

	public static bool GAMEOVER = false;
	public AdScript adScript;
	// Use this for initialization
	public void Start () {
		GAMEOVER = false;
	}

	private void OnTriggerEnter2D(Collider2D col){

		if(col.tag == "Alien" && !GAMEOVER) {
			GameIsOver(); 
			// Only this trigger path asks for an ad.
			adScript.MaybeShowAd();
		}
			
			
	}

	public static void GameIsOver(){
		if(!GAMEOVER){
			GAMEOVER = true;
			Score.GameOverCalled();
			Camera.main.GetComponent<MainMenu>().GameOver();
			AnythingElse();
		}

	}

	public static void AnythingElse(){
		AddTurrets panelOpenScript =  Camera.main.GetComponent<AddTurrets>();
		if(panelOpenScript.panelOpen){
			GameObject panel = GameObject.FindGameObjectWithTag("panel");
			panel.GetComponent<Animator>().Play("HideTurretPanel");

		}
		panelOpenScript.DisableTurretTaps();

		AudioHandler audioHandler =  Camera.main.GetComponent<AudioHandler>();
		audioHandler.FadeOutVolume();

		TimeHandler timeHandler =  Camera.main.GetComponent<TimeHandler>();
		timeHandler.SetNewTimeScale(0.3f);

	}
}
