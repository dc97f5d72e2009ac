/*
 * Bundles an AudioClip loaded from Resources with the volume, pitch and loop flag that
 * SoundManager reads when playing it.
 */
using UnityEngine;

namespace Common.Sound
{
    public class Sound
    {
        private AudioClip m_clip;
        private float m_pitch;
        private bool m_loop;
        private float m_volume;

        public Sound(string clipPath, float volume, float pitch = 1.0f, bool loop = false)
        {
            // Null when the path is missing from Resources or names an asset that is not an
            // AudioClip.
            m_clip = Resources.Load(clipPath) as AudioClip;
            m_volume = volume;
            m_pitch = pitch;
            m_loop = loop;
        }

        public AudioClip GetAudioClip()
        {
            return m_clip;
        }

        public float GetVolume()
        {
            return m_volume;
        }

        public float GetPitch()
        {
            return m_pitch;
        }

        public bool GetLoop()
        {
            return m_loop;
        }
    }
}
