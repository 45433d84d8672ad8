/*
 * A projectile that is destroyed after destroyIn seconds or on hitting a listed tag. On a hit it
 * credits its damage to the gun that fired it and to the hit object's GameCharacter.
 */
using UnityEngine;

public class Bullet : Weapon
{

    public GameObject explosion;
    public float destroyIn = 2f;
    public bool destroyOnImpact = true;

    // Use this for initialization
    void Start()
    {
        Destroy(gameObject, destroyIn);
    }

    public virtual void OnExplode()
    {

        if (explosion != null)
        {
            // Spins the explosion by a random z angle so repeated explosions differ.
            Quaternion explosionQuat = Quaternion.Euler(0, 0, Random.Range(0f, 360f));
            Instantiate(explosion, transform.position, explosionQuat);
        }
    }

    public override void OnTriggerEnter2D(Collider2D col)
    {

        foreach (string objectToHit in objectsToHit)
        {
            // An entry matches when it contains the collider's tag as a substring, not only on
            // equality.
            if (objectToHit.Contains(col.tag))
            {
                //gives credit to the gun
                if (parentGun != null)
                {
                    parentGun.totalDamageDealt += damageInflicted;
                }

                // Damage goes to the GameCharacter on the hit collider's root object, so colliders
                // on child objects still hurt their owner.
                GameCharacter gc = col.transform.root.gameObject.GetComponent<GameCharacter>();

                if (gc != null)
                {
                    gc.Hurt(damageInflicted, gameObject.tag);
                }

                if (destroyOnImpact)
                {
                    //sees if it should aoe damage and then destroys
                    OnExplode();
                    Destroy(gameObject);
                }

            }
        }
    }
}
