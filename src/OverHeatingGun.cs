using UnityEngine;

/// <summary>
/// Hides Gun's Start and Update, so the base firing loop and input handling never run here.
/// </summary>
public class OverHeatingGun : Gun {

	private OverHeating overHeating;
	public OverHeatingGun(){
	}
	// Use this for initialization
	void Start () {
		overHeating = GetComponent<OverHeating>();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
