/*
 * Every callback here has an empty body, so this component does nothing.
 */
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
	void Start()
	{
	}

	void Update ()
	{
	}

	public void Close()
	{
	}

	void OnApplicationQuit()
	{
	}
}
