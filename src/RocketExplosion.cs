/*
 * Short-lived Weapon object: its CircleCollider2D switches off after disableCollidersTime (0.1 s
 * by default), and the object destroys itself after destroyTime.
 */
using UnityEngine;

public class RocketExplosion : Weapon {

	public float destroyTime = 2.0f;
	public float disableCollidersTime = 0.1f;
	// Use this for initialization
	void Start () {
		Invoke("Destroy", destroyTime);
	
		Invoke ("DisableColliders", disableCollidersTime);
	}

	private void Destroy(){
		Destroy(gameObject);
	}

	private void DisableColliders(){
		GetComponent<CircleCollider2D>().enabled = false;
	}
}
