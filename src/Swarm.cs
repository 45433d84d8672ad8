/*
 * Drives a swarm unit toward the object that AngleTracking follows, re-aiming every
 * updateAngleDelay seconds through a self-rescheduling Invoke and damaging Alien-tagged colliders
 * it overlaps.
 */
using UnityEngine;

public class Swarm : MonoBehaviour {

	public float angle;
	private AngleTracking angleTracking;
	public float speed = 10;
	private float reloadTime = 3f;
	public float updateAngleDelay = 0.1f;
	private float damageInflicted = 0.01f;
	
	void Awake() {
		angleTracking = gameObject.GetComponent<AngleTracking>();
		Invoke("UpdateAngle", updateAngleDelay);
	}
	
	void UpdateAngle() {
		// With no target, this pass only asks for the nearest one and keeps the current velocity;
		// aiming resumes on the next pass.
		if (angleTracking.objectTracking != null) {
			Vector2 newTarget = angleTracking.objectTracking.transform.position;
			Vector2 barrelPosition = transform.position;
			
			// Atan2 gives the bearing to the target in radians, which is converted to degrees and
			// stored in angle.
			SetAngle(Mathf.Atan2(newTarget.y-barrelPosition.y, newTarget.x-barrelPosition.x)*180/Mathf.PI);
			int magY = (int) Mathf.Round(speed * Mathf.Sin(DegreeToRadian(angle)));
			// The components are rounded to whole numbers: at speed 10 and 45 degrees, 7.07
			// becomes 7, giving velocity (7, 7) with a magnitude near 9.9.
			int magX = (int) Mathf.Round(speed * Mathf.Cos(DegreeToRadian(angle)));
			
			GetComponent<Rigidbody2D>().velocity = new Vector2(magX, magY);
		}
		else {
			angleTracking.FindClosestGameObjectToTrack();
		}
		Invoke("UpdateAngle", updateAngleDelay);
	}
	
	void OnTriggerStay2D(Collider2D col) {
		// Damage applies on every physics step the overlap lasts, so total damage grows with
		// contact time.
		if (col.tag == "Alien") {
			Alien alien = col.gameObject.GetComponent<Alien>();
			alien.Hurt(damageInflicted, col.tag);
		}
	}
	// convert degree measurement of angle to radians
	private float DegreeToRadian(double angle) {
       return (float) (Mathf.PI * angle / 180.0);
	}
	
	// convert radian measurement of angle to degrees
	private float RadianToDegree(double angle) {
       return (float) (angle * (180.0 / Mathf.PI));
	}
	
	public void SetAngle(float newAngle) {
    	angle = newAngle;
	}
}
