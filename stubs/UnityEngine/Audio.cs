// Stand-in for the Unity engine (no engine here): clips, sources and the listener, with no sound.
// A source plays for its clip's length of unscaled time. Only the members that src/ and the example call.
using System;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        // The length in seconds from a WAV file's header: data bytes over bytes per second.
        internal static AudioClip FromWav(string file)
        {
            byte[] b = File.ReadAllBytes(file);
            return new AudioClip { name = Path.GetFileNameWithoutExtension(file), length = BitConverter.ToInt32(b, 40) / (float)BitConverter.ToInt32(b, 28) };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1f;
        public float pitch = 1f;
        bool playing;
        float end;

        // A looping source stays playing; otherwise it plays out its clip.
        public bool isPlaying { get { return playing && loop || Time.realtimeSinceStartup < end; } }

        public void Play()
        {
            playing = clip;
            if (clip) Debug.Log(gameObject.name + " plays " + clip.name);
            end = clip ? Time.realtimeSinceStartup + clip.length : 0f;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            end = Time.realtimeSinceStartup + oneShot.length;
            Debug.Log(gameObject.name + " plays " + oneShot.name);
        }

        public void Stop()
        {
            playing = false;
            end = 0f;
        }
    }

    public static class AudioListener
    {
        public static float volume = 1f;
    }
}
