/*
 * Applies damage to characters whose collider tag matches the objectsToHit list, both when a
 * trigger overlap begins and on every step it persists, adding the damage to totals on the weapon
 * and on its gun.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {
	public Gun parentGun;
	public float damageInflicted;
	public string[] objectsToHit;
	public float totalDamageDealt = 0f;

	public void HandleCollision(Collider2D col) {
		foreach (string t in objectsToHit) {
			// The test is a substring check, and every entry that matches applies damage again, so
			// two matching entries hurt twice in one call.
			if (t.Contains(col.tag)) {
				if (parentGun != null)
					parentGun.totalDamageDealt += damageInflicted;
				totalDamageDealt += damageInflicted;
				// The target character is looked up on the collider's root object, so colliders on
				// child objects still hit it.
				GameCharacter c = col.transform.root.gameObject.GetComponent<GameCharacter>();
				if (c != null) {
					c.Hurt(damageInflicted, col.tag);
				}
			}
		}
	}

    public virtual void OnTriggerEnter2D(Collider2D col) {
		HandleCollision(col);
    }

    public virtual void OnTriggerStay2D(Collider2D col) {
		HandleCollision(col);
    }
}
