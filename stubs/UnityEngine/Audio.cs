// Stands in for UnityEngine's audio: AudioClip and AudioSource. Nothing is played: an AudioSource holds its
// settings, and isPlaying is true from Play() with a clip until Stop() (clip lengths are unknown here, so
// a clip never ends by itself; PlayOneShot does not change isPlaying).
namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip()
        {
        }
    }

    public sealed class AudioSource : Behaviour
    {
        [SerializeField] AudioClip m_Clip;
        [SerializeField] bool m_Loop;
        [SerializeField] bool m_Mute;
        [SerializeField] float m_Pitch = 1f;
        [SerializeField] float m_Volume = 1f;
        [SerializeField] bool m_PlayOnAwake = true;
        bool m_Playing;

        public AudioClip clip { get => m_Clip; set => m_Clip = value; }
        public bool loop { get => m_Loop; set => m_Loop = value; }
        public bool mute { get => m_Mute; set => m_Mute = value; }
        public float pitch { get => m_Pitch; set => m_Pitch = value; }
        public float volume { get => m_Volume; set => m_Volume = Mathf.Clamp01(value); }
        public bool playOnAwake { get => m_PlayOnAwake; set => m_PlayOnAwake = value; }

        public bool isPlaying => m_Playing && !m_Destroyed;

        public void Play()
        {
            m_Playing = (object)m_Clip != null && !m_Clip.m_Destroyed;
        }

        public void Stop()
        {
            m_Playing = false;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            if ((object)clip == null || clip.m_Destroyed)
                Debug.LogWarning("PlayOneShot was called with a null AudioClip.");
        }
    }
}
