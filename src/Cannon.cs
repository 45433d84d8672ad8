/*
 * Fires the player's cannon toward each new tap or click. Update reads one touch on touch screens,
 * or the Fire1 button otherwise. It ignores the input while the game is over or paused, while the
 * AddTurrets panel is open, or when the point lands on a turret base. Otherwise it turns the point
 * into an angle through SetAngle. AttemptShot asks OverHeating for permission, spawns the bullet
 * and smoke at distanceFromCenter along that angle, and links the bullet back to this gun for
 * damage credit.
 */
using UnityEngine;

public class Cannon : Gun
{

    public GameObject smokeParticle;
    public OverHeating overheating;

    // Update is called once per frame
    void Update()
    {
        //makes sure the game isn't paused or over
        if (!GameOver.GAMEOVER && !Pausing.paused)
        {
            if (Camera.main.GetComponent<Settings>().UsingTouchScreens)
            {
                for (int i = 0; i < Input.touchCount; ++i)
                {

                    if (Input.GetTouch(i).phase == TouchPhase.Began)
                    {

                        // A raycast with a zero direction only tests which collider sits under the
                        // touch point.
                        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
                        if (Camera.main.GetComponent<AddTurrets>().panelOpen == false)
                        {

                            if (hitInfo != null && hitInfo.collider != null)
                            {
                                if (hitInfo.collider.tag.Equals("TurretBase1") || hitInfo.collider.tag.Equals("TurretBase2") || hitInfo.collider.tag.Equals("TurretBase3") || hitInfo.collider.tag.Equals("TurretBase4"))
                                {
                                    // Return leaves Update entirely, so any later touches in this
                                    // frame are ignored too.
                                    return;
                                }
                            }
                        } else
                        {
                            return;
                        }

                        //finds the angle between the touch and the gun
                        Vector3 touchPosition = Camera.main.ScreenToWorldPoint(Input.GetTouch(i).position);
                        float yDif = touchPosition.y - transform.position.y;
                        float xDif = touchPosition.x - transform.position.x;

                        SetAngle(Mathf.Atan2(yDif, xDif) * 180 / Mathf.PI);

                        AttemptShot();
                        // Only the first touch that began this frame fires.
                        break;

                    } 
                }
            }
            else
            {
                if (Input.GetButtonDown("Fire1"))
                {

                        RaycastHit2D hitInfo = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(Input.mousePosition), Vector2.zero);
                        if (Camera.main.GetComponent<AddTurrets>().panelOpen == false)
                        {

                            if (hitInfo != null && hitInfo.collider != null)
                            {
                                if (hitInfo.collider.tag.Equals("TurretBase1") || hitInfo.collider.tag.Equals("TurretBase2") || hitInfo.collider.tag.Equals("TurretBase3") || hitInfo.collider.tag.Equals("TurretBase4"))
                                {
                                    return;
                                }
                            }
                        } else
                        {
                            return;
                        }

                    //finds the angle between the mouse and the gun
                    Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
                    float yDif = mousePosition.y - transform.position.y;
                    float xDif = mousePosition.x - transform.position.x;

                    // Atan2 returns radians in -π..π; multiplying by 180/π gives degrees, so a
                    // point straight above gives 90.
                    SetAngle(Mathf.Atan2(yDif, xDif) * 180 / Mathf.PI);

                    AttemptShot();
                }
            }
        }
    }

    /// <summary>
    /// Each successful shot uses one clipSize round; when OverHeating refuses, only the
    /// overheating-shot sound plays.
    /// </summary>
    void AttemptShot()
    {
        //sees if it can shoot
        if (overheating.Shoot())
        {

            //calculates the speed based on angle
            int vy = (int)Mathf.Round(speed * Mathf.Sin(DegreeToRadian(angle)));
            // Velocities are rounded to whole units: speed 10 at angle 40 gives vx = round(7.66) =
            // 8 and vy = round(6.43) = 6.
            int vx = (int)Mathf.Round(speed * Mathf.Cos(DegreeToRadian(angle)));

            //sets its angle to be the angle to where its pointing and then instantiantes the bullet and the smoke and sets their velocity
            transform.rotation = Quaternion.Euler(0, 0, angle + 180);
            // Spawn point offset along the firing angle: distanceFromCenter 1 at angle 90 puts the
            // bullet one unit above the cannon.
            float xDiff = distanceFromCenter * Mathf.Cos(angle * Mathf.Deg2Rad);
            float yDiff = distanceFromCenter * Mathf.Sin(angle * Mathf.Deg2Rad);
            Rigidbody2D ballClone = Instantiate(bullet, new Vector3(transform.position.x + xDiff, transform.position.y + yDiff, transform.position.z), Quaternion.identity);
            ballClone.velocity = new Vector2(vx, vy);

            Instantiate(smokeParticle, new Vector3(transform.position.x + xDiff, transform.position.y + yDiff, transform.position.z), Quaternion.identity);

            // Bullet adds its damage to this gun's totalDamageDealt through parentGun.
            ballClone.GetComponent<Bullet>().parentGun = this;

            clipSize--;

            audioHandler.PlayCannon(audioSource);
        } else
        {
            //plays that it won't shoot because it's overheating
            audioHandler.PlayOverheatingShot();
        }
    }

    void Reloaded()
    {
        clipSize = initialClipSize;
    }

    float DegreeToRadian(double angle)
    {
        return (float)(Mathf.PI * angle / 180.0);
    }
    float RadianToDegree(double angle)
    {
        return (float)(angle * (180.0 / Mathf.PI));
    }

    /// <summary>
    /// The stored angle is 5 degrees less than the aimed one, so a click straight to the right (0)
    /// fires at -5.
    /// </summary>
    public void SetAngle(float newAngle)
    {
        angle = newAngle - 5; //subtracted five so that it doesn't shoot on timing with the animation
    }
}
