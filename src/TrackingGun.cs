using UnityEngine;

/// <summary>
/// Gun that finds its nearest target on Start, and before each shot while shooting and not
/// reloading, re-aims through AngleTracking and copies that angle into the gun before firing.
/// </summary>
public class TrackingGun : Gun {
	
	public AngleTracking angleTracking;
	
	public override void Start () {
		base.Start();
		angleTracking = gameObject.GetComponent<AngleTracking>();
		angleTracking.FindClosestGameObjectToTrack();
	}
	
	public override void Shoot() {
		if (!reloading && shooting) {
			angleTracking.SetAngle();
			angleTracking.AdjustObjectAngle();
			angle = angleTracking.angle;
			base.Shoot();
		}
	}
}
