/*
 * Keeps a discard pile down to one card and strips that card of its drag, layout and identity
 * components, so it can no longer be dragged from the pile. Each frame, a single child that has
 * not been cleaned yet is cleaned. When more than one child is present, the oldest one at index 0
 * is destroyed and the next one is marked for cleaning and burning. The burning-circle flash plays
 * when a card lands on a pile that was empty on the first frame, and whenever a card replaces an
 * older one.
 */
using System.Collections;
using Common.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Game {
    public class DiscardPileCleaner : MonoBehaviour {
        [SerializeField]
        public Transform burningCircle;
        private bool m_isCardClean = false;
        private bool m_shouldBurn = false;
        private bool m_once = true;

        private void Update() {
            if (this.m_once) {
                // This is sampled only on the first Update, so a pile that already holds a card at
                // start is cleaned without the burn.
                this.m_shouldBurn = (this.transform.childCount == 0) ? true : false;
                this.m_once = false;
            }
            if (!this.m_isCardClean && this.transform.childCount == 1) {
                this.CleanCard();
                this.m_isCardClean = true;
                if (this.m_shouldBurn) {
                    this.StartCoroutine(this.BurningAnimation(0.3f));
                }
            }
            if (this.transform.childCount > 1) {
                // Destroy takes effect at the end of the frame, so the child count drops to one
                // and the remaining card is cleaned and burned on the next frame.
                Destroy(this.transform.GetChild(0).gameObject);
                this.m_isCardClean = false;
                this.m_shouldBurn = true;
            }
        }

        private void CleanCard() {
            Transform card = this.transform.GetChild(0);
            if (card.GetComponent<HandDraggable>() != null) {
                Destroy(card.GetComponent<HandDraggable>());
            }
            if (card.GetComponent<CanvasGroup>() != null) {
                Destroy(card.GetComponent<CanvasGroup>());
            }
            if (card.GetComponent<LayoutElement>() != null) {
                Destroy(card.GetComponent<LayoutElement>());
            }
            if (card.GetComponent<CardIdentity>() != null) {
                Destroy(card.GetComponent<CardIdentity>());
            }
        }

        private IEnumerator BurningAnimation(float animTime) {
            SoundManager.Instance.PlaySound(SoundId.CardBurn);
            this.burningCircle.gameObject.SetActive(true);
            CanvasRenderer canRen = this.burningCircle.GetComponent<CanvasRenderer>();
            float startTime = Time.time;
            // The duration goes through AnimationSpeedManager again on every frame.
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(animTime)) {
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(animTime);
                // The curve -3t²+3t is 0 at the start and at the end and peaks at 0.75 when t is
                // 0.5, so the circle brightens and then fades; Lerp from 0 to 1 passes the value
                // through unchanged.
                float alphaValue = -3 * Mathf.Pow(timeValue, 2) + 3 * timeValue;
                canRen.SetAlpha(Mathf.Lerp(0, 1, alphaValue));
                yield return null;
            }
            this.burningCircle.gameObject.SetActive(false);
        }
    }
}
