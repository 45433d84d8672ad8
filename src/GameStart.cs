using UnityEngine;

/// <summary>
/// Holds two private fields and empty Unity callbacks; it has no behaviour.
/// </summary>
public class GameStart : MonoBehaviour {
	
	private AlienSpawner spawner;
	private GameObject introAlien;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
