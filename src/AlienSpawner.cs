using UnityEngine;

/// <summary>
/// The alien prefab and the ranges that DynamicSpawner spawns it in.
/// </summary>
public class AlienSpawner : MonoBehaviour {

	public Rigidbody2D alien;

	public float minSpawnPosY, maxSpawnPosY;

	public float minSpeed, maxSpeed;
}
