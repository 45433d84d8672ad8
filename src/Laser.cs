/*
 * Cycles a turret laser. Shoot plays the start sound and charge animation, and EnableLaser then
 * follows after 2.116 seconds. EnableLaser aims at the tracker's angle, shows the beam and
 * retargets. After shotTime, PowerDown switches the animator to powering down and queues Shoot
 * after reloadTime. With the default values, one cycle lasts about 2.116 + 5 + 6 = 13.1 seconds.
 */
using UnityEngine;

public class Laser : MonoBehaviour {

	public GameObject laserBeam;
	public float shotTime = 5;
	private float reloadTime = 6;
	private bool laserActive;
	private AngleTracking angleTracking;
	
	private AudioSource audioSource;
	private AudioHandler audioHandler;

	public SpriteRenderer laser;
	public SpriteRenderer glow;
	public SpriteRenderer lightStart;
	public SpriteRenderer lightMiddle;
	public GameObject beam;
	public Animator beamAnimator;

	public void Spawned(){
		beamAnimator.SetBool("shooting", true);
	}

	void Awake () {
		audioHandler = Camera.main.GetComponent<AudioHandler>();
		audioSource = audioHandler.GetNewAudioSource();
		angleTracking = this.GetComponent<AngleTracking>();
		Invoke("Shoot",0.0f);
	}

	void Shoot(){

		// A Shoot arriving while the beam is active does nothing and schedules nothing.
		if(!laserActive){
			audioHandler.PlayLaserStart(audioSource);
			beamAnimator.SetBool("chargingUp", true);
			Invoke("EnableLaser", 2.116f);

		}
	}

	public void EnableLaser(){
		beamAnimator.SetBool("chargingUp", false);
		beamAnimator.SetBool("shooting", true);
		// The rotation uses the tracker's angle as it stands before the target is refreshed three
		// lines below.
		transform.rotation = Quaternion.Euler(new Vector3(0,0,angleTracking.angle));
		laserActive = true;
		laserBeam.SetActive(true);
		angleTracking.FindClosestGameObjectToTrack();
		Invoke("PowerDown",shotTime);
	}

	void PowerDown(){
		laserActive = false;
		beamAnimator.SetBool("shooting", false);
		beamAnimator.SetBool("poweringDown", true);
		Invoke("Shoot",reloadTime);
	}

	void PoweredDownBool(){
		beamAnimator.SetBool("poweringDown", false);
	}


	void OnDestroy(){
		
		// Stops this laser's sound so it does not keep playing after the laser is gone.
		if(audioSource.isPlaying){
			audioSource.Stop();
		}
	}
}
