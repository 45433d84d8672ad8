/*
 * Owns the game's sound effects as AudioSource components added to this object, with clips loaded
 * from Resources. initialize must run before any play call and is guarded by a flag, so Start and
 * GetNewAudioSource can call it in either order. StopAllAudio and SlowAllAudio reach only the
 * sources kept in audioSources. The explosion sources live in their own array and are played in
 * rotation. pauseAll and unpauseAll work on every AudioSource in the scene, not just these.
 */
using System.Collections.Generic;
using UnityEngine;

public class AudioHandler : MonoBehaviour
{

    private AudioSource[] explosionSources;
    private AudioClip explosion;
    private int lastExplosionSourceChosen;
    private int expSourceToPlay;
    /// <summary>
    /// Number of explosion sources, so up to this many explosions can sound at once.
    /// </summary>
    private int maxExplosionSources = 4;

    private AudioSource cannonSource;
    private AudioSource overheatSource;
    private AudioSource overheatShootSource;

    private AudioClip cannonClip;
    private AudioClip laserClip;
    public AudioClip laserChargeUpClip;
    private AudioSource rocketsource;
    public AudioClip overHeatingClip;
    public AudioClip overHeatingShootClip;

    private AudioClip laserEntire;
    private AudioSource[] audioSources;
    public int totalAudioSources = 0;

    private bool initialized = false;

    private List<AudioSource> pausedSources;

    //if we don't initialize for some reason
    // Use this for initialization
    void Start()
    {
        initialize();

        //sets the listener to full volume
        AudioListener.volume = 1f;
    }

    public void initialize()
    {
        if (!initialized)
        {

            // Fixed 20 slots: with four counted here, GetNewAudioSource can be called 16 times
            // before the index runs past the end and throws.
            audioSources = new AudioSource[20];

            overheatSource = gameObject.AddComponent<AudioSource>();
            audioSources[0] = overheatSource;
            overHeatingClip = (AudioClip)Resources.Load("Audio/overheat");
            overheatSource.clip = overHeatingClip;

            overheatShootSource = gameObject.AddComponent<AudioSource>();
            audioSources[1] = overheatShootSource;
            overHeatingShootClip = (AudioClip)Resources.Load("Audio/overheatShot");
            overheatShootSource.clip = overHeatingShootClip;

            cannonSource = gameObject.AddComponent<AudioSource>();
            audioSources[3] = cannonSource;
            cannonClip = (AudioClip)Resources.Load("Audio/cannon");
            cannonSource.clip = cannonClip;
            // GetNewAudioSource fills the slots after these, so they stay stored.
            totalAudioSources = 4;

            laserEntire = (AudioClip)Resources.Load("Audio/laserEntire");

            explosionSources = new AudioSource[maxExplosionSources];
            explosion = (AudioClip)Resources.Load("Audio/Untitled");

            for (int i = 0; i < maxExplosionSources; i++)
            {
                // These sources are not stored in audioSources, so StopAllAudio and SlowAllAudio
                // leave them alone.
                explosionSources[i] = gameObject.AddComponent<AudioSource>();
                explosionSources[i].clip = explosion;
            }

            initialized = true;
        }
    }

    /// <summary>
    /// Each call adds a component and fills the next slot of audioSources after the ones set in
    /// initialize.
    /// </summary>
    public AudioSource GetNewAudioSource()
    {
        initialize();

        AudioSource newSource = gameObject.AddComponent<AudioSource>();
        audioSources[totalAudioSources] = newSource;
        totalAudioSources++;

        return newSource;
    }

    //play methods for the various audio
    public void PlayLaserStart(AudioSource audioSource)
    {
        audioSource.clip = laserEntire;
        audioSource.Play();
    }

    public void PlayOverheating()
    {
        overheatSource.Play();
    }

    public void PlayOverheatingShot()
    {
        overheatShootSource.Play();
    }

    public void PlayCannon(AudioSource audioSource)
    {
        //changes the pitch every time
        cannonSource.pitch = Random.Range(.8f, 1f);
        // Play on a source that is already playing restarts it, so back-to-back shots cut the
        // previous one off.
        cannonSource.Play();
    }

    public void PlayRocket(AudioSource audioSource)
    {
        //changes the pitch every time
        cannonSource.pitch = Random.Range(.8f, 1f);
        cannonSource.Play();
    }

    public void PlayExplosion()
    {
        // A null slot is only logged; the index still advances below.
        if(explosionSources[expSourceToPlay] == null)
        {
            Debug.Log("Audio Source " + expSourceToPlay + " is null");
        } else
        {
            //changes the pitch every time
            explosionSources[expSourceToPlay].pitch = Random.Range(.8f, 1.2f);

            explosionSources[expSourceToPlay].Play();
        }

        // Round-robin over the explosion sources: with four, calls use 0, 1, 2, 3, 0 and so on, so
        // a fifth quick explosion restarts the first.
        expSourceToPlay++;
        if(expSourceToPlay == maxExplosionSources)
        {
            expSourceToPlay = 0;
        }
    }

    public void GameEnded()
    {
        // The one-second delay lets sounds already started keep playing that long before they are
        // stopped.
        Invoke("StopAllAudio", 1f);
    }

    public void StopAllAudio()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {

            if (audioSources[i] != null && audioSources[i].isPlaying)
            {
                audioSources[i].Stop();
            }
        }
    }

    public void SlowAllAudio()
    {
        for (int i = 0; i < audioSources.Length; i++)
        {
            if (audioSources[i] != null)
            {
                // Pitch stays at 0.3 until something sets it again; only cannonSource and the
                // explosion sources get a new pitch per play.
                audioSources[i].pitch = .3f; 
            }
        }
    }

    public void FadeOutVolume()
    {
        LowerLevelABit();
    }

    public void LowerLevelABit()
    {
        // Each step lowers the listener by 0.1 every 0.2 seconds, so from 1 it takes about ten
        // steps, around two seconds, to reach zero.
        if(AudioListener.volume > 0)
        {
            AudioListener.volume -= .1f;
            Invoke("LowerLevelABit", .2f);
        }
    }

    public void pauseAll()
    {
        AudioSource[] objects = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];

        // Only sources playing at this moment are paused and remembered; a new call replaces the
        // previous list.
        pausedSources = new List<AudioSource>();

        foreach (AudioSource audioS in objects)
        {
            if (audioS.isPlaying)
            {
                audioS.Pause();
                pausedSources.Add(audioS);
            }
        }
    }
    public void unpauseAll()
    {
        if (pausedSources != null)
        {
            foreach (AudioSource audioS in pausedSources)
            {
                // Sources destroyed since pauseAll compare equal to null in Unity and are skipped.
                if (audioS != null)
                {
                    audioS.Play();
                }
            }
        }
    }
}
