using UnityEngine;

/// <summary>
/// Health at or below zero awards points and destroys the object once; the dead flag keeps a second
/// hit in the same frame from killing it again.
/// </summary>
public class GameCharacter : MonoBehaviour
{

    public Rigidbody2D body;
    public float health;
    public AudioSource audioSource;
    public int pointsForKilling = 1; //default to one
    private bool dead;

    // Use this for initialization
    public void Start()
    {

        body = gameObject.GetComponent<Rigidbody2D>();
    }

    public virtual void Hurt(float damage, string inflicterTag)
    {
        health -= damage;

        if (health <= 0 && !dead)
        {
            dead = true;
            Score.IncreaseScore(pointsForKilling);
            Die();
        }
    }

    public virtual void Die()
    {
        // This destroys the object that owns the Rigidbody2D, so body must be set, which Start
        // does.
        Destroy(body.gameObject);
    }
}
