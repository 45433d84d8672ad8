/*
 * Runs a timed loop without spawning any projectile. Start gets the AngleTracking and an audio
 * source, then schedules the first Shoot after 3 seconds. Each Shoot asks the tracker for the
 * nearest target when it has none, then counts down the clip.
 */
using UnityEngine;

public class GunShit : MonoBehaviour {

	public float speed = 10;
	public float distanceFromCenter = 5;
	public float reloadTime;
	public float shotDelay;
	
	public int clipSize;
	public int initialClipSize;
	
	public AudioHandler audioHandler;
	public AudioSource audioSource;


	public GameObject gunOwner;
	public float totalDamageDealt;
	public Rigidbody2D rocket;

	public AngleTracking angleTracking;
	public bool changeAngle;
	public GameObject barrel;

	public void Start(){

		angleTracking = gameObject.GetComponent<AngleTracking>();
		audioHandler = Camera.main.GetComponent<AudioHandler>();
		audioSource = audioHandler.GetNewAudioSource();
		
		Invoke("Shoot",3);
	}

	void Awake(){
	}

	void Shoot(){
		
		if(angleTracking.objectTracking != null){

		}else {
			angleTracking.FindClosestGameObjectToTrack();
		}
		
		clipSize--;
		// After the last round the clip refills and the next Shoot waits reloadTime; otherwise it
		// waits shotDelay.
		if(clipSize == 0){
			clipSize = initialClipSize;
			Invoke("Shoot",reloadTime);
		}else{
			Invoke("Shoot", shotDelay);
		}
		
	}
}
