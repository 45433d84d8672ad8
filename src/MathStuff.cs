using UnityEngine;

/// <summary>
/// Every Unity callback here is empty, so the component has no effect.
/// </summary>
public class MathStuff : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
