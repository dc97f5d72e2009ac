/*
 * Runs the rally-denizen window. The constructor builds the hidden rally prefab, grays out the
 * choices the passed conditions forbid and subscribes to game events. Execute flies the card in a
 * spinning curve onto the rally point over a darkened background, fades in the choices and places
 * the title and description around the card. Selection events make location cards in hand or the
 * discard pile glow as targets. Either resolution event fades the choices out, restores hand
 * dragging, destroys the components and signals completion. Update ties the buttons to
 * canClickPopup, and Dispose removes the five subscriptions.
 */
using System.Collections;
using System.Collections.Generic;
using Common;
using Common.DesignPattern;
using Common.MultiResolution;
using Common.Sound;
using DG.Tweening;
using Game.GameCommon;
using Game.GameEvents;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers
{
    /// <summary>
    /// Handler to process the Rally Denizen event
    /// </summary>
    public class RallyHandler : WindowEventHandler
    {
        /// <summary>
        /// Durations are in seconds and are scaled by AnimationSpeedManager where used.
        /// KILL_ANIMATION_TIME is both the pause after the card lands and the length of the closing
        /// background fade and destroy delay.
        /// </summary>
        private const float CURVED_TRANSITION_TIME = 1f;
        private const float BUTTON_FADE_IN_TIME = 1f;
        private const float KILL_ANIMATION_TIME = 1.2f;

        private Transform m_card;
        private Transform m_hand;
        private Transform m_deck;
        private Transform m_discard;
        private Transform[] m_openedDoors;

        private Transform m_rallyBackground;
        private Transform m_rallyWindow;
        private Transform m_rallyComponents;
        private Transform m_rallyChoices;
        private Transform m_rallyDenizen;

        private NightmareButton m_discardButton;
        private NightmareButton m_rallyButton;

        private Image m_discardImage;
        private Image m_rallyImage;

        private LocalizeText m_titleLabel;
        private LocalizeText m_descLabel;

        /// <summary>
        /// Marks a disabled choice: DisableZone paints it and Update compares against it, so a
        /// grayed button is never re-enabled by canClickPopup.
        /// </summary>
        private readonly Color TRANSPARENT_GRAY = new Color(.5f, .5f, .5f, .5f);

        public RallyHandler(Canvas canvas,
                            Transform card,
                            Transform hand,
                            Transform deck,
                            Transform discard,
                            Transform[] openedDoors,
                            List<bool> conditions,
                            StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            // Fields must be set before CreateRallyComponents, which reads m_canvas and m_card.
            // SetChoiceConditions must follow it, because the buttons and images are only assigned
            // there.
            m_canvas = canvas;
            m_card = card;
            m_hand = hand;
            m_deck = deck;
            m_openedDoors = openedDoors;
            m_discard = discard;

            CreateRallyComponents();
            SetChoiceConditions(conditions);

            // Both resolution events go to OnResolveDenizen, each taking the overload that matches
            // its delegate. Dispose has to remove exactly these five handlers, or the static
            // events keep calling this handler after it is finished.
            GameEventManager.OnSelectRallyDenizen += OnSelectRallyDenizen;
            GameEventManager.OnSelectDiscardDenizen += OnSelectDiscardDenizen;

            GameEventManager.OnRallyDenizenWithCard += OnResolveDenizen;
            GameEventManager.OnDiscardDenizen += OnResolveDenizen;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;
        }

        public override void Dispose()
        {
            GameEventManager.OnSelectRallyDenizen -= OnSelectRallyDenizen;
            GameEventManager.OnSelectDiscardDenizen -= OnSelectDiscardDenizen;

            GameEventManager.OnRallyDenizenWithCard -= OnResolveDenizen;
            GameEventManager.OnDiscardDenizen -= OnResolveDenizen;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            // Stored so AnimateRallyKill can report completion once the window is gone.
            EventHandled = eventHandledDelegate;

            StartCoroutine(AnimateNightmare());
        }

        public override void Update()
        {
            if (m_subEventHandler != null)
            {
                m_subEventHandler.Update();
            }

            // After AnimateRallyKill destroys the components, Unity's overloaded null comparison
            // makes this false, so the destroyed buttons are no longer touched.
            if (m_rallyComponents != null)
            {
                // Grayed choices stay disabled; the other choices are enabled and disabled along
                // with canClickPopup.
                if (m_discardImage.color != TRANSPARENT_GRAY)
                {
                    m_discardButton.enabled = canClickPopup;
                }

                if (m_rallyImage.color != TRANSPARENT_GRAY)
                {
                    m_rallyButton.enabled = canClickPopup;
                }
            }
        }

        private IEnumerator AnimateNightmare()
        {
            yield return StartCoroutine(WaitFor(0.25f));
            SoundManager.Instance.PlaySound(SoundId.NightmareAppear);
            yield return StartCoroutine(WindowTransitionMove());
            SoundManager.Instance.PlaySound(SoundId.NightmareBackground);
            canClickPopup = true;
            m_rallyComponents.gameObject.SetActive(true);
            // Fades the choices in with scale held at one. AnimateAlphaAndScale also turns on
            // their raycast blocking at the end, so the buttons only take clicks once fully shown.
            yield return StartCoroutine(AnimateAlphaAndScale(m_rallyChoices, BUTTON_FADE_IN_TIME, 0f, 1f, Vector3.one, Vector3.one));
            // The label containers are briefly parented to the card so the offsets are in the
            // card's local space. They are then returned with their world position kept (the
            // SetParent default), which leaves the title above the card and the description below
            // it: 360 up and 360 down in portrait, 220 up and 240 down in landscape.
            var originalParent = m_titleLabel.transform.parent.parent;
            var shiftTitle = 0f;
            var shiftDesc = 0f;
            if (DeviceInfo.Instance.Orientation == Orientation.Portrait)
            {
                shiftTitle = 360f;
                shiftDesc = -360f;
            }
            else
            {
                shiftTitle = 220f;
                shiftDesc = -240f;
            }
            m_titleLabel.transform.parent.SetParent(m_card);
            m_titleLabel.transform.parent.localPosition = new Vector3(0f, shiftTitle, 0f);
            m_titleLabel.transform.parent.localScale = Vector3.one;
            m_descLabel.transform.parent.SetParent(m_card);
            m_descLabel.transform.parent.localPosition = new Vector3(0f, shiftDesc, 0f);
            m_descLabel.transform.parent.localScale = Vector3.one;
            m_titleLabel.transform.parent.SetParent(originalParent);
            m_descLabel.transform.parent.SetParent(originalParent);
            m_titleLabel.transform.parent.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            m_descLabel.transform.parent.GetComponent<CanvasGroup>().DOFade(1f, 1f);
            // Only now may the discard drop zone be clicked; ResolveDenizen turns it off again.
            m_discard.parent.GetComponent<DropZone>().CanClickZone = true;
        }

        private IEnumerator WaitFor(float time)
        {
            // Elapsed time is checked with <= against the time scaled by AnimationSpeedManager, so
            // even a zero wait lasts at least one frame.
            float startTime = Time.time;
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(time))
            {
                yield return null;
            }
        }

        private IEnumerator WindowTransitionMove()
        {
            // The background darkening runs alongside the flight and is not awaited.
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0), 5));
            yield return StartCoroutine(CurvedNightmareAnimation(m_rallyDenizen));
            yield return WaitFor(KILL_ANIMATION_TIME);
        }


        private IEnumerator AnimateAlphaAndScale(Transform animatedTransform, float time, float startAlpha, float endAlpha, Vector3 startScale, Vector3 endScale)
        {
            // The target is activated first so a hidden object is visible before its fade starts.
            // Alpha goes through the CanvasGroup when there is one, otherwise through the
            // CanvasRenderer.
            animatedTransform.gameObject.SetActive(true);
            CanvasGroup canvasGroup = animatedTransform.GetComponent<CanvasGroup>();
            CanvasRenderer canvasRenderer = animatedTransform.GetComponent<CanvasRenderer>();

            if (canvasGroup != null)
            {
                canvasGroup.alpha = startAlpha;
            }
            else
            {
                canvasRenderer.SetAlpha(startAlpha);
            }

            float timeValue = 0f;
            float startTime = Time.time;
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(time))
            {
                timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(time);
                // Smoothstep easing: progress 0.25 becomes 0.0625 × 2.5 = 0.15625 and 0.5 stays
                // 0.5, so motion starts and ends slowly.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                animatedTransform.localScale = Vector3.Lerp(startScale, endScale, timeValue);

                if (canvasGroup != null)
                {
                    canvasGroup.alpha = Mathf.Lerp(startAlpha, endAlpha, timeValue);
                }
                else
                {
                    canvasRenderer.SetAlpha(Mathf.Lerp(startAlpha, endAlpha, timeValue));
                }

                yield return null;
            }

            // The loop can exit with progress short of 1, so the end alpha is set exactly.
            if (canvasGroup != null)
            {
                canvasGroup.alpha = endAlpha;
            }
            else
            {
                canvasRenderer.SetAlpha(endAlpha);
            }

            // A fade ending at 0.9 or more lets the group take clicks. A fade-out to 0 blocks
            // none, so hidden choices can't be pressed.
            if (canvasGroup != null)
            {
                canvasGroup.blocksRaycasts = endAlpha >= .9f;
            }
        }

        private IEnumerator AnimateRallyKill(float animTime)
        {
            yield return WaitFor(animTime);
            // Completion is reported only after the components are destroyed, and only if Execute
            // supplied a callback. The window-animation-done event is dispatched before the
            // callback runs.
            GameObject.Destroy(m_rallyComponents.gameObject);
            if (EventHandled != null)
            {
                GameEventManager.DispatchWindowAnimationDone();
                EventHandled();
            }
        }

        private IEnumerator CurvedNightmareAnimation(Transform placeholder)
        {
            float speed = 600;
            Vector3 startPos = m_card.position;
            Vector3 endPos = placeholder.position;
            // These are the Bezier control points. The first is the world origin when the card's
            // slot is among the first three siblings, and otherwise the point at the screen width
            // on x. The second is at half the screen width, which bends the path from the card to
            // the placeholder.
            Vector3 transit1 = m_card.parent.GetSiblingIndex() < 3 ? new Vector3(0, 0, 0) : new Vector3(DeviceInfo.Instance.ScreenSize.x, 0, 0);
            Vector3 transit2 = new Vector3(DeviceInfo.Instance.ScreenSize.x / 2, 0, 0);

            // Spins the card three full turns (1080°) over the same scaled duration. The tween is
            // tagged so it can be completed by id afterwards.
            m_card.DORotate(new Vector3(0, 0, 1080), AnimationSpeedManager.GetModifiedTime(CURVED_TRANSITION_TIME), RotateMode.FastBeyond360).SetId("m_card.DORotate");

            float timeValue = 0f;
            float startTime = Time.time;
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(CURVED_TRANSITION_TIME))
            {
                timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(CURVED_TRANSITION_TIME);
                m_card.position = CalculateCubicBezierPoint(startPos, transit1, transit2, endPos, timeValue);
                yield return null;
            }
            // Killing with complete set to true snaps the rotation to its end value. The position
            // is set exactly because the last frame's t may be under 1.
            DG.Tweening.DOTween.Kill("m_card.DORotate", true);
            m_card.position = endPos;
            Debug.Log(m_card.position);
        }

        private Vector3 CalculateCubicBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
        {
            // Cubic Bezier in Bernstein form: u³p0 + 3u²t p1 + 3ut² p2 + t³p3. At t = 0.5 the
            // weights are 0.125, 0.375, 0.375 and 0.125; t = 0 returns p0 and t = 1 returns p3.
            float u = 1 - t;
            float tt = t * t;
            float uu = u * u;
            float uuu = uu * u;
            float ttt = tt * t;

            Vector3 p = uuu * p0;
            p += 3 * uu * t * p1;
            p += 3 * u * tt * p2;
            p += ttt * p3;

            return p;
        }

        private void CreateRallyWindow()
        {
            m_rallyWindow = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("RallyWindow")).transform;
            m_rallyWindow.name = "RallyWindow";
            m_rallyWindow.SetParent(m_canvas.transform.GetChild(0));
            m_rallyWindow.localScale = Vector3.zero;
            m_rallyWindow.localPosition = new Vector2(0f, MultiResolutionConstants.NightmareWindowPositionModifier);
            m_rallyWindow.gameObject.SetActive(true);
            RectTransform rt = m_rallyWindow.GetComponent<RectTransform>();
            rt.sizeDelta = MultiResolutionConstants.NightmareWindowSize;
            m_rallyWindow.SetSiblingIndex(m_hand.GetSiblingIndex());
        }

        private void CreateRallyComponents()
        {
            // Created inactive under the canvas's first child and activated later by
            // AnimateNightmare. Scale, position and size come from MultiResolutionConstants.
            m_rallyComponents = GameObject.Instantiate(ResourcesManager.Instance.GetPrefabByName("RallyComponents")).transform;
            m_rallyComponents.name = "RallyComponents";
            m_rallyComponents.SetParent(m_canvas.transform.GetChild(0));
            m_rallyComponents.localScale = MultiResolutionConstants.NightmareComponentsScale;
            m_rallyComponents.localPosition = new Vector2(0f, MultiResolutionConstants.NightmareWindowPositionModifier);
            m_rallyComponents.gameObject.SetActive(false);
            RectTransform rt = m_rallyComponents.GetComponent<RectTransform>();
            rt.sizeDelta = MultiResolutionConstants.NightmareWindowSize;

            m_rallyChoices = m_rallyComponents.Find("Choices");
            // Looked up by name in the whole scene, so an object named DenizenRallyPoint must
            // exist when the handler is built, or .transform on the null result throws.
            m_rallyDenizen = GameObject.Find("DenizenRallyPoint").transform;
            m_rallyChoices.localScale = MultiResolutionConstants.NightmareChoicesScale;
            m_rallyChoices.GetComponent<RectTransform>().anchorMin = MultiResolutionConstants.RallyChoicesAnchorMin;
            m_rallyChoices.GetComponent<RectTransform>().anchorMax = MultiResolutionConstants.RallyChoicesAnchorMax;
            m_rallyChoices.Find("Smoke").localScale = MultiResolutionConstants.NightmareSmokeScale;
            // Clicks are blocked until the fade-in in AnimateNightmare turns them back on.
            m_rallyChoices.GetComponent<CanvasGroup>().blocksRaycasts = false;

            m_titleLabel = m_rallyComponents.Find("Choices").Find("Title").Find("TitleLabel").GetComponent<LocalizeText>();
            // The description container is picked by orientation name (for example
            // DescriptionPortrait) and activated.
            m_descLabel = m_rallyComponents.Find("Choices").Find("Description" + DeviceInfo.Instance.Orientation.ToString()).Find("DescriptionLabel").GetComponent<LocalizeText>();
            m_descLabel.transform.parent.gameObject.SetActive(true);

            // Sets the localization keys by card type; any other type keeps the prefab's keys.
            // Refresh then applies them.
            switch (m_card.GetComponent<CardIdentity>().Identity.Type)
            {
                case CardType.Architect:
                    m_titleLabel.LocalizationKey = "DenizenArchitectName";
                    m_descLabel.LocalizationKey = "DenizenArchitectShortInfo";
                    break;
                case CardType.Cyclobot:
                    m_titleLabel.LocalizationKey = "DenizenCyclobotName";
                    m_descLabel.LocalizationKey = "DenizenCyclobotShortInfo";
                    break;
                case CardType.SquirrelSpies:
                    m_titleLabel.LocalizationKey = "DenizenSquirrelSpiesName";
                    m_descLabel.LocalizationKey = "DenizenSquirrelSpiesShirtInfo";
                    break;
                case CardType.HarpoonHunter:
                    m_titleLabel.LocalizationKey = "DenizenHarpoonHunterName";
                    m_descLabel.LocalizationKey = "DenizenHarpoonHunterInfoShort";
                    break;
                case CardType.HammerBird:
                    m_titleLabel.LocalizationKey = "DenizenHammerbirdName";
                    m_descLabel.LocalizationKey = "DenizenHammerbirdShortInfo";
                    break;
                case CardType.ChromaticChaos:
                    m_titleLabel.LocalizationKey = "DenizenChromaticChaosName";
                    m_descLabel.LocalizationKey = "DenizenChromaticChaosShortInfo";
                    break;
                case CardType.Mirror:
                    m_titleLabel.LocalizationKey = "DenizenMirrorName";
                    m_descLabel.LocalizationKey = "DenizenMirrorShortInfo";
                    break;
                case CardType.TreasureKeeper:
                    m_titleLabel.LocalizationKey = "DenizenTreasureKeeperName";
                    m_descLabel.LocalizationKey = "DenizenTreasureKeeperShortInfo";
                    break;
            }
            m_titleLabel.Refresh();
            m_descLabel.Refresh();


            // Both labels start invisible and are faded in by AnimateNightmare once placed.
            m_titleLabel.transform.parent.GetComponent<CanvasGroup>().alpha = 0f;
            m_descLabel.transform.parent.GetComponent<CanvasGroup>().alpha = 0f;

            SetNightmareButtons();
        }

        private void SetNightmareButtons()
        {
            // Must run before SetChoiceConditions and Update, which use these four references.
            m_discardButton = m_rallyChoices.Find("IconDiscard").GetComponent<NightmareButton>();
            m_rallyButton = m_rallyChoices.Find("IconRally").GetComponent<NightmareButton>();
            m_discardImage = m_discardButton.GetComponent<Image>();
            m_rallyImage = m_rallyButton.GetComponent<Image>();
        }

        public void CreateRallyDenizenSelector()
        {
            // Only non-dead-end location cards in hand become rally targets. Each one glows and
            // has dragging disabled so it is clicked rather than dragged.
            // ReactivateRemainingLocations undoes this with the same filter, so the two filters
            // must stay in step.
            foreach (Transform slot in m_hand)
            {
                if (slot.transform.childCount > 0)
                {
                    CardIdentity cid = slot.GetComponentInChildren<CardIdentity>();

                    if (cid != null)
                    {
                        Transform card = cid.transform;
                        if (CardHelper.IsLocation(cid.Identity) && !CardHelper.IsDeadEnd(cid.Identity))
                        {
                            Glower.Spawn(card, GlowerType.Card, ClickableGlowType.RallyDenizen);
                            card.GetComponent<HandDraggable>().enabled = false;
                        }
                    }
                }
            }
        }

        public void CreateDiscardSelector()
        {
            // Moving the glower to the last sibling position draws it above the discard pile's
            // other children.
            Glower.Spawn(m_discard, GlowerType.Discard, ClickableGlowType.DiscardDenizen).transform.SetAsLastSibling();
        }

        private void SetChoiceConditions(List<bool> conditions)
        {
            // conditions[0] allows discarding and conditions[1] allows rallying, so the list needs
            // at least two entries.
            if (!conditions[0])
            {
                DisableZone(m_discardButton, m_discardImage);
            }
            if (!conditions[1])
            {
                DisableZone(m_rallyButton, m_rallyImage);
            }
        }

        private void DisableZone(NightmareButton button, Image img)
        {
            // Grays both the button image and its first child's image, then disables the button.
            img.color = TRANSPARENT_GRAY;
            img.transform.GetChild(0).GetComponent<Image>().color = TRANSPARENT_GRAY;
            button.enabled = false;
        }

        #region RallyComponents
        /// <summary>
        /// Triggers the process of selection of rally denizen
        /// </summary>
        public void OnSelectRallyDenizen()
        {
            // Clearing first removes the other choice's glowers, so switching choices leaves only
            // one set of targets.
            Glower.ClearGlowers();
            CreateRallyDenizenSelector();
        }

        /// <summary>
        /// Triggers the process of selection of discard denizen
        /// </summary>
        public void OnSelectDiscardDenizen()
        {
            Glower.ClearGlowers();
            CreateDiscardSelector();
        }

        /// <summary>
        /// Resolves the process of the denizen that was chosen, and resolves the window
        /// </summary>
        public void OnResolveDenizen()
        {
            StartCoroutine(ResolveDenizen());
        }

        /// <summary>
        /// Resolves the process of the denizen, passing card to the rally, and resolves the window
        /// </summary>
        public void OnResolveDenizen(CardId cardId)
        {
            StartCoroutine(ResolveDenizen());
        }

        /// <summary>
        /// Resolve denizen and destroy components of the window
        /// </summary>
        private IEnumerator ResolveDenizen()
        {
            // Discard-zone clicks stop and hand dragging is restored before the choices fade out.
            // The background fade and the destroy then run side by side for KILL_ANIMATION_TIME.
            SoundManager.Instance.StopSound(.4f);
            SoundManager.Instance.PlaySound(SoundId.NightmareDying);
            Glower.ClearGlowers();
            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;
            ReactivateRemainingLocations();
            yield return StartCoroutine(AnimateAlphaAndScale(m_rallyChoices, 1f, 1f, 0f, Vector3.one, Vector3.one));
            StartCoroutine(HideDarkbackground(KILL_ANIMATION_TIME));
            StartCoroutine(AnimateRallyKill(KILL_ANIMATION_TIME));
        }

        /// <summary>
        /// Reactivates the hand draggable of the remaining not dead-end locations on the hand
        /// </summary>
        private void ReactivateRemainingLocations()
        {
            foreach (Transform slot in m_hand.transform)
            {
                if (slot.transform.childCount > 0)
                {
                    CardIdentity cid = slot.GetComponentInChildren<CardIdentity>();

                    if (cid != null)
                    {
                        Transform card = cid.transform;
                        if (CardHelper.IsLocation(cid.Identity) && !CardHelper.IsDeadEnd(cid.Identity))
                        {
                            card.GetComponent<HandDraggable>().enabled = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
