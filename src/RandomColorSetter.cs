/*
 * setColors paints the sprite with one uniformly chosen entry of possibleColors, which must be
 * non-empty.
 */
using UnityEngine;

public class RandomColorSetter : MonoBehaviour {

	public SpriteRenderer spriteRenderer;
	public Color[] possibleColors;

	public void setColors(){

		Color color = possibleColors[Random.Range (0, possibleColors.Length)];
		spriteRenderer.color = color;
	}

}
