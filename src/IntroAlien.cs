/*
 * Intro alien that reports to IntroHandler: a hit leaving health at 1 or less, or landing while
 * gravityScale is 0, hides the tap hint and marks it hit; death does both first.
 */
using UnityEngine;

public class IntroAlien : Alien {

	private IntroHandler introHandler;

	public GameObject alienTapHere;

	// Use this for initialization
	void Start () {
		base.Start ();
	
		introHandler = Camera.main.GetComponent<IntroHandler>();
		audioHandler = Camera.main.GetComponent<AudioHandler>();

	}

	public override void Hurt(float healthToRemove, string inflicterTag){
		base.Hurt (healthToRemove, inflicterTag);
		if(health <= 1 || body.gravityScale == 0){
			alienTapHere.SetActive(false);
			introHandler.AlienHit();
		}
	}

	public override void Die()
	{
		alienTapHere.SetActive(false);
		introHandler.AlienDied();
		base.Die();
	}
}
