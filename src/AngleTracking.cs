/*
 * Points a chosen object toward the nearest object carrying tagToTrack. A self-rescheduling
 * UpdateAngle loop, started in Start and repeated every updateAngleDelay seconds, does one of two
 * things. If there is a target, it recomputes angle from this transform to the tracked target and
 * rotates objectToChangeAngle by angle plus angelDiffForObject. With no target, it searches for
 * the closest tagged object. The angle field is shared state, also read by GetXVelocity and
 * GetYVelocity to split a speed into components.
 */
using UnityEngine;

public class AngleTracking : MonoBehaviour
{
    public GameObject objectTracking;
    public float angle;
    public GameObject objectToChangeAngle;
    /// <summary>
    /// Degrees added to angle when rotating objectToChangeAngle, for sprites whose drawn facing is
    /// not along the positive x axis.
    /// </summary>
    public int angelDiffForObject;
    public string tagToTrack = "Alien";
    public float updateAngleDelay = .2f;

    // Use this for initialization
    void Start()
    {
        Invoke("UpdateAngle", updateAngleDelay);
    }

    // Update is called once per frame
    void Update()
    {

    }

    void UpdateAngle()
    {
        if(objectTracking != null)
        {
            //calculates the angle between the two objects
            if(objectToChangeAngle != null)
            {
                SetAngle();
                objectToChangeAngle.transform.rotation = Quaternion.Euler(0, 0, angle + angelDiffForObject);
            }
        } else
        {
            // A target found here only gets angle set; the rotation itself is applied on the next
            // tick.
            FindClosestGameObjectToTrack();
        }

        Invoke("UpdateAngle", updateAngleDelay);
    }

    void FindRandomObjectToTrack()
    {
        GameObject[] gos = GameObject.FindGameObjectsWithTag(tagToTrack);
    
        // The int overload of Random.Range excludes its upper bound, so any index from 0 to
        // gos.Length - 1 can be picked.
        objectTracking = gos[Random.Range(0, gos.Length)];

        Invoke("FindRandomObjectToTrack", 3f);
    }

    public void FindClosestGameObjectToTrack()
    {
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag(tagToTrack);

        GameObject closest = null;
        // Squared distances keep the same order as real distances, so comparing sqrMagnitude
        // avoids a square root; with no tagged objects, objectTracking keeps whatever it already
        // held.
        float distance = Mathf.Infinity;
        Vector3 position = transform.position;
        foreach (GameObject go in gos)
        {
            Vector3 diff = go.transform.position - position;
            float curDistance = diff.sqrMagnitude;
            if (curDistance < distance)
            {
                closest = go;
                objectTracking = closest;
                distance = curDistance;
            }
        }
        if (objectTracking != null)
        {
            SetAngle();
        }
    }

    public float GetXVelocity(float magnitude)
    {
        // Rounds to a whole number: magnitude 5 at angle 45 gives round(3.54) = 4.
        return Mathf.Round(magnitude * Mathf.Cos(DegreeToRadian(angle)));
    }

    public float GetYVelocity(float magnitude)
    {
        return Mathf.Round(magnitude * Mathf.Sin(DegreeToRadian(angle)));
    }

    public static Vector3 GetPositionOutFromCenter(Transform transform, float angle, float distanceFromCenter)
    {
        float xDiff = distanceFromCenter * Mathf.Cos(angle * Mathf.Deg2Rad);
        float yDiff = distanceFromCenter * Mathf.Sin(angle * Mathf.Deg2Rad);
        return new Vector3(transform.position.x + xDiff, transform.position.y + yDiff, transform.position.z);
    }

    float DegreeToRadian(double angle)
    {
        return (float)(Mathf.PI * angle / 180.0);
    }
    float RadianToDegree(double angle)
    {
        return (float)(angle * (180.0 / Mathf.PI));
    }

    public void SetAngle(float newAngle)
    {
        angle = newAngle;
    }

    public void SetAngle()
    {
        // FindClosestGameObjectToTrack calls back into SetAngle only after it has found a target,
        // so the two cannot keep calling each other.
        if (objectTracking == null)
        {
            FindClosestGameObjectToTrack();
        } else
        {
            Vector2 targetPosition = objectTracking.transform.position;
            // Atan2 gives radians in -π..π, converted to degrees; a target offset equally up and
            // to the right gives 45.
            SetAngle(Mathf.Atan2(targetPosition.y - transform.position.y, targetPosition.x - transform.position.x) * 180 / Mathf.PI);
        }
    }

    public void AdjustObjectAngle()
    {
        if (objectToChangeAngle != null)
        {
            objectToChangeAngle.transform.rotation = Quaternion.Euler(0, 0, angle + angelDiffForObject);
        }
    }
}
