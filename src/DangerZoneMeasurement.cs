using UnityEngine;

public class DangerZoneMeasurement : MonoBehaviour
{

    public float startValue = .5f;
    public float middleValue = 1.0f;
    /// <summary>
    /// The value rises from middleValue up to middleValue plus stopValueExtra across middleStop to
    /// stop, so 1 climbs to 4 at the defaults.
    /// </summary>
    public float stopValueExtra = 3f; //it won't actually count more than that from the middle part but it does start spawning more at the middle point for trying to catch their slip between middle and stop

    public float aliensKilledInDangerZone;
    public float killedLastSecond;

    //track the amount of kills in the last 10
    public float killedLastTenSecondSeconds;
    public float killedLastTwentySecondSeconds;
    public float killedLastThirtySecondSeconds;

    public float percentForThirty;
    public float percentForTwenty;
    public float percentForTen;
    public float percentForOne;

    public float threeTimesAverage;

    /// <summary>
    /// The percent fields are ratios against this rate, so 1.1 kills a second gives 0.5, and they
    /// can go above 1.
    /// </summary>
    private float maxKillsPerSecond = 2.2f;

    float[] prevAverage = new float[30];

    public Transform start;
    public Transform middleStart;
    public Transform middleStop;
    public Transform stop;

    private DynamicSpawner dynamicSpawner;

    // Use this for initialization
    void Start()
    {
        dynamicSpawner = Camera.main.GetComponent<DynamicSpawner>();
        ClearKilledLastSecond();
    }

    /// <summary>
    /// Shifts every entry one slot to the right and drops the oldest, leaving slot 0 free for the
    /// newest second.
    /// </summary>
    void pushBackArray()
    {
        float[] prevTemp = (float[])prevAverage.Clone();

        for (int i = 0; i < prevAverage.Length - 1; i++)
        {
            prevAverage[i + 1] = prevTemp[i];
        }
    }

    //this method stores the sum of kills for each second, giving a sort of average over a ten, twenty and thirty sec duration
    /*
     * this will be used to grade the player on how well they are killing the aliens. 
     */
    public void ClearKilledLastSecond()
    {
        //stores the previous data 
        pushBackArray();
        // Slot 0 always holds the last full second, which percentForOne reads.
        prevAverage[0] = killedLastSecond;
        killedLastSecond = 0;
        //calculates the average for killed aliens for 10, 20 and 30 seconds
        calculatePreviouslyKilledAverage();

        Invoke("ClearKilledLastSecond", 1f);
    }

    public void calculatePreviouslyKilledAverage()
    {

        float sumTen = 0;
        float sumTwenty = 0;
        float sumThirty = 0;

        // The loop stops at 30 because of the first check, so the array length should not be made
        // shorter than 30.
        for(int i = 0; i < 30 && prevAverage.Length > i - 1; i++)
        {

            if(i < 10)
            {
                sumTen += prevAverage[i];
            }
            if (i < 20)
            {
                sumTwenty += prevAverage[i];
            }
            if (i < 30)
            {
                sumThirty += prevAverage[i];
            }

        }

        killedLastTenSecondSeconds = sumTen;
        killedLastTwentySecondSeconds = sumTwenty;
        killedLastThirtySecondSeconds = sumThirty;

        // In the first 30 seconds the empty slots count as zero, so these averages start low.
        percentForThirty = (sumThirty / 30.0f) / maxKillsPerSecond;
        percentForTwenty = (sumTwenty / 20.0f) / maxKillsPerSecond;
        percentForTen = (sumTen / 10.0f) / maxKillsPerSecond;
        percentForOne = (prevAverage[0]) / maxKillsPerSecond;

        threeTimesAverage = (percentForTen + percentForTwenty + percentForThirty) / 3;
    }

    //this method measures the amount of aliens killed in the danger zone. 
    public void alienKilledAtPos(float position)
    {
        float addThis = 0;

        if(position < start.position.x)
        {
            addThis += startValue;
        }
        else if(position >= start.position.x && position < middleStart.position.x)
        {
            // Halfway between start and middleStart gives 0.5 + 0.5 × 0.5 = 0.75.
            addThis += (startValue + (middleValue - startValue) * ((position - start.position.x) / (middleStart.position.x - start.position.x)));
        } 
        else if(position >= middleStart.position.x && position < middleStop.position.x)
        {
            addThis = middleValue;
        } 
        else if(position >= middleStop.position.x && position < stop.position.x)
        {
            addThis += (middleValue + stopValueExtra * ((position - middleStop.position.x) / (stop.position.x - middleStop.position.x)));
        }
        else if(position >= stop.position.x)
        {
            addThis += (middleValue + stopValueExtra);
        }

        aliensKilledInDangerZone += addThis;
        killedLastSecond += addThis;
    }

}
