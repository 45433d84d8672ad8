/*
 * Looks up the Alien component of any Alien-tagged collider entering its trigger; the
 * DynamicSpawner is cached from the main camera at Start.
 */
using UnityEngine;

public class CenterBoudry : MonoBehaviour
{

    private DynamicSpawner dynamicSpawner;

    // Use this for initialization
    void Start()
    {
        dynamicSpawner = Camera.main.GetComponent<DynamicSpawner>();
    }

    public void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag.Equals("Alien"))
        {
            Alien alien = col.gameObject.GetComponent<Alien>();

        }

    }
}
