using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using Common.Sound;

namespace Game.Controllers
{
    /// <summary>
    /// Controls the limbo slots oscillation and their eyes winking.
    /// </summary>
    public class LimboController : MonoBehaviour
    {
        [SerializeField]
        private Transform m_limbo;
        [SerializeField]
        private Transform m_leftCorner;

        private List<Transform> m_oscillatingSlots;
        private float m_eyesWinkTimer;
        private int m_eyesCount;
        private int m_slotsAmount;

        private const float MIN_WINK_OCCURRENCE_TIME = 1.0f;
        private const float MAX_WINK_OCCURRENCE_TIME = 4.0f;
        private const float MIN_WINKING_TIME = 0.2f;
        private const float MAX_WINKING_TIME = 0.6f;
        private const float MIN_WAIT_BETWEEN_WINKING_TIME = 0.1f;
        private const float MAX_WAIT_BETWEEN_WINKING_TIME = 0.3f;

        /// <summary>
        /// Forced initializations of fields.
        /// </summary>
        private void Start()
        {
            m_oscillatingSlots = new List<Transform>();
            m_eyesWinkTimer = MAX_WINK_OCCURRENCE_TIME;
            m_eyesCount = (m_leftCorner.GetChild(1)).childCount;
        }

        /// <summary>
        /// Checks if there are new card slots to be
        /// created or removed, and handles the oscillation
        /// of the object that handles an oscillating slot.
        /// </summary>
        private void Update()
        {
            // Each frame reconciles at most one slot, so several slots added or removed together
            // are absorbed over that many frames.
            if (m_limbo.childCount < m_slotsAmount)
            {
                // Removal assumes the slot that vanished was the last one wrapped, matching the
                // list order built by AddOscillatingSlot.
                m_slotsAmount--;
                m_oscillatingSlots.RemoveAt(m_slotsAmount);
            }
            else if ((m_limbo.childCount > m_slotsAmount))
            {
                // The first unwrapped child sits at index m_slotsAmount, because each new wrapper
                // is moved to the front of the sibling list.
                Transform child = m_limbo.GetChild(m_slotsAmount);
                // A child that already carries an Oscillator is skipped, so nothing is wrapped
                // twice.
                if (child.GetComponent<Oscillator>() == null)
                {
                    AddOscillatingSlot(child);
                    // Phases must be spread before distances are set, and both depend on the new
                    // slot count.
                    UpdateSlotsPosition();
                    UpdateSlotsDistance();
                }
            }

            m_eyesWinkTimer = m_eyesWinkTimer - Time.deltaTime;
            if (m_eyesWinkTimer <= 0.0f)
            {
                // Only one wink runs at a time; while the first eye overlay is active the timer is
                // simply re-armed.
                if (!m_leftCorner.GetChild(0).GetChild(0).gameObject.activeSelf)
                {
                    StartCoroutine(EyeWink(SelectRandomEye()));
                }
                m_eyesWinkTimer = Random.Range(MIN_WINK_OCCURRENCE_TIME, MAX_WINK_OCCURRENCE_TIME);
            }
        }

        /// <summary>
        /// Creates an object that will contain the oscillation and a card slot,
        /// sets the hierarchy and list of slots
        /// </summary>
        /// <param name="card">Slot to be added to the oscillation.</param>
        private void AddOscillatingSlot(Transform card)
        {
            Transform cardHandler = new GameObject().transform;
            cardHandler.name = "OscillatingSlot" + m_slotsAmount;
            cardHandler.SetParent(m_limbo);
            cardHandler.position = m_limbo.position;
            cardHandler.localScale = m_limbo.localScale;
            cardHandler.gameObject.AddComponent<Oscillator>();
            // Putting the wrapper first keeps every not-yet-wrapped card after the wrappers.
            cardHandler.SetAsFirstSibling();
            card.SetParent(cardHandler);
            m_oscillatingSlots.Add(cardHandler);
            m_slotsAmount++;
        }

        /// <summary>
        /// Sets the spacing between each card slot.
        /// </summary>
        private void UpdateSlotsPosition()
        {
            Oscillator mainCard = m_oscillatingSlots[0].GetComponent<Oscillator>();
            // 6.28 is about 2π, so slots are phased evenly around one cycle; with 4 slots each is
            // offset by 1.57 from the previous.
            float slotsSpacing = 6.28f / m_oscillatingSlots.Count;
            for (int i = 0; i < m_oscillatingSlots.Count; i++)
            {
                Oscillator currentCard = m_oscillatingSlots[i].GetComponent<Oscillator>();
                if (currentCard != mainCard)
                {
                    currentCard.SetCounter(mainCard.Counter - slotsSpacing * i);
                }
            }
        }

        /// <summary>
        /// Sets the distance that a card slot will travel in the oscillation.
        /// </summary>
        private void UpdateSlotsDistance()
        {
            foreach (Transform card in m_oscillatingSlots)
            {
                card.GetComponent<Oscillator>().SetDistance(m_oscillatingSlots.Count);
            }
        }

        /// <summary>
        /// Selects one of the Limbo's eyes randomly.
        /// </summary>
        /// <returns> Eye that was selected.</returns>
        private Image SelectRandomEye()
        {
            // The int overload of Random.Range excludes the upper bound, so the last eye child is
            // never picked.
            int selectedEye = Random.Range(0, m_eyesCount - 1);
            return (m_leftCorner.GetChild(1).GetChild(selectedEye)).GetComponent<Image>();
        }

        /// <summary>
        /// Handles the animation of closing/opening an eye.
        /// </summary>
        /// <param name="eye"> Eye to be animated.</param>
        private IEnumerator EyeWink(Image eye)
        {
            eye.gameObject.SetActive(true);

            // Close eye
            float winkingTime = Random.Range(MIN_WINKING_TIME, MAX_WINKING_TIME);
            float startTime = Time.time;
            float timeValue;
            // The loop can exit before fillAmount reaches exactly 1 or 0, since the last frame may
            // fall short of winkingTime.
            while ((Time.time - startTime) <= winkingTime)
            {
                timeValue = (Time.time - startTime) / winkingTime;
                eye.fillAmount = Mathf.Lerp(0, 1, timeValue);
                yield return null;
            }

            yield return new WaitForSeconds(Random.Range(MIN_WAIT_BETWEEN_WINKING_TIME, MAX_WAIT_BETWEEN_WINKING_TIME));

            // Open eye
            winkingTime = Random.Range(MIN_WINKING_TIME, MAX_WINKING_TIME);
            startTime = Time.time;
            while (((Time.time - startTime) <= winkingTime))
            {
                timeValue = (Time.time - startTime) / winkingTime;
                eye.fillAmount = Mathf.Lerp(1, 0, timeValue);
                yield return null;
            }

            eye.gameObject.SetActive(false);
        }
    }
}
