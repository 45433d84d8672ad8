/*
 * Fires rocket clones from its own position in bursts. Shoot reschedules itself: 10 shots 0.3 s
 * apart, then a 3 s reload before the next burst.
 */
using UnityEngine;

public class SwarmLauncher : MonoBehaviour {

	public Rigidbody2D rocket;
	public float angle;
	private AngleTracking angleTracking;
	public float speed = 10;
	private float reloadTime = 3f;
	private float shotDelay = 0.3f;
	private int clipSize = 10;
	private int initialClipSize = 10;
	public float updateAngleDelay = 0.2f;
	
	void Awake() {
		angleTracking = gameObject.GetComponent<AngleTracking>();
		// Firing starts as soon as the object wakes and continues through the Invoke chain.
		Invoke("Shoot", 0f);
	}
	
	void Shoot() {
		Rigidbody2D rocketClone = Instantiate(rocket, transform.position, Quaternion.identity);
		// Clones start at rest, so whatever the rocket prefab carries moves them.
		rocketClone.velocity = Vector2.zero;
		clipSize--;
		// Trace: the first shot leaves 9; the tenth leaves 0, which refills the clip to 10 and
		// waits reloadTime, so the tenth shot lands at 2.7 s and the next burst starts at 5.7 s.
		if (clipSize == 0){
			clipSize = initialClipSize;
			Invoke("Shoot", reloadTime);
		}
		else {
			Invoke("Shoot", shotDelay);
		}
	}
	
	
	void UpdateAngleInCircle() {
		// The angle advances in 10-degree steps and drops to 0 once it passes 360; a value of
		// exactly 360 is kept for one more step.
		angle += 10;
		if (angle > 360)
			angle = 0;
						
		int magY = (int) Mathf.Round(speed * Mathf.Sin(DegreeToRadian(angle)));
		int magX = (int) Mathf.Round(speed * Mathf.Cos(DegreeToRadian(angle)));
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
