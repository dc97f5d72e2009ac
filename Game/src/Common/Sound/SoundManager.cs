/*
 * Central sound player. FillSounds maps each SoundId to one or more Sound entries, and PlaySound
 * picks one at random and plays it either as a one-shot on a pooled AudioSource or on the single
 * looping source. Init must run to publish Instance, and Start must run to load the sounds and
 * create the sources before any play, stop, mute or volume call. Effective volume is the sound's
 * own volume times the user volume. The loop's unscaled volume is remembered so SetVolume can
 * rescale it. StopSound acts only on the loop, at once or through a fade that a new loop cancels.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Common.Sound
{
    public class SoundManager : MonoBehaviour
    {
        // Singleton
        private static SoundManager m_instance;

        /// <summary>
        /// Null until Init runs on some instance. Only the first Init call claims it; later calls
        /// from other instances leave it unchanged.
        /// </summary>
        public static SoundManager Instance
        {
            get
            {
                return m_instance;
            }
        }

        // -----------------------------------
        // Constants

        // Misc
        private const string SOUND_FILES_PATH = "Audio/Sounds/";

        // Common
        private const string BUTTON_CLICK = "button_click3";
        private const string BUTTON_RELEASE = "button_release3";
        private const string BUTTON_MOVE = "button_move";
        private const string BUTTON_MOVE_SHOW = "original/FantasyFlightDB/Collection_Increase";
        private const string BUTTON_MOVE_HIDE = "original/FantasyFlightDB/Collection_Decrease";
        private const string OPTION_CLICK = "enabling";
        private const string CARD_DRAW = "card_draw";
        private const string CARD_PICK_UP = "original/Pandemic/sfx_card";
        private const string DECK_SHUFFLE = "shuffle";
        private const string NIGHTMARE_APPEAR = "original/FantasyFlightDB/Nightmare_03";
        private const string RULEBOOK_PAGE_TURN = "original/FreeSoundOrg/page_turn2_orig";
        private const string DOOR_UNLOCK = "original/FantasyFlightDB/DoorOpen_01";
        private const string PROPHECY_BACKGROUND = "prophecy_background";
        private const string NIGHTMARE_DYING = "original/FantasyFlightDB/RitualCircle_02";
        private const string NIGHTMARE_KILL = "evil_dying4";
        private const string DOOR_DRAW = "original/FantasyFlightDB/DoorCreak_03_new";
        private const string KEY_DISCARD = "key_discard";
        private const string KEY_DISCARD2 = "original/FreeSoundOrg/key_discard2_orig";
        private const string KEY_DISCARD3 = "original/FreeSoundOrg/key_discard3_orig";
        private const string LABYRINTH_MOVE = "labyrinth_move";
        private const string CARD_BURN = "card_burn";
        private const string NIGHTMARE_BACKGROUND = "original/FreeSoundOrg/nightmare_background_orig";
        private const string UI_MENU_BUTTON_PULL = "top_menu_pull";
        private const string UI_MENU_BUTTON_PUSH = "top_menu_push";
        private const string DISCARD_WINDOW_OPEN = "original/FantasyFlightDB/RoomFeature_01";
        private const string NIGHTMARE_BUTTON = "nightmare_button";
        private const string DEFEAT = "original/FantasyFlightDB/Piano Strings Transition 1";
        private const string VICTORY1 = "original/FreeSoundOrg/victory1_orig";
        private const string VICTORY2 = "original/FreeSoundOrg/victory2_orig";
        private const string CARD_ON_DECK = "original/FantasyFlightDB/Papers_04";
        private const string CARD_SLIDE = "card_slide";
        private const string DOOR_LOCK = "original/FreeSoundOrg/door_lock_orig";

        // Volumes
        private const float BUTTON_CLICK_VOLUME = 0.45f;
        /// <summary>
        /// Base volumes are multiplied by m_userVolume at play time: BUTTON_CLICK_VOLUME 0.45 with
        /// a user volume of 0.5 plays at 0.225.
        /// </summary>
        private const float BUTTON_RELEASE_VOLUME = 0.45f;
        private const float BUTTON_MOVE_VOLUME = 0.8f;
        private const float OPTION_CLICK_VOLUME = 0.8f;
        private const float CARD_DRAW_VOLUME = 0.8f;
        private const float CARD_PICK_UP_VOLUME = 0.35f;
        private const float DECK_SHUFFLE_VOLUME = 0.8f;
        private const float NIGHTMARE_APPEAR_VOLUME = 0.9f;
        private const float RULEBOOK_PAGE_TURN_VOLUME = 0.9f;
        private const float DOOR_UNLOCK_VOLUME = 1.0f;
        private const float PROPHECY_BACKGROUND_VOLUME = 0.7f;
        private const float NIGHTMARE_DYING_VOLUME = 0.75f;
        private const float NIGHTMARE_KILL_VOLUME = 0.4f;
        private const float DOOR_DRAW_VOLUME = 1.0f;
        private const float KEY_DISCARD_VOLUME = 0.4f;
        private const float KEY_DISCARD2_VOLUME = 0.6f;
        private const float KEY_DISCARD3_VOLUME = 0.4f;
        private const float LABYRINTH_MOVE_VOLUME = 0.5f;
        private const float CARD_BURN_VOLUME = 0.6f;
        private const float NIGHTMARE_BACKGROUND_VOLUME = 0.4f;
        private const float UI_MENU_BUTTON_VOLUME = 0.65f;
        private const float DISCARD_WINDOW_OPEN_VOLUME = 1.0f;
        private const float NIGHTMARE_BUTTON_VOLUME = 0.9f;
        private const float DEFEAT_VOLUME = 1.0f;
        private const float VICTORY1_VOLUME = 1.0f;
        private const float VICTORY2_VOLUME = 1.0f;
        private const float CARD_ON_DECK_VOLUME = 1.0f;
        private const float CARD_SLIDE_VOLUME = 0.3f;
        private const float DOOR_LOCK_VOLUME = 1.0f;

        // Pitches
        private const float BUTTON_MOVE_PITCH = 0.9f;
        /// <summary>
        /// Pitch values are set on the AudioSource before playing, and sounds with no entry here
        /// use the Sound default of 1.0. A pitch of 2.0 plays the clip at double speed and an
        /// octave higher.
        /// </summary>
        private const float CARD_PICK_UP_PITCH = 0.7f;
        private const float NIGHTMARE_APPEAR_PITCH = 1.0f;
        private const float NIGHTMARE_DYING_PITCH = 1.15f;
        private const float DOOR_DRAW_PITCH = 1.7f;
        private const float CARD_BURN_PITCH = 0.75f;
        private const float NIGHTMARE_BACKGROUND_PITCH = 0.7f;
        private const float UI_MENU_BUTTON_PUSH_PITCH = 1.4f;
        private const float DISCARD_WINDOW_OPEN_PITCH = 1.5f;
        private const float NIGHTMARE_BUTTON_PITCH = 1.0f;
        private const float DEFEAT_PITCH = 0.9f;
        private const float VICTORY1_PITCH = 0.95f;
        private const float VICTORY2_PITCH = 1.0f;
        private const float CARD_ON_DECK_PITCH = 2.0f;
        private const float CARD_SLIDE_PITCH = 1.7f;
        private const float DOOR_LOCK_PITCH = 0.7f;

        // -----------------------------------
        // Variables
        private Dictionary<SoundId, List<Sound>> m_soundCollection = new Dictionary<SoundId, List<Sound>>();
        /// <summary>
        /// Pool for one-shot sounds. It starts with one source in Start, grows in
        /// GetAvailableAudioSource, and nothing here removes sources from it.
        /// </summary>
        private List<AudioSource> m_audioSources;
        /// <summary>
        /// Dedicated source for looping sounds. Only one loop plays at a time, and a new loop
        /// replaces the previous clip.
        /// </summary>
        private AudioSource m_audioLooping;
        /// <summary>
        /// Unscaled volume of the current loop, 0 when nothing loops. SetVolume multiplies it by
        /// the new user volume.
        /// </summary>
        private float m_audioLoopVolume;
        private float m_userVolume;
        /// <summary>
        /// Handle of a running FadeAndStop, kept so a new looping sound can cancel the fade before
        /// it silences the new clip.
        /// </summary>
        private Coroutine m_fadeCoroutine;

        // -----------------------------------
        // Init
        public void Init()
        {
            if (m_instance == null)
            {
                m_instance = this;
            }
        }

        // Use this for initialization
        private void Start()
        {
            // Sounds are registered only here, so PlaySound before Start finds an empty dictionary
            // and its indexer throws.
            FillSounds();

            m_audioSources = new List<AudioSource>();

            // Init audio source
            AudioSource audioSource = gameObject.AddComponent<AudioSource>();
            audioSource.playOnAwake = false;
            // The mute state comes from stored preferences; SetIsMuted later overrides it on every
            // existing source.
            audioSource.mute = UserPreferences.GetSoundMuted();
            m_audioSources.Add(audioSource);

            // init looping audio source
            m_audioLooping = gameObject.AddComponent<AudioSource>();
            m_audioLooping.playOnAwake = false;
            // The loop flag is set once on this source. A Sound's own loop flag only decides which
            // source PlaySound uses.
            m_audioLooping.loop = true;
            m_audioLooping.mute = UserPreferences.GetSoundMuted();

            m_userVolume = UserPreferences.GetSoundVolume();
            m_audioLoopVolume = 0.0f;
        }

        // -----------------------------------
        // Methods

        // Fills the sound collection with sound data
        private void FillSounds()
        {
            // Dictionary.Add throws on a repeated key, so each SoundId is registered once and
            // FillSounds can run only once per manager. Ids not listed here make PlaySound throw.
            m_soundCollection.Add(SoundId.ButtonLow, new List<Sound>() { new Sound(SOUND_FILES_PATH + BUTTON_CLICK, BUTTON_CLICK_VOLUME) });
            m_soundCollection.Add(SoundId.ButtonHigh, new List<Sound>() { new Sound(SOUND_FILES_PATH + BUTTON_RELEASE, BUTTON_RELEASE_VOLUME) });
            m_soundCollection.Add(SoundId.ButtonMoveShow, new List<Sound>() { new Sound(SOUND_FILES_PATH + BUTTON_MOVE_SHOW, BUTTON_MOVE_VOLUME, BUTTON_MOVE_PITCH) });
            m_soundCollection.Add(SoundId.ButtonMoveHide, new List<Sound>() { new Sound(SOUND_FILES_PATH + BUTTON_MOVE_HIDE, BUTTON_MOVE_VOLUME, BUTTON_MOVE_PITCH) });
            m_soundCollection.Add(SoundId.OptionElement, new List<Sound>() { new Sound(SOUND_FILES_PATH + OPTION_CLICK, OPTION_CLICK_VOLUME) });
            m_soundCollection.Add(SoundId.CardDraw, new List<Sound>() { new Sound(SOUND_FILES_PATH + CARD_DRAW, CARD_DRAW_VOLUME) });
            m_soundCollection.Add(SoundId.CardPickUp, new List<Sound>() { new Sound(SOUND_FILES_PATH + CARD_PICK_UP, CARD_PICK_UP_VOLUME, CARD_PICK_UP_PITCH) });
            m_soundCollection.Add(SoundId.DeckShuffle, new List<Sound>() { new Sound(SOUND_FILES_PATH + DECK_SHUFFLE, DECK_SHUFFLE_VOLUME) });
            m_soundCollection.Add(SoundId.NightmareAppear, new List<Sound>() { new Sound(SOUND_FILES_PATH + NIGHTMARE_APPEAR, NIGHTMARE_APPEAR_VOLUME) });
            m_soundCollection.Add(SoundId.RulebookPageTurn, new List<Sound>() { new Sound(SOUND_FILES_PATH + RULEBOOK_PAGE_TURN, RULEBOOK_PAGE_TURN_VOLUME) });
            m_soundCollection.Add(SoundId.DoorUnlock, new List<Sound>() { new Sound(SOUND_FILES_PATH + DOOR_UNLOCK, DOOR_UNLOCK_VOLUME) });
            // This entry and NightmareBackground are the only ones passing loop true, so they are
            // the sounds PlaySound routes to the looping source. The 1.0f pitch is written out
            // only to reach the loop parameter.
            m_soundCollection.Add(SoundId.ProphecyBackground, new List<Sound>() { new Sound(SOUND_FILES_PATH + PROPHECY_BACKGROUND, PROPHECY_BACKGROUND_VOLUME, 1.0f, true) });
            m_soundCollection.Add(SoundId.NightmareDying, new List<Sound>() { new Sound(SOUND_FILES_PATH + NIGHTMARE_DYING, NIGHTMARE_DYING_VOLUME, NIGHTMARE_DYING_PITCH) });
            m_soundCollection.Add(SoundId.NightmareKill, new List<Sound>() { new Sound(SOUND_FILES_PATH + NIGHTMARE_KILL, NIGHTMARE_KILL_VOLUME) });
            m_soundCollection.Add(SoundId.DoorDraw, new List<Sound>() { new Sound(SOUND_FILES_PATH + DOOR_DRAW, DOOR_DRAW_VOLUME, DOOR_DRAW_PITCH) });
            // Lists with several entries add variety: each KeyDiscard play picks one of the three
            // clips with equal chance.
            m_soundCollection.Add(SoundId.KeyDiscard, new List<Sound>()
            {
                new Sound(SOUND_FILES_PATH + KEY_DISCARD, KEY_DISCARD_VOLUME),
                new Sound(SOUND_FILES_PATH + KEY_DISCARD2, KEY_DISCARD2_VOLUME),
                new Sound(SOUND_FILES_PATH + KEY_DISCARD3, KEY_DISCARD3_VOLUME)
            });
            m_soundCollection.Add(SoundId.LabyrinthMove, new List<Sound>() { new Sound(SOUND_FILES_PATH + LABYRINTH_MOVE, LABYRINTH_MOVE_VOLUME) });
            m_soundCollection.Add(SoundId.CardBurn, new List<Sound>() { new Sound(SOUND_FILES_PATH + CARD_BURN, CARD_BURN_VOLUME, CARD_BURN_PITCH) });
            m_soundCollection.Add(SoundId.NightmareBackground, new List<Sound>() { new Sound(SOUND_FILES_PATH + NIGHTMARE_BACKGROUND, NIGHTMARE_BACKGROUND_VOLUME, NIGHTMARE_BACKGROUND_PITCH, true) });
            m_soundCollection.Add(SoundId.UIMenuButtonPull, new List<Sound>() { new Sound(SOUND_FILES_PATH + UI_MENU_BUTTON_PULL, UI_MENU_BUTTON_VOLUME) });
            m_soundCollection.Add(SoundId.UIMenuButtonPush, new List<Sound>() { new Sound(SOUND_FILES_PATH + UI_MENU_BUTTON_PUSH, UI_MENU_BUTTON_VOLUME, UI_MENU_BUTTON_PUSH_PITCH) });
            m_soundCollection.Add(SoundId.DiscardWindowOpen, new List<Sound>() { new Sound(SOUND_FILES_PATH + DISCARD_WINDOW_OPEN, DISCARD_WINDOW_OPEN_VOLUME, DISCARD_WINDOW_OPEN_PITCH) });
            m_soundCollection.Add(SoundId.NightmareButton, new List<Sound>() { new Sound(SOUND_FILES_PATH + NIGHTMARE_BUTTON, NIGHTMARE_BUTTON_VOLUME) });
            m_soundCollection.Add(SoundId.Defeat, new List<Sound>() { new Sound(SOUND_FILES_PATH + DEFEAT, DEFEAT_VOLUME, DEFEAT_PITCH) });
            m_soundCollection.Add(SoundId.Victory, new List<Sound>()
            {
                new Sound(SOUND_FILES_PATH + VICTORY1, VICTORY1_VOLUME, VICTORY1_PITCH),
                new Sound(SOUND_FILES_PATH + VICTORY2, VICTORY2_VOLUME, VICTORY2_PITCH)
            });
            m_soundCollection.Add(SoundId.CardOnDeck, new List<Sound>() { new Sound(SOUND_FILES_PATH + CARD_ON_DECK, CARD_ON_DECK_VOLUME, CARD_ON_DECK_PITCH) });
            m_soundCollection.Add(SoundId.CardSlide, new List<Sound>() { new Sound(SOUND_FILES_PATH + CARD_SLIDE, CARD_SLIDE_VOLUME, CARD_SLIDE_PITCH) });
            m_soundCollection.Add(SoundId.DoorLock, new List<Sound>() { new Sound(SOUND_FILES_PATH + DOOR_LOCK, DOOR_LOCK_VOLUME, DOOR_LOCK_PITCH) });
        }

        // Waits the delay, then plays the sound with SoundId
        private IEnumerator WaitThenPlay(SoundId id, float delay)
        {
            // Elapsed time is checked once per frame, so the delay is a lower bound. With delay 0,
            // the first check (elapsed 0 <= 0) yields and the sound plays on the next frame.
            float startTime = Time.time;
            while (Time.time - startTime <= delay)
            {
                yield return null;
            }

            PlaySound(id);
        }

        // Fades the current sound and then stops
        private IEnumerator FadeAndStop(float fadeTime)
        {
            // Fades from the loop's current volume: a 0.7 base at user volume 0.5 starts at 0.35
            // and is at 0.175 halfway through.
            float startVolume = m_audioLooping.volume;
            float startTime = Time.time;

            while ((Time.time - startTime) <= fadeTime)
            {
                float timeValue = (Time.time - startTime) / fadeTime;
                m_audioLooping.volume = Mathf.Lerp(startVolume, 0.0f, timeValue);
                yield return null;
            }

            // Ends with the immediate stop path, which clears the clip and resets the source
            // volume and the remembered loop volume.
            StopSound(0.0f);
        }

        // Returns the sound associated with the SoundId
        private Sound GetSoundFromCollection(SoundId id)
        {
            // The indexer throws for an id that FillSounds never added.
            List<Sound> list = m_soundCollection[id];

            if (list.Count > 0)
            {
                // The integer Random.Range excludes its maximum, so the index covers 0 to Count-1:
                // Victory, with two entries, yields index 0 or 1.
                return list[Random.Range(0, list.Count)];
            }
            else
            {
                Debug.Log("Error: No sound object associated with SoundId");
                return null;
            }
        }

        // Returns an available audio source, or creates a new one
        private AudioSource GetAvailableAudioSource()
        {
            // Only idle sources are reused, so the pitch set in PlaySound never changes a clip
            // that is still playing on that source.
            foreach(var source in m_audioSources)
            {
                if (!source.isPlaying)
                {
                    return source;
                }
            }

            // Every existing source reports isPlaying, so the pool grows by one source set up like
            // the first, with mute read from preferences.
            AudioSource newSource = gameObject.AddComponent<AudioSource>();
            newSource.playOnAwake = false;
            newSource.mute = UserPreferences.GetSoundMuted();
            m_audioSources.Add(newSource);

            return newSource;
        }

        // Plays the sound associated with SoundId
        public void PlaySound(SoundId id)
        {
            Sound sound = GetSoundFromCollection(id);

            // Looping sounds use a separate AudioSource
            if (sound.GetLoop())
            {
                // Otherwise a pending fade would keep lowering the volume and then call StopSound,
                // silencing the loop that is about to start.
                if (m_fadeCoroutine != null)
                {
                    StopCoroutine(m_fadeCoroutine);
                    m_fadeCoroutine = null;
                }
                m_audioLooping.clip = sound.GetAudioClip();
                m_audioLooping.pitch = sound.GetPitch();
                // The audible volume includes the user level, while m_audioLoopVolume keeps the
                // base: base 0.4 at user 0.5 plays at 0.2, and SetVolume(1) then raises it to 0.4.
                m_audioLooping.volume = sound.GetVolume() * m_userVolume;
                m_audioLoopVolume = sound.GetVolume();
                m_audioLooping.Play();
            }
            else
            {
                AudioSource source = GetAvailableAudioSource();
                source.pitch = sound.GetPitch();
                // The volume is passed as PlayOneShot's scale when the call is made, so later
                // SetVolume calls do not change one-shots already started.
                source.PlayOneShot(sound.GetAudioClip(), sound.GetVolume() * m_userVolume);
            }
        }

        // Stops current sound, fade-time optional
        public void StopSound(float fadeTime = 0.0f)
        {
            // With a fade, the stop happens only after the coroutine ends; a loop started
            // meanwhile cancels the fade.
            if (fadeTime > 0.0f)
            {
                m_fadeCoroutine = StartCoroutine(FadeAndStop(fadeTime));
            }
            else
            {
                // Clears the clip and zeroes the remembered base volume; the next looping
                // PlaySound sets its own volume again.
                m_audioLooping.Stop();
                m_audioLooping.clip = null;
                m_audioLooping.volume = m_userVolume;
                m_audioLoopVolume = 0.0f;
            }
        }

        // Plays sound associated with SoundId after delay time
        public void PlayDelayed(SoundId id, float delay)
        {
            // Each call starts its own untracked coroutine, so several delayed sounds can be
            // pending at once and StopSound does not cancel them.
            StartCoroutine(WaitThenPlay(id, delay));
        }

        public void SetIsMuted(bool isMuted)
        {
            // Applies to every pooled source and the loop source. Sources created later read the
            // mute flag from UserPreferences instead.
            foreach (var source in m_audioSources)
            {
                source.mute = isMuted;
            }
            m_audioLooping.mute = isMuted;
        }

        public void SetVolume(float volume)
        {
            // Only the loop source is rescaled here; one-shot sources are untouched, and the new
            // level applies from the next PlaySound.
            m_userVolume = volume;

            // Set volume of looping audio source
            m_audioLooping.volume = m_audioLoopVolume * m_userVolume;
        }
    }
}
