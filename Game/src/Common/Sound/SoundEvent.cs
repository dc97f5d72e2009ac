/*
 * Plays a UI sound through SoundManager for pointer events on its GameObject. Click sounds play on
 * press; Release sounds play on a release that follows a press on the same object without the
 * pointer leaving. Each played sound adds a 0.5 s cooldown that Update counts down, and presses
 * and releases are ignored while it runs.
 */
using Game;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Common.Sound
{
    // For UGUI use only
    public class SoundEvent : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        // Sound Types
        [SerializeField]
        public SoundType soundType;

        // Sound ID
        [SerializeField]
        public SoundId soundId;

        private Button m_button;
        private NightmareButton m_nightmareButton;
        private Image m_image;

        /// <summary>
        /// Set by an accepted press and cleared by release or exit, so a Release sound needs the
        /// press to have started on this object.
        /// </summary>
        private bool m_isHoldingClick = false;
        private float m_timeToWait = 0.0f;

        // Awake
        private void Awake()
        {
            m_isHoldingClick = false;
            m_timeToWait = 0.0f;
        }

        // Use this for initialization
        private void Start()
        {
            // Cached once here. Each may be null when that component is absent, which the handlers
            // check before use.
            m_button = GetComponent<Button>();
            m_nightmareButton = GetComponent<NightmareButton>();
            m_image = GetComponent<Image>();
        }

        // Update is called once per frame
        private void Update()
        {
            if (m_timeToWait > 0.0f)
            {
                m_timeToWait -= Time.deltaTime;
                // Clamps at zero so the next += 0.5f gives a full half second, not one shortened
                // by the frame's overshoot.
                if (m_timeToWait < 0.0f)
                {
                    m_timeToWait = 0.0f;
                }
            }
        }

        // OnPointerDown
        public void OnPointerDown(PointerEventData data)
        {
            // During the cooldown a press is ignored entirely and does not even mark a hold: a
            // press 0.3 s after a played sound does nothing, while one at 0.6 s counts.
            if (m_timeToWait <= 0.0f)
            {
                m_isHoldingClick = true;

                if (soundType == SoundType.Click &&
                   m_button != null &&
                   m_button.interactable)
                {
                    SoundManager.Instance.PlaySound(soundId);
                    m_timeToWait += 0.5f;
                }
            }
        }

        // OnPointerUp
        public void OnPointerUp(PointerEventData data)
        {
            if (m_timeToWait <= 0.0f && m_isHoldingClick)
            {
                m_isHoldingClick = false;

                // The branches are tried in order and only the first match plays: an interactable
                // Button, else an active NightmareButton that is not selected, else an Image that
                // is a raycast target.
                if (soundType == SoundType.Release)
                {
                    if (m_button != null &&
                       m_button.interactable)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                    else if (m_nightmareButton != null && m_nightmareButton.isActiveAndEnabled && !m_nightmareButton.IsSelected)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                    else if (m_image != null && m_image.raycastTarget)
                    {
                        SoundManager.Instance.PlaySound(soundId);
                        m_timeToWait += 0.5f;
                    }
                }
            }
        }

        // OnPointerExit
        public void OnPointerExit(PointerEventData data)
        {
            m_isHoldingClick = false;
        }
    }
}
