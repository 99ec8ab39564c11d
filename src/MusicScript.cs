/*
 * Plays a playlist of clips, starting a new track whenever the AudioSource has stopped, either in
 * order or at random. With dontDestroy set, the first instance survives scene loads and later
 * copies destroy themselves in Awake. Start unparents the object and disables playback when the
 * playlist is empty.
 */
using UnityEngine;

// This class is the player for background music. 
// We can set it to random or normal play.
[RequireComponent(typeof(AudioSource))]
public class MusicScript : MonoBehaviour {

    public static MusicScript Instance;
    public bool dontDestroy;

    public AudioClip[] playlist;
    private AudioSource audioSource;

    public MusicPlayerMode musicPlayerMode = MusicPlayerMode.NormalPlay;

    private bool canPlay = true;
    private int lastTrackID;
    private int randomTrackID;

    void Awake()
    {
        if (dontDestroy == true)
        {
            if (Instance != null)
            {
                // A second persistent copy removes its own GameObject, so the running track is not
                // restarted.
                Destroy(this.gameObject);
            }
            else
            {
                Instance = this;
                DontDestroyOnLoad(this);
            }
        }
        else
        {
            Instance = this;
        }
    }

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        transform.parent = null;

        if (isEmpty() == true)
        {
            canPlay = false;
        }
    }

    void Update()
    {
        if (canPlay == true)
        {
            switch (musicPlayerMode)
            {
                case MusicPlayerMode.NormalPlay: NormalPlay();
                    break;
                case MusicPlayerMode.RandomPlay: RandomPlay();
                    break;
            }   
        }
    }

    void RandomPlay()
    {
        // A random index is drawn every frame but only used once the source stops. A match with
        // lastTrackID gets one re-roll, which can still repeat; lastTrackID changes only on that
        // path.
        randomTrackID = Random.Range(0, playlist.Length);
        if (randomTrackID == lastTrackID)
        {
            randomTrackID = Random.Range(0, playlist.Length);
            lastTrackID = randomTrackID;
        }
        if (audioSource.isPlaying == false)
        {
            PlayNewTrack(randomTrackID);
        }
    }

    void NormalPlay()
    {
        if (audioSource.isPlaying == false)
        {
            // Plays the current index, then advances and wraps: with three tracks the order is 0,
            // 1, 2, 0.
            PlayNewTrack(lastTrackID);
            lastTrackID++;
            if (lastTrackID == playlist.Length)
            { 
                lastTrackID = 0;
            }
        }
    }

    void PlayNewTrack(int trackID)
    {
        audioSource.clip = playlist[trackID];
        audioSource.Play();
    }

    void StopPlay()
    {
        // Muting instead of stopping keeps isPlaying true, so Update does not start a new track.
        audioSource.mute = true;
    }

    void StartPlay()
    {
        audioSource.mute = false;
    }

    bool isEmpty()
    {
        if (playlist.Length > 0)
        {
            return false;
        }
        return true;
    }
}
