/*
 * Loads every asset under Resources/Sounds into a dictionary keyed by clip name at Awake, then
 * plays clips through a one-shot AudioSource, a shared looping source, or extra looping child
 * objects keyed by a postfix string. Callers pass a clip, but it is looked up by its name, so only
 * clips in the loaded set ever play. Both play methods read Menu.Instance first, so a Menu must
 * have woken before any sound is requested. A delayed loop is held in fields that Update counts
 * down, and StopLoopSound with no postfix cancels it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
// The class that controlls all sounds.
[RequireComponent(typeof(AudioSource))]
public class AudioScript : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake with no duplicate check, so the last AudioScript to wake is the one
    /// everyone reaches.
    /// </summary>
    public static AudioScript Instance;

    public AudioSource oneShotSoundsSource;
    public AudioSource loopSoundSource;
    /// <summary>
    /// Only these sources are muted by MuteSounds; the one-shot and loop sources are affected only
    /// if they are also listed here.
    /// </summary>
    public AudioSource[] sources;

    private bool isSoundMuted;

    /// <summary>
    /// Seconds left before delayedLoopClip starts on the shared loop source; canStop marks that
    /// such a delay is pending.
    /// </summary>
    private float delayedLoopPlay = 0f;
    private float delayedPlay = 0f;
    private AudioClip delayedLoopClip;
    private AudioClip delayedClip;
    private bool canStop;

    // Dictionary with sounds, teoreticaly if we load all sound names from excel or text file to array the memory use will be minimal.
    private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
    /// <summary>
    /// One child GameObject per postfix; the key is also how StopLoopSound finds it.
    /// </summary>
    private SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();

    void Awake()
    {
        Instance = this;
        // Filling the dictionary in Awake lets other scripts play sounds from their Start.
        GetAllSounds();
    }

    void Start()
    {

    }

    void Update()
    {
        // Counting only runs while canStop is set, so StopDelayedSound cancels a pending loop by
        // clearing it.
        if (delayedLoopPlay > 0f && canStop == true)
        {
            delayedLoopPlay -= Time.deltaTime;
            if (delayedLoopPlay <= 0)
            {
                // Clamping to zero makes the check above fail next frame, so the clip fires once;
                // canStop stays true afterwards. The call uses the default delay and postfix, so a
                // delayed loop always goes to the shared source and is skipped if that source is
                // already playing.
                delayedLoopPlay = 0;
                PlayLoopSound(delayedLoopClip);
            }
        }
    }

    void GetAllSounds()
    {
        // Every asset here must be an AudioClip, or the cast below throws; two clips with the same
        // name make Add throw.
        Object[] allSounds = Resources.LoadAll("Sounds");

        if (allSounds.Length > 0)
        {
            foreach (Object sound in allSounds)
            {
                AudioClip clip = (AudioClip)sound;
                sounds.Add(clip.name, clip);
            }
        }
        else
        {
            Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
        }
    }
	
    public void PlaySound(AudioClip clip)
    {
        if (Menu.Instance.IsSoundMuted() == false)
        {
            if (clip)
            {
                if (sounds.ContainsKey(clip.name))
                {
                    // A new one-shot is dropped while another is still sounding, so effects never
                    // overlap on this source.
                    if (oneShotSoundsSource.isPlaying == false)
                    {
                        oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
                    }
                }
                else
                {
                    Debug.LogWarning("Can't find audioclip with name : " + clip.name);
                }
            }
            else
            {
                Debug.LogWarning("Audioclip not attached to script");
            }
        }
    }

    public void PlayLoopSound(AudioClip clip, float delay = 0, string postfix = "")
    {
        if (Menu.Instance.IsSoundMuted() == false)
        {
            if (clip)
            {
                if (sounds.ContainsKey(clip.name))
                {
                    // A non-zero delay only records the request; a later delayed call overwrites
                    // an earlier one, and the postfix is not kept.
                    if (delay == 0)
                    {
                        if (postfix == string.Empty)
                        {
                            // A request for a different clip is ignored while a loop is playing;
                            // StopLoopSound must clear the source first.
                            if (loopSoundSource.isPlaying == false)
                            {
                                loopSoundSource.clip = sounds[clip.name];
                                loopSoundSource.loop = true;
                                loopSoundSource.Play();
                            }
                        }
                        else
                        {
                            CreateLoopObject(clip, postfix);
                        }
                    }
                    else
                    {
                        delayedLoopPlay = delay;
                        delayedLoopClip = clip;
                        canStop = true;
                    }
                }
                else
                {
                    Debug.LogWarning("Can't find audioclip with name : " + clip.name);
                }
            }
            else
            {
                Debug.LogWarning("Audioclip not attached to script");
            }
        }
    }

    /// <summary>
    /// Each postfix gets its own AudioSource child; a postfix that is already in use keeps its
    /// loop playing, as the shared loop source does.
    /// </summary>
    void CreateLoopObject(AudioClip clip, string postfix)
    {
        if (loopObjectsList.ContainsKey(postfix))
        {
            return;
        }

        GameObject obj = new GameObject();
        // Parenting under this object means the loop is destroyed with the manager; the new
        // AudioSource starts with default settings, not the shared source's pitch or volume.
        obj.transform.parent = transform;
        obj.AddComponent<AudioSource>();

        obj.name = "LoopSoundObject_" + postfix;
        obj.audio.clip = sounds[clip.name];
        obj.audio.loop = true;
        obj.audio.Play();

        loopObjectsList.Add(postfix, obj);
    }

    public void StopLoopSound(string postfix = "")
    {
        if (postfix == string.Empty)
        {
            // Clearing the clip and loop flag leaves the source idle, so the next PlayLoopSound
            // passes its isPlaying check.
            loopSoundSource.Stop();
            loopSoundSource.loop = false;
            loopSoundSource.clip = null;
            StopDelayedSound();
        }
        else
        {
            if (loopObjectsList.ContainsKey(postfix))
            {
                // Destroying the child stops its sound; removing the key lets the same postfix be
                // created again.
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
        foreach (var source in sources)
        {
            source.mute = flag;
        }
    }

    public void SetLoopPitch(float value)
    {
        // Pitch reaches only the shared loop source, while SetLoopVolume also reaches every
        // postfix child.
        loopSoundSource.pitch = value;
    }

    public void SetLoopVolume(float value)
    {
        loopSoundSource.volume = value;

        if (loopObjectsList.Count > 0)
        {
            foreach (var obj in loopObjectsList.Values)
            {
                obj.audio.volume = value;
            }
        }
    }
}
