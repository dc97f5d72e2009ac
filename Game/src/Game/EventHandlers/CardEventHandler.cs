/*
 * Card animations shared by event handlers, run as coroutines through the start delegate passed to
 * the base class. The timed loops recompute their duration through
 * AnimationSpeedManager.GetModifiedTime on every frame and end by snapping to the final value.
 * MoveCardOnDeck destroys the card when it finishes, and SwitchCardSideToBack, started alongside
 * it, handles that card disappearing.
 */
using System.Collections;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;
using Common.Sound;

namespace Game.EventHandlers {
    public abstract class CardEventHandler : EventHandler {
        public CardEventHandler(StartCoroutineDelegate startCoroutine)
                                            : base(startCoroutine) { }

        protected IEnumerator SetColorBackToWhite(Transform card, float animTime) {
            CanvasRenderer canvasRenderer = card.GetComponent<CanvasRenderer>();
            Color startColor = canvasRenderer.GetColor();
            float startTime = Time.time;
            while ((Time.time - startTime) <= AnimationSpeedManager.GetModifiedTime(animTime)) {
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(animTime);
                canvasRenderer.SetColor(Color.Lerp(startColor, Color.white, timeValue));
                yield return null;
            }
            canvasRenderer.SetColor(Color.white);
        }

        protected IEnumerator MoveCardOnDeck(Transform card, Transform deck, float animTime, bool underDeck = false) {
            // The sound is scheduled 0.65 s ahead, regardless of animTime.
            SoundManager.Instance.PlayDelayed(SoundId.CardOnDeck, 0.65f);
            card.SetParent(deck.parent);
            if (underDeck) {
                // With underDeck, the card becomes the first sibling, so it is drawn beneath the
                // deck and the rest.
                card.SetSiblingIndex(0);
            }

            Vector3 startPosition = card.position;
            Vector3 startRotation = card.eulerAngles;
            // The euler angles are lerped toward 180° about y, so the card turns over while it
            // travels.
            Vector3 endRotation = new Vector3(0, 180, 0);
            RectTransform startRect = card.GetComponent<RectTransform>();
            RectTransform endRect = deck.GetComponent<RectTransform>();
            Vector2 startSize = card.GetComponent<RectTransform>().rect.size;

            float startTime = Time.time;
            while ((Time.time - startTime) <= AnimationSpeedManager.GetModifiedTime(animTime)) {
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(animTime);
                card.position = Vector3.Lerp(startPosition, deck.position, timeValue);
                card.eulerAngles = Vector3.Lerp(startRotation, endRotation, timeValue);
                startRect.sizeDelta = Vector2.Lerp(startSize, endRect.sizeDelta, timeValue);
                yield return null;
            }
            card.position = deck.position;
            startRect.sizeDelta = endRect.rect.size;

            card.SetParent(deck);
            // A deck Image that is fully clear is made white once a card arrives on it.
            if (deck.GetComponent<Image>().color == Color.clear) {
                deck.GetComponent<Image>().color = Color.white;
            }

            // The card is gone after this, so callers must not use it afterwards.
            GameObject.Destroy(card.gameObject);
        }

        protected IEnumerator SwitchCardSideToBack(Transform card) {
            // Waits until the y component of the card's rotation quaternion exceeds
            // ROTATION_MAGIC_VALUE during the flip, or until the card is destroyed. In that case
            // the sprite lookup on the destroyed card fails and the empty catch discards the
            // error.
            while (card != null && card.rotation.y <= ROTATION_MAGIC_VALUE) {
                yield return null;
            }
            try {
                card.GetComponent<Image>().sprite = ResourcesManager.Instance.GetSpriteByName("CardBackReversed");
            } catch { }
        }

        /// <summary>
        /// Waits for the modified drawTime times nextDrawRatio; for example, if GetModifiedTime
        /// returns 1 for 1, drawTime 1 with a ratio of 0.5 waits 0.5 s.
        /// </summary>
        protected IEnumerator FireNextDraw(float drawTime, float nextDrawRatio) {
            float startTime = Time.time;
            while ((Time.time - startTime) <= AnimationSpeedManager.GetModifiedTime(drawTime) * nextDrawRatio) {
                yield return null;
            }
        }
    }
}
