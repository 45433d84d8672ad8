using UnityEngine;

/// <summary>
/// An attacking alien: its death is measured by the danger zone and plays an explosion.
/// </summary>
public class Alien : GameCharacter {

	public AudioHandler audioHandler;

	// Use this for initialization
	public void Start () {
		base.Start ();

		audioHandler = Camera.main.GetComponent<AudioHandler>();
	}

	public override void Die()
	{
		//tells the danger zone where the alien was killed
		GameObject.FindGameObjectWithTag("DangerZone").GetComponent<DangerZoneMeasurement>().alienKilledAtPos(transform.position.x);
		audioHandler.PlayExplosion();
		base.Die();
	}
}
