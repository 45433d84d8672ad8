/*
 * Animates a sun while play is not paused. Each physics step rotates its sections and nudges the
 * scales, and a self-rescheduling timer flips the grow direction every growTime seconds, so the
 * whole sun pulses.
 */
using UnityEngine;

public class Sun : MonoBehaviour {
	
	public GameObject[] sunSections;
	public int sunSpeed;
	/// <summary>
	/// Flipped by ChangeGrow; it decides whether this step adds or subtracts growAmount.
	/// </summary>
	private bool grow = true;
	public float growAmount = 0.05f;
	public float growTime = 0.2f;
	
	void Start () {	
		Invoke("ChangeGrow", growTime);
	}
	
	void FixedUpdate () {
		if (!Pausing.paused){
			GrowAndShrink();
			Spin ();
		}
	}
	
	void Spin () {
		for (int i = 0; i < sunSections.Length; i++) {
			if (i % 2 == 0)
				sunSections[i].transform.Rotate(Vector3.forward * (Time.deltaTime * (i+1)) * -sunSpeed);
			else
				sunSections[i].transform.Rotate(Vector3.forward * (Time.deltaTime * (i+1)) * sunSpeed);
		}
	}
	
	void GrowAndShrink () {
		if (grow)
			transform.localScale += new Vector3(growAmount, growAmount, 0);
		else
			transform.localScale -= new Vector3(growAmount, growAmount, 0);
			
		// Even sections scale with the sun and odd ones scale against it, so neighbouring rings
		// pulse in opposite phase.
		for (int i = 0; i < sunSections.Length; i++) {
			if (grow) {
				if (i % 2 == 0)
					sunSections[i].transform.localScale += new Vector3(growAmount, growAmount, 0);
				else
					sunSections[i].transform.localScale -= new Vector3(growAmount, growAmount, 0);
			}
			if (!grow) {
				if (i % 2 == 0)
					sunSections[i].transform.localScale -= new Vector3(growAmount, growAmount, 0);
				else
					sunSections[i].transform.localScale += new Vector3(growAmount, growAmount, 0);
			}	
		}
	}
	
	void ChangeGrow () {
		grow = !grow;
		// Re-invoking itself keeps the toggle running for the object's lifetime.
		Invoke("ChangeGrow", growTime);
	}
}
