/*
 * Sets the global Time.timeScale, either at once or after a delay, resetting it to 1 on Start.
 */
using UnityEngine;

public class TimeHandler : MonoBehaviour {

	public float newTimeScale;
	
	void Start () {
		Time.timeScale = 1f;
	}
	
	public void SetNewTimeScaleAfterDelay(float timeScale, float delay) {
		newTimeScale = timeScale;
		// The value waits in newTimeScale until SetTimeScale fires.
		Invoke ("SetTimeScale", delay);
	}
	
	void SetTimeScale() {
		Time.timeScale = newTimeScale;
	}
	
	public void SetNewTimeScale(float timeScale) {
		Time.timeScale = timeScale;
	}

}
