/*
 * Adds one to the DynamicSpawner's killed count each time an Alien-tagged collider enters this
 * trigger.
 */
using UnityEngine;

public class CannonBall : MonoBehaviour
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
            dynamicSpawner.killed++;
        }
    }
}
