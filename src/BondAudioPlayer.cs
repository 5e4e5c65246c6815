/*
 * Central sound player reached through the static Instance set in Awake. At startup it loads every
 * object under Resources/Sounds into a name-keyed table, and every play call looks clips up by
 * name there. One-shot sounds go through oneShotSoundsSource and a single main loop through
 * loopSoundSource. Extra loops are keyed by a postfix string, each on its own child object with
 * its own AudioSource. A delayed loop is held in three fields and started by Update when its
 * countdown ends; StopLoopSound with no postfix cancels it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class BondAudioPlayer : MonoBehaviour
{
    /// <summary>
    /// Each Awake overwrites this, so the last player to wake is the one reached.
    /// </summary>
    public static BondAudioPlayer Instance;

    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// Loop objects made by CreateLoopObject, keyed by postfix; SortedList.Add throws on a repeated
    /// key, so a postfix holds one loop at a time.
    /// </summary>
    private SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();

    public AudioSource oneShotSoundsSource;

    public AudioSource loopSoundSource;

    /// <summary>
    /// MuteSounds touches only these; AudioSources created by CreateLoopObject are not added here.
    /// </summary>
    public AudioSource[] sources;

    /// <summary>
    /// Seconds left before the pending delayed loop starts; it counts down only while canStop is
    /// true.
    /// </summary>
    private float delayedLoopPlay = 0;
    private AudioClip delayedLoopClip;
    private string delayedLoopPostfix = string.Empty;
    private AudioClip delayedClip;
    private bool canStop = false;

    void Awake() 
    {
		Instance = this;
		GetAllSounds();
	}
	void Start ()
	{
	}
	void Update ()
	{
        // Example: PlayLoopSound(clip, 2) stores 2, each frame subtracts deltaTime, and the frame
        // that reaches zero repeats the call with delay 0 and the stored postfix, so it plays at
        // once.
        if (delayedLoopPlay > 0 && canStop)
        {
            delayedLoopPlay -= Time.deltaTime;
            if (delayedLoopPlay <= 0)
            {
                delayedLoopPlay = 0;
                PlayLoopSound(delayedLoopClip, 0, delayedLoopPostfix);
            }
        }
	}


    void GetAllSounds()
    {
        // Each loaded object is cast to AudioClip and keyed by its name, so the folder must hold
        // only clips with distinct names; Dictionary.Add throws on a repeated name.
        Object[] audioObjectsArray = Resources.LoadAll("Sounds");

        if (audioObjectsArray.Length > 0)
        {
            foreach(Object clip in audioObjectsArray)
            {
                AudioClip tClip = (AudioClip)clip;
                sounds.Add(tClip.name, tClip);
            }
        }

        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }

    public void PlaySound(AudioClip clip)
    {
        if (clip)
        {
            // The passed clip only supplies a name; the clip actually played is the loaded one
            // with that name.
            if (sounds.ContainsKey(clip.name))
            {
                // A new one-shot is dropped, not queued, while the previous one is still playing.
                if (!oneShotSoundsSource.isPlaying)
                {
                    oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
                }
            }
            else Debug.LogWarning("Can't find audioclip with name : " + clip.name);
        }
        else Debug.LogWarning("Audioclip not attached to script");
    }

    public void PlayLoopSound(AudioClip clip, float delay = 0, string postfix = "")
    {
        if (clip)
        {
            if (sounds.ContainsKey(clip.name))
            {
                if (delay == 0)
                {
                    // An empty postfix means the shared main loop; a non-empty one makes a
                    // separate looping object, so several loops can run together.
                    if (postfix == string.Empty)
                    {
                        // If the main loop is already playing, the new clip is ignored rather than
                        // replacing it; StopLoopSound must run first.
                        if (!loopSoundSource.isPlaying)
                        {
                            loopSoundSource.clip = sounds[clip.name];
                            loopSoundSource.loop = true;
                            loopSoundSource.Play();
                        }
                    }
                    else CreateLoopObject(clip, postfix);
                }

                else
                {
                    // Only one delayed loop is held: a second delayed call overwrites the first
                    // one's clip, delay and postfix.
                    delayedLoopPlay = delay;
                    delayedLoopClip = clip;
                    delayedLoopPostfix = postfix;
                    canStop = true;
                }
            }
            else Debug.LogWarning("Can't find audioclip with name : " + clip.name);
        }
        else Debug.LogWarning("Audioclip not attached to script");
    }

    void CreateLoopObject(AudioClip clip, string postfix)
    {
        GameObject tObj = new GameObject();
        tObj.transform.parent = transform;
        tObj.AddComponent<AudioSource>();
        tObj.name = "LoopSoundObject_" + postfix;
        tObj.GetComponent<AudioSource>().clip = sounds[clip.name];
        tObj.GetComponent<AudioSource>().loop = true;
        tObj.GetComponent<AudioSource>().Play();
        loopObjectsList.Add(postfix, tObj);
    }

    public void StopLoopSound(string postfix = "")
    {
        // An empty postfix stops and clears the main loop and also cancels any pending delayed
        // loop; a postfix destroys only that loop object, and an unknown postfix does nothing.
        if (postfix == string.Empty)
        {
            loopSoundSource.Stop();
            loopSoundSource.loop = false;
            loopSoundSource.clip = null;
            StopDelayedSound();
        }

        else
        {
            if (loopObjectsList.ContainsKey(postfix))
            {
                Destroy(loopObjectsList[postfix].gameObject);
                loopObjectsList.Remove(postfix);
            }
        }
    }

    void StopDelayedSound()
    {
        if (canStop)
        {
            canStop = false;
            delayedLoopPlay = 0;
            delayedLoopClip = null;
        }
    }

    public void MuteSounds(bool flag)
    {
        foreach(AudioSource source in sources)
        {
            source.mute = flag;
        }
    }

    public void SetLoopPitch(float value)
    {
        // Pitch reaches only the main loop, while SetLoopVolume also reaches every postfix loop
        // object.
        loopSoundSource.pitch = value;
    }

    public void SetLoopVolume(float value)
    {
        loopSoundSource.volume = value;

        if (loopObjectsList.Count > 0)
        {
            foreach(GameObject tObj in loopObjectsList.Values)
            {
                tObj.GetComponent<AudioSource>().volume = value;
            }
        }
    }
}
