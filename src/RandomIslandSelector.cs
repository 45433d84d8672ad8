/*
 * On Start, activates exactly one randomly chosen island and deactivates all others, since the
 * integer Random.Range never returns Length.
 */
using UnityEngine;

public class RandomIslandSelector : MonoBehaviour {

	public GameObject[] islands;

	// Use this for initialization
	void Start () {

		int rand = Random.Range (0, islands.Length);
		for(int i = 0; i < islands.Length; i++){
			if(i == rand){
				islands[i].SetActive(true);
			}else {
				islands[i].SetActive(false);
			}
		}
	}

}
