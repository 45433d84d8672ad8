/*
 * Drives the intro: AlienDied marks it handled and schedules EnableSpawner. That call plays the
 * danger-zone animation, enables DynamicSpawner on the main camera, hides the tutorial question
 * and shows the score.
 */
using UnityEngine;

public class IntroHandler : MonoBehaviour {

	public bool introHandled;
	private bool gameStarted;
	public bool alienHit;

	public Animator dangerZoneAnimator;

	public GameObject tutorialQuestion;

	public GameObject scoreCanvas;

	// Update is called once per frame
	void Update () {

		if(!gameStarted && Input.GetButtonDown("Fire1")){
			gameStarted = true;
		}

	}

	public void AlienHit(){
		alienHit = true;
	}

	public void AlienDied(){
		// A zero delay still defers EnableSpawner out of the die call.
		Invoke("EnableSpawner", 0.0f);
		introHandled = true;
	}

	public void EnableSpawner(){
		dangerZoneAnimator.Play("IntroSpawnIncrease");
		DynamicSpawner spawner =  Camera.main.GetComponent<DynamicSpawner>();
		spawner.enabled = true;
	
		tutorialQuestion.SetActive(false);
		scoreCanvas.SetActive(true);


	}
}
