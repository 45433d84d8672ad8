/*
 * Heat meter for a cannon. Each accepted Shoot adds timeBetweenShots to currentOvertime, which
 * drains by elapsed game time every frame while the cannon is not overheated. The bar width and
 * overlay alpha follow currentOvertime / maxOvertime, capped at 1. Reaching maxOvertime overheats
 * the cannon: Shoot returns false until cooldownTime has passed. With the defaults, five shots
 * with no drain between them reach 5 and overheat.
 */
using UnityEngine;

public class OverHeating : MonoBehaviour {

	public bool overheated;
	public float maxOvertime = 5.0f;
	public float currentOvertime;
	public float cooldownTime = 5.0f;

	public float previousUpdate;
	public Cannon cannon;
	public GameObject cannonObject;

	public SpriteRenderer overHeatingBar;
	public SpriteRenderer overheatingOverlay;
	public float initialX;
	public float timeBetweenShots = 1.0f;
	// Use this for initialization
	void Start () {
		// The bar's full width; HandleVisuals scales it by the heat fraction.
		initialX = transform.localScale.x;
		previousUpdate = Time.time;
	}
	
	// Update is called once per frame
	void Update () {
		if(!overheated){
			UpdateDiff();
		}
	}

	public void UpdateDiff(){
		// Drains by the time since the last update and never drops below zero.
		currentOvertime -= Time.time - previousUpdate;
		if(currentOvertime < 0){
			currentOvertime = 0;
		}
		float scale = currentOvertime / maxOvertime;
		if(scale > 1){
			scale = 1;
		}
		HandleVisuals(scale);
		// This reset makes the next frame drain only its own interval.
		previousUpdate = Time.time;
	}

	public bool Shoot(){
		if(overheated){
			return false;
		}
		
		currentOvertime += timeBetweenShots;
		if(currentOvertime >= maxOvertime){
			OverHeat();
		}
		return true;
	}

	public void HandleVisuals(float scale){

		float overheatingScale = Mathf.Lerp(0, 1, 1 * scale);
		overheatingOverlay.color = new Color (overheatingOverlay.color.r, overheatingOverlay.color.g, overheatingOverlay.color.b, overheatingScale);
		overHeatingBar.color = Color.Lerp(Color.red, Color.red, 1 * scale);
		transform.localScale = new Vector3(initialX * scale, transform.localScale.y, transform.localScale.z);
	}

	public void OverHeat(){
		overheated = true;
		cannon.audioHandler.PlayOverheating();
		cannonObject.GetComponent<Animator>().Play("overheating");
		// Draws the full bar once; Update skips draining while overheated, so the meter stays
		// frozen during the cooldown.
		UpdateDiff ();
		Invoke ("OverHeatingComplete", cooldownTime);
	}

	public void OverHeatingComplete(){
		cannonObject.GetComponent<Animator>().Play("default");
		overheated = false;
		// Without this reset, the next UpdateDiff would subtract the whole cooldown at once,
		// dropping the meter by cooldownTime in a single frame.
		previousUpdate = Time.time;
	}
}
