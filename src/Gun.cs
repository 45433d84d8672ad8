/*
 * Fires Rigidbody2D bullets along an angle in degrees, which Update reads each frame from the
 * right analog stick or the mouse, using one of four fire modes. Shoot spawns a bullet
 * distanceFromCenter away from the gun, notifies the registered watchers and spends ammo.
 * HandleShootingType then decides whether to schedule the next Shoot through Invoke. When the clip
 * reaches zero, reloading blocks shots until Reload runs after reloadTime, refills the clip and
 * resumes that schedule.
 */
using UnityEngine;
using System.Collections.Generic;

public class Gun : MonoBehaviour {
	public float distanceFromCenter = 5;
	public float speed = 10;
	public float totalDamageDealt;
	
	public float reloadTime;
	public float shotDelay;
	
	public int clipSize;
	public int initialClipSize;
	
	public AudioHandler audioHandler;
	public AudioSource audioSource;

	public GameObject gunOwner;
	public Rigidbody2D bullet;
	public float angle;

	public bool shooting;
	public bool reloading;

	public ShootType shootType = ShootType.AlwaysShooting;
	public AimingType aimingType;

	public enum AimingType{
		Analog,
		Mouse,
		TouchScreen,
		Automatic,
	}

	public enum ShootType {
		AlwaysShooting,
		OnFireSemiAuto,
		OnFireFullyAuto,
		Trigger,
	}

	public delegate void WeaponFiredDelegate();

	/// <summary>
	/// Watchers run in registration order on each fired shot; null entries are skipped, and a
	/// delegate registered twice runs twice.
	/// </summary>
	private List<WeaponFiredDelegate> weaponFiredWatchers = new List<WeaponFiredDelegate> ();

	public void registerDelegate(WeaponFiredDelegate weaponFiredDelegate){

		weaponFiredWatchers.Add (weaponFiredDelegate);
	}

	public void notifyDelegates(){

		for (int i = 0; i < weaponFiredWatchers.Count; i++) {
			WeaponFiredDelegate weaponFiredDelegate  = weaponFiredWatchers[i];
			if(weaponFiredDelegate != null){
				weaponFiredDelegate();
			}
		}
	}

	public AudioClip clip;
	public float clipPitch;
	public float vol;
	public float randomPitch;
	
	// Use this for initialization
	public virtual void Start () {
		audioHandler = Camera.main.GetComponent<AudioHandler>();

		
		// The audio source is set up only when a clip is assigned and the main camera has an
		// AudioHandler; otherwise Shoot fires silently.
		if(clip != null && audioHandler != null){
			audioSource = audioHandler.GetNewAudioSource();
			audioSource.clip = clip;
			audioSource.pitch = clipPitch;
			audioSource.volume = vol;
		}

		clipSize = initialClipSize;
		// AlwaysShooting starts a self-rescheduling loop here; each Shoot in it fires a bullet
		// only while shooting is true.
		if(shootType == ShootType.AlwaysShooting){
			Invoke("Shoot",shotDelay);
		}
	}
	
