/*
 * Plays looping background music chosen by scene name. Init must be called explicitly: it claims
 * the static instance, adds an AudioSource, applies the stored mute and volume preferences, hooks
 * sceneLoaded and starts music for the scene already active. Every other method depends on the
 * AudioSource and the current Music created there. The volume heard is always the track's own
 * volume times the user volume. That product is recomputed on scene load, on SetVolume and as the
 * fade-in target.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

using Common.Sound;
namespace Common.Music
{
    /// <summary>
    /// Loads the clip from Resources when constructed and keeps it together with a volume and
    /// pitch. If nothing is found at the path, Resources.Load returns null and the clip is null.
    /// </summary>
    public class Music
    {
        private AudioClip m_clip;
        private float m_volume;
        private float m_pitch;

        public Music(string clipPath, float volume, float pitch = 1.0f)
        {
            m_clip = Resources.Load(clipPath) as AudioClip;
            m_volume = volume;
            m_pitch = pitch;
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
    }

    public class MusicManager : MonoBehaviour
    {
        private static MusicManager m_instance;
        public static MusicManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        private const string MUSIC_FILES_PATH = "Audio/Musics/";
        private const string MAIN_MENU_MUSIC = "MainMenu_v1";
        private const string GAME_MUSIC = "Rorschach";

        private Music m_music;

        private AudioSource m_audioSource;
        private float m_userVolume;


        public void Init()
        {
            // Only the first Init claims the singleton. A later Init on another object still sets
            // up its own AudioSource and scene hook.
            if (m_instance == null)
            {
                m_instance = this;
            }

            m_audioSource = gameObject.AddComponent<AudioSource>();
            m_audioSource.playOnAwake = true;
            // Looping keeps the track repeating until the next scene load swaps the clip.
            m_audioSource.loop = true;
            m_audioSource.mute = UserPreferences.GetMusicMuted();
            m_userVolume = UserPreferences.GetMusicVolume();

            SceneManager.sceneLoaded += OnLevelFinishedLoading;
            // sceneLoaded only fires for loads after subscription, so the scene already active is
            // handled by calling the handler directly.
            OnLevelFinishedLoading(SceneManager.GetActiveScene(), LoadSceneMode.Single);
        }

        private void OnLevelFinishedLoading(Scene scene, LoadSceneMode mode)
        {
            switch (scene.name)
            {
                // An exact scene name of "MainMenu" gets the menu track, and every other scene
                // gets the game track. Each load builds a new Music, which reloads the clip.
                case "MainMenu":
                    m_music = new Music(string.Format("{0}{1}", MUSIC_FILES_PATH, MAIN_MENU_MUSIC), 1f, 1f);
                    break;
                default:
                    m_music = new Music(string.Format("{0}{1}", MUSIC_FILES_PATH, GAME_MUSIC), 1f, 1f);
                    break;
            }
            m_audioSource.clip = m_music.GetAudioClip();
            // The track volume and user volume are multiplied; for example, track 1 and user 0.5
            // give 0.5.
            m_audioSource.volume = m_music.GetVolume() * m_userVolume;
            m_audioSource.Play();
        }

        public void SetIsMuted(bool isMuted)
        {
            m_audioSource.mute = isMuted;
        }

        public void SetVolume(float volume)
        {
            m_userVolume = volume;
            // The stored user volume is also the target of later fade-ins and scene loads.
            m_audioSource.volume = m_music.GetVolume() * m_userVolume;
        }

        public void FadeOutMusic(float duration)
        {
            StartCoroutine(FadeMusic(true, duration));
        }

        public void FadeInMusic(float duration)
        {
            StartCoroutine(FadeMusic(false, duration));
        }

        IEnumerator FadeMusic(bool isFadeOut, float duration)
        {
            // A fade-out starts from the current volume and ends at 0. A fade-in starts at 0 and
            // rises to track volume × user volume. The source keeps playing at 0 after a fade-out.
            float startValue = isFadeOut ? m_audioSource.volume : 0f;
            float endValue = isFadeOut ? 0f : m_music.GetVolume() * m_userVolume;

            float startTime = Time.time;
            while(Time.time - startTime <= duration)
            {
                // Progress is linear in scaled game time; for example, a 2-second fade at 0.5 s
                // sets 25% of the way. With Time.timeScale at 0 the fade stalls.
                float timeValue = (Time.time - startTime) / duration;
                m_audioSource.volume = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }
            // The last frame can stop just short of full progress, so the end volume is set
            // exactly once the loop finishes.
            m_audioSource.volume = endValue;
        }
    }
}
