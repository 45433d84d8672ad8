/*
 * Both Start and Update are empty, so this component has no effect.
 */
using UnityEngine;

public class MyGiftizScript : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}
