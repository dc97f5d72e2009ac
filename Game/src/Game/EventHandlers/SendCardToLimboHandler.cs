/*
 * Moves a card to limbo. A card coming from the opened doors first plays a relock animation in its
 * slot. After a short pause the card is moved to the limbo transform and the completion callback
 * runs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Common.Sound;

namespace Game.EventHandlers
{
    /// <summary>
    /// Handler to process the sending card to limbo
    /// </summary>
    public class SendCardToLimboHandler : CardEventHandler
    {
        private const float WAIT_TIME = 0.25f;
        private const float ANIMATION_TIME = 0.7f;
        private const float DOOR_FADING_ANIMATION_TIME = 0.7f;
        private readonly Color GRAYED_OUT_DOOR_COLOR = new Color(.5f, .5f, .5f, .5f);

        private Transform m_card;
        private Transform m_limbo;
        private bool m_fromOpenedDoors;

        public SendCardToLimboHandler(Transform card, 
                                      Transform limbo,
                                      bool fromOpenedDoors,
                                      StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_card = card;
            m_limbo = limbo;
            m_fromOpenedDoors = fromOpenedDoors;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;

            StartCoroutine(SendCardToLimbo());
        }

        public override void Update()
        {
        }

        private IEnumerator SendCardToLimbo()
        {
            if (m_fromOpenedDoors)
            {
                // The card's current parent is its door slot, which the relock grays out.
                yield return StartCoroutine(RelockAnimation(m_card, m_card.transform.parent));
            }
            yield return StartCoroutine(ShowCardInHand());
            yield return StartCoroutine(MoveCardToDestination(m_card, m_limbo, ANIMATION_TIME));
            
            if (EventHandled != null)
            {
                EventHandled();
            }
        }

        /// <summary>
        /// Coroutine that waits briefly for the card to appear in hand
        /// </summary>
        private IEnumerator ShowCardInHand()
        {
            float startTime = Time.time;
            // A fixed 0.25 s wait that is not passed through AnimationSpeedManager, unlike the
            // other timings.
            while (Time.time - startTime <= WAIT_TIME)
            {
                yield return null;
            }
        }

        private IEnumerator RelockAnimation(Transform door, Transform slot)
        {
            // The lock sound starts 0.2 s into the 0.7 s fade.
            SoundManager.Instance.PlayDelayed(SoundId.DoorLock, .2f);
            Vector2 startSize = new Vector2(0, 0);
            Color slotStartColor = slot.GetComponent<Image>().color;

            // Taken out of layout so its size can grow from zero to the slot's size without the
            // layout group overriding it. Meanwhile the slot's color moves toward half-transparent
            // gray while the card fades in.
            door.GetComponent<LayoutElement>().ignoreLayout = true;
            Image slotImage = slot.GetComponent<Image>();
            RectTransform slotRecTrans = slot.GetComponent<RectTransform>();
            CanvasGroup doorCanvasGroup = door.GetComponent<CanvasGroup>();
            RectTransform doorRecTrans = door.GetComponent<RectTransform>();

            float startTime = Time.time;
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(DOOR_FADING_ANIMATION_TIME))
            {
                // Progress runs from 0 to 1 over the scaled duration; halfway through, the card is
                // at alpha 0.5 and half the slot's size.
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(DOOR_FADING_ANIMATION_TIME);
                slotImage.color = Color.Lerp(slotStartColor, GRAYED_OUT_DOOR_COLOR, timeValue);
                doorCanvasGroup.alpha = Mathf.Lerp(0f, 1f, timeValue);
                doorRecTrans.sizeDelta = Vector2.Lerp(startSize, slotRecTrans.rect.size, timeValue);
                yield return null;
            }

            // After the loop only the slot color is set to its end value.
            slotImage.color = GRAYED_OUT_DOOR_COLOR;
        }
    }
}
