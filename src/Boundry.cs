/*
 * Destroys any object whose collider enters this trigger.
 */
using UnityEngine;

public class Boundry : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D col)
    {
        Destroy(col.gameObject);
    }
}
