/*
 * Component for trackable objects; both tracking callbacks are empty.
 */
using UnityEngine;

public class TrackedObject : MonoBehaviour {

	public void BeingTracked() {
		
	}
	
	public void StopBeingTracked() {
		
	}

}
