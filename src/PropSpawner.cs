/*
 * Each Spawn run checks enabled, places a random prop at a random x and y with z fixed at 10, and
 * gives it a random horizontal speed. After a random wait, the run starts the next run, then idles
 * until its own prop is destroyed. Because the next run starts before that idle wait, the spawn
 * rate does not depend on how long props live.
 */
using UnityEngine;
using System.Collections;

public class PropSpawner : MonoBehaviour {

	public Rigidbody2D[] props;
	
	public float minSpawnPosX , maxSpawnPosX;
	public float minSpawnPosY , maxSpawnPosY;
	
	public float minTimeBetweenSpawns, maxTimeBetweenSpawns;
	public float minSpeed, maxSpeed;
	public bool startSpawning = true;

	void Start()
	{
		if(startSpawning){
			StartCoroutine("Spawn");
		}
	}

	IEnumerator Spawn()
	{
		if(enabled){
			float posY = Random.Range(minSpawnPosY, maxSpawnPosY);
			float posX = Random.Range (minSpawnPosX, maxSpawnPosX);
			Vector3 spawnPos = new Vector3(posX, posY, 10);
			// The integer Random.Range excludes its upper bound, so props must be non-empty and
			// every index is valid.
			Rigidbody2D propToSpawn = props[Random.Range (0, props.Length)];
			Rigidbody2D propInstance = Instantiate(propToSpawn, spawnPos,Quaternion.identity);
			float speed = Random.Range(minSpeed, maxSpeed);
			
			// Only the x velocity is set; a negative speed range sends props leftwards.
			propInstance.velocity = new Vector2(speed, 0);
				
			float waitTime = Random.Range(minTimeBetweenSpawns, maxTimeBetweenSpawns);
			yield return new WaitForSeconds(waitTime);
			
			StartCoroutine("Spawn");
			
			while(propInstance != null){
				yield return null;
			}
		}
	}

	public void StartSpawning(){
		StartCoroutine("Spawn");
	}
}
