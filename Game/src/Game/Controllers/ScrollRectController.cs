using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using Common.Sound;

namespace Game.Controllers
{
    /// <summary>
    /// Controls the scroll effect in the labyrinth.
    /// </summary>
    public class ScrollRectController : MonoBehaviour
    {
        private const float ANIMATION_TIME = 0.75f;
        ScrollRect m_labyrinthScrollRect;

        /// <summary>
        /// Forced initializations of fields, and sets the scroll rect at its end position.
        /// </summary>
        void Start()
        {
            m_labyrinthScrollRect = GetComponent<ScrollRect>();
            m_labyrinthScrollRect.horizontalNormalizedPosition = 1.0f;
        }

        /// <summary>
        /// Starts the scrolling process.
        /// </summary>
        public void MoveScrollRect()
        {
            StartCoroutine(ScrollSlowly());
        }

        /// <summary>
        /// Handles the animation of scrolling through the labyrinth.
        /// </summary>
        IEnumerator ScrollSlowly()
        {
            float startValue = 0.0f;
            float midValue = 0.5f;
            float endValue = 1.0f;

            // Child count of the labyrinth content is sampled so the scroll waits for a new item
            // to appear.
            int labyrinthNumberOfChild = transform.GetChild(0).GetChild(0).childCount;

            // The ScrollRect is disabled so user drag and inertia cannot fight the scripted
            // movement.
            m_labyrinthScrollRect.enabled = false;

            // This waits with no timeout: if the child count never changes, the scroll never
            // starts and the ScrollRect stays disabled.
            while (labyrinthNumberOfChild == transform.GetChild(0).GetChild(0).childCount)
            {
                yield return new WaitForEndOfFrame();
            }

            // If the current state is 0.0f or 0.5f then set the new state as
            // 0.001f or 0.501f, the decimal number does not matter, it is just shifting
            // the current state so the original effect has a proper starting point.
            if (m_labyrinthScrollRect.horizontalNormalizedPosition == startValue ||
                m_labyrinthScrollRect.horizontalNormalizedPosition == midValue)
            {
                // A position of exactly 0 or 0.5 is nudged so the next check treats it as a valid
                // starting point and plays the sound.
                m_labyrinthScrollRect.horizontalNormalizedPosition += 0.001f;
            }

            // If the current state is not 0.0f and not 0.5f and not 1.0f then
            // make current state the starting point and then play the scroll sound.
            if (m_labyrinthScrollRect.horizontalNormalizedPosition != endValue  &&
                m_labyrinthScrollRect.horizontalNormalizedPosition != midValue &&
                m_labyrinthScrollRect.horizontalNormalizedPosition != startValue)
            {
                // When the view is already at 1 this is skipped, so the tween runs from 0 to 1
                // with no sound.
                startValue = m_labyrinthScrollRect.horizontalNormalizedPosition;
                SoundManager.Instance.PlaySound(SoundId.LabyrinthMove);
            }

            float startTime = Time.time;
            while ((Time.time - startTime) <= ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / ANIMATION_TIME;
                // Smoothstep easing: at t = 0.5 the value stays 0.5, at t = 0.25 it becomes about
                // 0.156.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                m_labyrinthScrollRect.horizontalNormalizedPosition = Mathf.Lerp(startValue, endValue, timeValue);
                yield return null;
            }

            // The end position is snapped, since the last frame of the loop may stop short of it.
            m_labyrinthScrollRect.horizontalNormalizedPosition = endValue;

            m_labyrinthScrollRect.enabled = true;
        }
    }
}
