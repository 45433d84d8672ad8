/*
 * On Start, moves this object's particle renderer into the named sorting layer.
 */
using UnityEngine;

public class SetParticleSortingLayer : MonoBehaviour 
{
	public string sortingLayerName;

	void Start()
	{
		GetComponent<ParticleSystem> ().GetComponent<Renderer> ().sortingLayerName = sortingLayerName;
	}
}
