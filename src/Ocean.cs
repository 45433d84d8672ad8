/*
 * Bobs the "Wave"-tagged sections on every FixedUpdate unless Pausing.paused is set. Even-indexed
 * sections grow and rise while odd ones shrink and sink. The directions swap every growTime
 * seconds, because ChangeGrow flips grow and then re-invokes itself.
 */
using UnityEngine;

public class Ocean : MonoBehaviour {

	public float growAmount = 0.00001f;
	public float raiseAmount = 0.001f;

	private GameObject[] waveSections;

	void Start(){
		// grow starts false, so for the first growTime seconds even sections sink and shrink.
		Invoke ("ChangeGrow", growTime);
		waveSections = GameObject.FindGameObjectsWithTag ("Wave");
	}
	
	
	void FixedUpdate () {
		if (!Pausing.paused) {
			GrowAndShrinkRaiseAndLower ();
		}
	}
	
	public float growTime = 2.0f;
	void GrowAndShrinkRaiseAndLower(){
		for(int i = 0; i < waveSections.Length; i++){
			float localRaiseAmount =  raiseAmount;
			if(i > 1){
				// The rise per step shrinks with index through integer division: sections 2 and 3
				// use the full step, 4 and 5 use half, and 6 uses a third. Sections 0 and 1 skip
				// this branch because i/2 would be 0.
				localRaiseAmount = raiseAmount / (i/2);
			}
			if(grow){
				if(i % 2 == 0){
					waveSections[i].transform.localScale += new Vector3(growAmount, growAmount, 0);
					waveSections[i].transform.position += new Vector3(0, localRaiseAmount, 0);
				} else{
					waveSections[i].transform.localScale -= new Vector3(growAmount, growAmount, 0);
					waveSections[i].transform.position -= new Vector3(0, localRaiseAmount, 0);
				}
			}

			if(!grow){
				if(i %2 == 0){
					waveSections[i].transform.position -= new Vector3(0, localRaiseAmount, 0);
					waveSections[i].transform.localScale -= new Vector3(growAmount, growAmount, 0);
				} else {
					waveSections[i].transform.localScale += new Vector3(growAmount, growAmount, 0);
					waveSections[i].transform.position += new Vector3(0, localRaiseAmount, 0);
				}
			}
		}
	}
	
	private bool grow;
	void ChangeGrow(){
		grow = !grow;
		Invoke ("ChangeGrow", growTime);
	}
	
}
