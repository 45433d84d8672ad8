/*
 * On Start, takes a source from the main camera's AudioHandler and loops the configured clip at
 * the set volume and pitch until destroyed.
 */
using UnityEngine;

public class PlayFire : MonoBehaviour {
	public AudioClip clip;

	public float clipPitch;
	
	public float vol;
	
	private AudioSource audioSource;
	
	// Use this for initialization
	void Start () {
		

		audioSource = Camera.main.GetComponent<AudioHandler>().GetNewAudioSource();
		audioSource.clip = clip;
		audioSource.volume = vol;
		audioSource.pitch = clipPitch;
		audioSource.loop = true;
		audioSource.Play ();


	}

	void OnDestroy(){
	
		if(audioSource != null){
			audioSource.Stop();
		}
	}

}
