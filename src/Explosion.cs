using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Destroys its own GameObject killIn seconds after it starts.
/// </summary>
public class Explosion : MonoBehaviour
{

    //used to kill the explosion object after a bit
    public float killIn = 2f;

    // Use this for initialization
    void Start()
    {

        StartCoroutine("WaitAndDestroy");

    }

    // Update is called once per frame
    void Update()
    {

    }

    IEnumerator WaitAndDestroy()
    {
        //waits to destroy itself
        yield return new WaitForSeconds(killIn);
        Destroy(gameObject);
    }
}
