/*
 * Adjusts alien spawning to how well the player is doing. Four update methods, first run after 1,
 * 10, 20 and 30 seconds and then once a second, read DangerZoneMeasurement's kill rates. They add
 * to spawnRateIncrease and speedIncrease, adding more when the rate is low. Every timeInSeconds,
 * SpawnFromTimes moves the capped spawnRateIncrease into amountToSpawn and spawns that many
 * aliens, using the limits from AlienSpawner.
 */
using UnityEngine;

public class DynamicSpawner : MonoBehaviour
{

    private AlienSpawner nonDynamicSpawner;
    public int killed;
    public float amountToSpawn;
    public float speedIncrease;
    public float timeInSeconds;
    public bool startSpawning;
    public float spawnRateIncrease;
    public float spawnRateIncreaseMax = 10;

    private DangerZoneMeasurement dangerZone;

    // Use this for initialization
    void Start()
    {
        nonDynamicSpawner = Camera.main.GetComponent<AlienSpawner>();
        dangerZone = GameObject.FindGameObjectWithTag("DangerZone").GetComponent<DangerZoneMeasurement>();

        Invoke("SpawnFromTimes", timeInSeconds);

        Invoke("updateFromTens", 10f);
        Invoke("updateFromTwentys", 20f);
        Invoke("updateFromThirtys", 30f);

        Invoke("updateFromSecond", 1f);
    }

    public void updateFromSecond()
    {
        // percentForOne is last second's weighted kills divided by 2.2; at 0.5 this adds 0.25 to
        // spawnRateIncrease and 0.15 to speedIncrease, and above 1 it subtracts.
        spawnRateIncrease += .5f * (1 - dangerZone.percentForOne);

        speedIncrease += .3f * (1 - dangerZone.percentForOne);

        Invoke("updateFromSecond", 1f);
    }

    public void updateFromTens()
    {
        spawnRateIncrease += .2f * (1 - dangerZone.percentForTen);

        speedIncrease += .09f * (1 - dangerZone.percentForOne);

        // Rescheduled every second rather than every ten; the twenty and thirty methods do the
        // same.
        Invoke("updateFromTens", 1f);

    }

    public void updateFromTwentys()
    {
        spawnRateIncrease += .15f * (1 - dangerZone.percentForTwenty);

        speedIncrease += .07f * (1 - dangerZone.percentForOne);

        Invoke("updateFromTwentys", 1f);
    }

    public void updateFromThirtys()
    {
        spawnRateIncrease += .05f * (1 - dangerZone.percentForThirty);

        speedIncrease += .03f * (1 - dangerZone.percentForOne);

        Invoke("updateFromThirtys", 1f);
    }


    public void SpawnFromTimes()
    {
        if (!GameOver.GAMEOVER)
        {
            if(spawnRateIncrease > spawnRateIncreaseMax)
            {
                spawnRateIncrease = spawnRateIncreaseMax;
            }

            // amountToSpawn is not lowered after spawning, so each tick spawns the running total
            // again.
            amountToSpawn += spawnRateIncrease;
            spawnRateIncrease = 0;
        }

        float amountToSpawnFloat = amountToSpawn;

        if (amountToSpawnFloat < 0)
        {
            amountToSpawn = 0;
        }

        // Spawns once per started unit: 2.3 runs at 2.3, 1.3 and 0.3, giving three aliens, while
        // zero or less spawns none.
        while (amountToSpawnFloat > 0)
        {
            Spawn();

            amountToSpawnFloat = amountToSpawnFloat - 1;
        }

        Invoke("SpawnFromTimes", timeInSeconds);
    }

    public void setSpawnsFromPrevAverages(float lastTen, float lastTwenty, float lastThirty, float lastCombined)
    {
        if(lastCombined < 1)
        {
            amountToSpawn = amountToSpawn + 1;
        } else
        {
            amountToSpawn = amountToSpawn - 1;
        }
    }



    public void Spawn()
    {
        //randomly picks the spot where it's going to spawn on the y axis
        float spawnPointY = UnityEngine.Random.Range(nonDynamicSpawner.minSpawnPosY, nonDynamicSpawner.maxSpawnPosY);

        float spawnPointX = -15f;

        // Random.Range with int arguments gives a z value from 0 to 99.
        Vector3 spawnPosition = new Vector3(spawnPointX, spawnPointY, UnityEngine.Random.Range(0, 100));
        //adds it aligned with the random spawnpoint
        Rigidbody2D enemyRigidbody = Instantiate(nonDynamicSpawner.alien, spawnPosition, Quaternion.identity);


        //randomizes the speed
        float speed = 0;

        if(speedIncrease > 0)
        {
            speed = UnityEngine.Random.Range(nonDynamicSpawner.minSpeed, nonDynamicSpawner.maxSpeed + speedIncrease);
        } else
        {
            // A negative speedIncrease is reset to zero so the upper speed bound never drops below
            // maxSpeed.
            speedIncrease = 0;

            speed = UnityEngine.Random.Range(nonDynamicSpawner.minSpeed, nonDynamicSpawner.maxSpeed + speedIncrease);
        }


        //adds the horizontal velocity thus moving the alien over
        enemyRigidbody.velocity = new Vector2(speed, 0f);

    }
}
