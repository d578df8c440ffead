// Stand-in for Unity's engine: AudioClip, AudioSource and AudioListener (playing is timed; nothing sounds).
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        AudioClip()
        {
        }

        // Seconds.
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = frequency > 0 ? (float)lengthSamples / frequency : 0f };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [NonSerialized] bool playing;
        [NonSerialized] double playedAt;
        [NonSerialized] double oneShotsEnd;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public bool mute { get; set; }
        public float volume { get; set; } = 1f;

        // Playing from Play until Stop or, not looping, until the clip's length has passed (real time); one-shots likewise.
        public bool isPlaying
        {
            get
            {
                bool clipPlaying = playing && (object)clip != null && (loop || Time.unscaledNow - playedAt < clip.length);
                return clipPlaying || Time.unscaledNow < oneShotsEnd;
            }
        }

        public void Play()
        {
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            playing = true;
            playedAt = Time.unscaledNow;
        }

        public void PlayOneShot(AudioClip clip)
        {
            if ((object)clip == null)
                return;
            if (!isActiveAndEnabled)
            {
                Debug.LogWarning("Can not play a disabled audio source");
                return;
            }
            oneShotsEnd = Math.Max(oneShotsEnd, Time.unscaledNow + clip.length);
        }

        public void Stop()
        {
            playing = false;
            oneShotsEnd = 0.0;
        }
    }

    public sealed class AudioListener : Behaviour
    {
        public static bool pause { get; set; }
    }
}
