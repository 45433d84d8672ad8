/*
 * On Start, gives each sprite an opaque color whose red, green and blue values come independently
 * from their min–max ranges.
 */
using UnityEngine;

public class RandomSpriteShade : MonoBehaviour {

	public SpriteRenderer[] sprites;
	public float minRed, maxRed;
	public float minGreen, maxGreen;
	public float minBlue, maxBlue;

	public void Start(){

		for(int i = 0; i < sprites.Length; i++){
			sprites[i].color = new Color(Random.Range(minRed, maxRed), Random.Range(minGreen, maxGreen), Random.Range(minBlue, maxBlue));
		}
	}
}