	// Update is called once per frame
	void Update () {
		switch(shootType) {
		case ShootType.AlwaysShooting:
			break;
		case ShootType.OnFireSemiAuto:
			// Semi-auto fires once per press; HandleShootingType then clears shooting so the shot
			// does not repeat.
			if(Input.GetButtonDown("Fire1")){
				shooting = true;
				Shoot();
			}
			break;
		case ShootType.OnFireFullyAuto:
			// Fully auto: the press fires and starts the Invoke chain, and the release clears
			// shooting so the chain stops at the next Shoot.
			if(Input.GetButtonDown("Fire1")){
				shooting = true;
				Shoot();
				
			}
			else if(Input.GetButtonUp("Fire1")){
				shooting = false;
			}
			break;
		case ShootType.Trigger:
			// Trigger mode only toggles shooting here and starts no shot itself.
			if(Input.GetButtonDown("Fire1")){
				shooting = !shooting;
			}
			break;
		}


		switch (aimingType) {
		case(AimingType.Analog):
			float horizontal = Input.GetAxis("AnalogRightX");
			float vertical = Input.GetAxis("AnalogRightY");
			// With both axes negated, Atan2(-v,-h) is Atan2(y,x) of the raw stick, measured
			// as in the Mouse case.
			horizontal *= -1;
			vertical *= -1;
			
			angle = Mathf.Atan2(0-vertical,0-horizontal) * 180 /Mathf.PI;
			break;
		case(AimingType.Mouse):
			Vector3 mousePosition = Input.mousePosition;
			mousePosition.z = 0;
			Vector3 mouse_pos = Camera.main.ScreenToWorldPoint(mousePosition);
			Debug.Log(" vector" + mouse_pos.ToString());
			// Angle from this gun to the cursor's world point; for example, a cursor straight
			// above gives Atan2(positive, 0) = 90 degrees.
			angle = Mathf.Atan2((mouse_pos.y-transform.position.y),(mouse_pos.x-transform.position.x))* 180 /Mathf.PI;
			break;
			case (AimingType.TouchScreen):
			
			break;
		}

	}

	public virtual void Shoot(){
		
		if(!reloading && shooting){
			// Velocity components are rounded to whole units: speed 10 at 45 degrees gives 7.07 on
			// each axis, which becomes 7.
			int vertical = (int)Mathf.Round(speed * Mathf.Sin(DegreeToRadian(angle)));
			int horizontal = (int)Mathf.Round(speed * Mathf.Cos(DegreeToRadian(angle)));
			
			// The spawn point sits on a circle of radius distanceFromCenter around the gun, in the
			// aiming direction.
			float bulletPosX = distanceFromCenter * Mathf.Cos(angle * Mathf.Deg2Rad);
			float bulletPosY = distanceFromCenter * Mathf.Sin(angle * Mathf.Deg2Rad);
			Rigidbody2D bulletClone = Instantiate(bullet, new Vector3(transform.position.x + bulletPosX, transform.position.y + bulletPosY, transform.position.z), Quaternion.Euler(new Vector3(0, 0, angle)));
			bulletClone.velocity = new Vector2(horizontal, vertical);
			bulletClone.GetComponent<Weapon>().parentGun = this;
			if(audioSource != null){
				if(randomPitch != 0){
					// Pitch varies uniformly within clipPitch ± randomPitch on each shot.
					audioSource.pitch = Random.Range(clipPitch-randomPitch, clipPitch+randomPitch);
				}
				
				audioSource.Play();
			}
			
			
			notifyDelegates();
			LowerAmmo();
		}
		// While reloading, nothing is rescheduled here; Reload calls HandleShootingType once the
		// clip is refilled.
		if(!reloading){
			HandleShootingType();
		}
		
	}

	public void HandleShootingType(){
		switch(shootType) {
			case ShootType.AlwaysShooting:
				Invoke("Shoot", shotDelay);
				break;
			case ShootType.OnFireSemiAuto:
				shooting = false;
				break;
			case ShootType.OnFireFullyAuto:
				if(shooting){
					Invoke("Shoot", shotDelay);
				}
				break;
			case ShootType.Trigger:
			break;
			}
	}
	
	public virtual void LowerAmmo(){
		clipSize--;
		// A reload starts when the decrement lands exactly on zero; with initialClipSize 3, the
		// shots leave 2, 1, 0, and then the reload begins.
		if(clipSize == 0){
			reloading = true;
			Invoke("Reload", reloadTime);
		}
	}
	
	public void Reload(){
		reloading = false;
		clipSize = initialClipSize;
		HandleShootingType();
	}
	
	float DegreeToRadian(double angle)
	{
		return (float)(Mathf.PI *angle / 180.0);
	}
	float RadianToDegree(double angle)
	{
		return (float)(angle *(180.0/Mathf.PI));
	}
}
