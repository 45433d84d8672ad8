using UnityEngine;

/// <summary>
/// Each frame finds the colliders under the pointer; the results are not acted on.
/// </summary>
public class ScreenClickRayCast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		ScreenMouseRay();
	}

	public void ScreenMouseRay(){
		Vector3 mousePos = Input.mousePosition; 
		// z is the distance from the camera passed to ScreenToWorldPoint.
		mousePos.z = 5.0f;

		
		Vector2 hitVector = Camera.main.ScreenToWorldPoint(mousePos);
		Collider2D[] hit = Physics2D.OverlapPointAll(hitVector);
		if(hit.Length > 0){
			foreach(Collider2D col in hit){
			}
		}else{
			
		}
	}
}
