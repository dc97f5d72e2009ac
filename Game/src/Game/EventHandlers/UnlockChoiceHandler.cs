/*
 * Runs the door-unlock choice for a freshly drawn door: the door card flies from the deck to a
 * popup listing key options, and the player drags it toward a key option or toward the limbo
 * symbol. The constructor builds the popup, shows the blackheads, records which hand keys match
 * the offered colors and subscribes to game events. Execute starts AnimateDoorDraw, which ends by
 * making the door draggable. From then on Update reads the door's position each frame to light
 * glows and shake or bounce elements. OnChoseToUnlock sends the choice and closes the popup, and
 * Update then finishes the event once the window reference is null.
 */
using Common;
using Common.Extensions;
using Common.Localization;
using Common.MultiResolution;
using Common.Sound;
using Common.TutorialManagement;
using Game.Controllers;
using Game.Controllers.Tutorial;
using Game.GameCommon;
using Game.GoogleAnalytics;
using ResourceManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;


namespace Game.EventHandlers
{
    /// <summary>
    /// Dispose must be called to remove the two GameEventManager subscriptions made in the
    /// constructor.
    /// </summary>
    public class UnlockChoiceHandler : WindowEventHandler
    {
        /// <summary>
        /// Seconds for the door's flight from the deck to its placeholder, and for the popup
        /// fade-in.
        /// </summary>
        private const float CARD_ANIMATION_TIME = 1.3f;
        private const float POPUP_FADING_TIME = 0.3f;

        /// <summary>
        /// m_keyElements, m_baseRotationValues and m_areKeysGlowing are parallel lists filled
        /// together in SetRelatedKey, so index i in each refers to the same hand key. ShakeElement
        /// relies on this to restore rotations.
        /// </summary>
        private List<Transform> m_keyElements = new List<Transform>();
        private List<Quaternion> m_baseRotationValues = new List<Quaternion>();
        private DenizenPanelController m_denizenPanel;
        private Transform m_gameElements;

        private Transform m_deck;
        private Transform m_hand;
        private Transform m_discard;
        private Transform m_limbo;
        private Transform m_doorElement;
        private Transform m_unlockChoiceWindow;
        private Transform m_keySymbol;
        private Transform m_limboSymbol;
        private Transform m_doorPlaceHolder;
        private List<Transform> m_blackheadKeys;
        /// <summary>
        /// Maps each blackhead to whether its bounce coroutine is running, so Update never starts a
        /// second bounce on a head that is still moving. m_blackheadKeys holds the same transforms
        /// in order, for iteration and for hiding them at the end.
        /// </summary>
        private Dictionary<Transform, bool> m_blackheads;
        private List<bool> m_areKeysGlowing = new List<bool>();

        private GameObject m_unlockChoiceController;

        /// <summary>
        /// While true, Update starts no new shakes or bounces.
        /// </summary>
        private bool m_animating = false;
        private bool m_canDrag = false;
        /// <summary>
        /// Flips after each finished shake, so successive shakes swing in opposite directions.
        /// </summary>
        private bool m_alternance = true;
        private bool m_isGlowing = false;
        private bool m_isLastCard = false;
        /// <summary>
        /// These remember the key option that last set the glows, so Update rebuilds glowers only
        /// when the nearest option changes. Resetting the color to None forces a rebuild when the
        /// door returns to the key zone.
        /// </summary>
        private CardColor m_lastGlowedColor = CardColor.None;
        private int m_lastGlowedTwinIndex = -1;

        private List<Transform> m_keySymbols = new List<Transform>();
        private List<Transform> m_chromaticChaosCards = new List<Transform>();

        private CardId m_doorId = CardId.None();

        /// <summary>
        /// CreateUnlockChoiceWindow has to run before CreateUnlockChoiceController, because the
        /// tutorial controller is handed m_unlockChoiceWindow.
        /// </summary>
        public UnlockChoiceHandler(Canvas canvas, DenizenPanelController denizenPanel, Transform hand, Transform deck,
            Transform discard, Transform limbo, CardId doorId, bool isLastCard, UnlockChoiceColors unlockChoiceColors,
            EventHandler.StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;
            m_denizenPanel = denizenPanel;
            // The canvas's first child holds the game elements: LeftCorner, the tutorial button
            // and the popup are all found or parented under it.
            m_gameElements = canvas.transform.GetChild(0);

            m_deck = deck;
            m_hand = hand;
            m_discard = discard;
            m_limbo = limbo;
            m_doorId = doorId;
            m_isLastCard = isLastCard;

            m_chromaticChaosCards = m_denizenPanel.GetCardTransformsOfType(CardType.ChromaticChaos);

            m_denizenPanel.Defocus();

            CreateUnlockChoiceWindow(unlockChoiceColors);

            m_blackheads = new Dictionary<Transform, bool>();
            m_blackheadKeys = new List<Transform>();
            // Each child of LeftCorner's first child is a blackhead. They are shown here, start
            // out not bouncing, and are hidden again in Update when the event ends.
            foreach (Transform t in m_gameElements.Find("LeftCorner").GetChild(0))
            {
                t.gameObject.SetActive(true);
                m_blackheads.Add(t, false);
                m_blackheadKeys.Add(t);
            }


            GameEventManager.OnChoseDoorUnlock += OnChoseToUnlock;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;

            if (GameSettings.Instance.IsTutorial)
            {
                /// For tutorial preview ONLY we need to create a even handler specific to tutorial
                /// Cleaver use should be expected
                CreateUnlockChoiceController();
                /// A specific tutorial handler, does not require dispose. We free the event to not interefere in the tutorial
                GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
            }

            // Collects the hand keys that can glow or shake; this uses only m_hand and the color
            // lists.
            SetRelatedKey(unlockChoiceColors);
        }

        /// <summary>
        /// Only removes the event subscriptions. Removing a handler that is no longer attached, as
        /// with OnShowDiscardPile in the tutorial, does nothing in C#.
        /// </summary>
        public override void Dispose()
        {
            GameEventManager.OnChoseDoorUnlock -= OnChoseToUnlock;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
        }
        /// <summary>
        /// The delegate stored here is what Update calls once the popup is gone. Until Execute
        /// runs, Update cannot finish the event.
        /// </summary>
        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(AnimateDoorDraw());
        }

        /// <summary>
        /// The sub-handler is updated first, on every frame, whatever state the popup is in.
        /// </summary>
        public override void Update()
        {
            if (m_subEventHandler != null)
            {
                m_subEventHandler.Update();
            }

            // A null window means the popup has been closed after a choice. The event is then
            // completed and its visuals are torn down.
            if (m_unlockChoiceWindow == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    foreach (Transform t in m_blackheadKeys)
                    {
                        t.gameObject.SetActive(false);
                    }
                    Glower.ClearGlowers();
                    EventHandled();
                }
            }
            else if (m_canDrag && canClickPopup)
            {
                // m_keySymbol is the first key option (see CreateUnlockChoiceWindow). Past its x
                // the door is in the key zone; left of the limbo symbol it is in the limbo zone;
                // anywhere between is neutral.
                if (m_doorElement.position.x > m_keySymbol.position.x)
                {
                    /// Finding the closer key
                    Transform closerKey = m_keySymbols[0];
                    for (int i = 1; i < m_keySymbols.Count; i++)
                    {
                        if (Mathf.Abs(m_keySymbols[i].position.y - m_doorElement.position.y) <
                            Mathf.Abs(closerKey.position.y - m_doorElement.position.y))
                        {
                            closerKey = m_keySymbols[i];
                        }
                    }
                    CardId closerKeyId = closerKey.GetComponent<CardIdentity>().Identity;
                    CardColor keyColor = closerKeyId.Color;

                    // Twin index encoding from CreateUnlockChoiceWindow: 0 plain, 1 treasured, 2
                    // chromatic, 3 treasured and chromatic.
                    bool isTreasured = (closerKeyId.TwinIndex == 1 || closerKeyId.TwinIndex == 3);
                    bool isChromatic = (closerKeyId.TwinIndex == 2 || closerKeyId.TwinIndex == 3);

                    // Rebuilding only on a change keeps glowers from being cleared and respawned
                    // on every frame.
                    if (keyColor != m_lastGlowedColor || closerKeyId.TwinIndex != m_lastGlowedTwinIndex)
                    {
                        Glower.ClearGlowers();
                        for (int i = 0; i < m_keyElements.Count; i++)
                        {
                            // A hand key glows when its color matches and its treasured state
                            // matches the option. Chromatic options also show the denizen panel
                            // and glow its chromatic chaos cards.
                            if (keyColor == m_keyElements[i].GetComponent<CardIdentity>().Identity.Color && isTreasured == CardHelper.IsTreasured(m_keyElements[i]))
                            {
                                Glower.Spawn(m_keyElements[i], GlowerType.Card);
                                m_areKeysGlowing[i] = true;
                            }
                            else
                            {
                                m_areKeysGlowing[i] = false;
                            }
                        }

                        if (isChromatic)
                        {
                            if (!m_denizenPanel.Shown)
                            {
                                m_denizenPanel.Show();
                            }

                            for (int i = 0; i < m_chromaticChaosCards.Count; i++)
                            {
                                Glower.Spawn(m_chromaticChaosCards[i], GlowerType.DenizenChromaticChaos);
                            }
                        }

                        m_lastGlowedColor = keyColor;
                        m_lastGlowedTwinIndex = closerKeyId.TwinIndex;
                    }
                }
                else if (m_doorElement.position.x < m_limboSymbol.position.x)
                {
                    // m_isGlowing keeps the limbo glow from being spawned again each frame while
                    // the door stays left of the limbo symbol.
                    if (!m_isGlowing)
                    {
                        Glower.Spawn(m_limbo, GlowerType.Limbo);
                        m_isGlowing = true;
                        m_lastGlowedColor = CardColor.None;
                    }
                }
                else
                {
                    // Neutral zone: every glow is cleared and the state is reset, so entering
                    // either zone again spawns fresh glows.
                    Glower.ClearGlowers();
                    for (int i = 0; i < m_keyElements.Count; i++)
                    {
                        m_areKeysGlowing[i] = false;
                    }
                    m_isGlowing = false;
                    m_lastGlowedColor = CardColor.None;
                }

                // The door's horizontal offset from the window's position drives the feedback.
                // Positive offsets shake the matching hand keys with strength growing with the
                // offset; negative offsets bounce idle blackheads, each by the offset varied
                // randomly by up to 15 percent.
                float difference = m_doorElement.position.x - m_unlockChoiceWindow.position.x;
                if (!m_animating)
                {
                    if (difference > 0)
                    {
                        for (int i = 0; i < m_keyElements.Count; i++)
                        {
                            StartCoroutine(ShakeElement(m_keyElements[i].parent, i, difference));
                        }
                    }
                    else if (difference < 0)
                    {
                        foreach (Transform head in m_blackheadKeys)
                        {
                            if (!m_blackheads[head])
                            {
                                float timeVariation = UnityEngine.Random.Range(0.85f, 1.15f);
                                StartCoroutine(AnimateBlackHead(head, -difference * timeVariation));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The element turns by shakingAngle and then back, each half taking rotationSpeed seconds.
        /// Example: screen width 1000 and difference 250 give 250/1000*30 = 7.5 degrees and 0.18 -
        /// 250/5000 = 0.13 s per half. Larger drags make wider and quicker shakes.
        /// </summary>
        private IEnumerator ShakeElement(Transform element, int index, float difference)
        {
            m_animating = true;
            float shakingAngle = difference / DeviceInfo.Instance.ScreenSize.x * 30f
                                                * (m_alternance ? 1 : -1);
            float rotationSpeed = 0.18f - difference / (5f * DeviceInfo.Instance.ScreenSize.x);

            Quaternion startRotation = element.rotation;
            Quaternion endRotation = element.rotation * Quaternion.Euler(0, 0, shakingAngle);

            float startTime = Time.time;

            while (Time.time - startTime <= rotationSpeed)
            {
                float timeValue = (Time.time - startTime) / rotationSpeed;
                element.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
                yield return null;
            }

            startRotation = endRotation;
            // The return half starts from the reached rotation. The final snap to the stored base
            // rotation removes the drift left because Lerp stops short of exactly 1.
            endRotation = element.rotation * Quaternion.Euler(0, 0, -shakingAngle);
            startTime = Time.time;
            while (Time.time - startTime <= rotationSpeed)
            {
                float timeValue = (Time.time - startTime) / rotationSpeed;
                element.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
                yield return null;
            }
            // The index ties this element to the rotation saved for it in SetRelatedKey, which is
            // the rotation of the key's parent, the transform being shaken.
            element.rotation = m_baseRotationValues[index];
            m_alternance = !m_alternance;
            m_animating = false;
        }

        /// <summary>
        /// The head is marked busy at once, before the random 0 to 0.2 s wait that staggers the
        /// heads. That way Update cannot start the same head again during the wait.
        /// </summary>
        private IEnumerator AnimateBlackHead(Transform head, float difference)
        {
            m_blackheads[head] = true;

            yield return new WaitForSeconds(UnityEngine.Random.Range(0f, 0.2f));

            float timeVariation = 1.5f - difference / (DeviceInfo.Instance.ScreenSize.x * ROTATION_MAGIC_VALUE);

            float screenSizeVariation = DeviceInfo.Instance.ScreenSize.y / (DeviceInfo.Instance.REFERENCE_SCREEN_SIZE.y / 2.6f);
            // Example: with the screen height equal to the reference height, screenSizeVariation
            // is 2.6, so at difference 0 the jump is 7 * 2.6 = 18.2 units. A difference of 0.08 of
            // the screen width adds 1 to the first factor, giving 8 * 2.6 = 20.8.
            float distanceVariation = (7f + difference / (DeviceInfo.Instance.ScreenSize.x * 0.08f)) * screenSizeVariation;

            Vector3 startPosition = head.position;
            Vector3 endPosition = head.position + new Vector3(0f, 1f, 0f) * distanceVariation;

            float startTime = Time.time;
            while (Time.time - startTime <= timeVariation)
            {
                float timeValue = (Time.time - startTime) / timeVariation;
                head.position = Vector3.Lerp(startPosition, endPosition, Bounce(timeValue));
                yield return null;
            }
            // Bounce already returns near 0 at the end; this snap makes the head land exactly on
            // its start before it is marked idle.
            head.position = startPosition;
            m_blackheads[head] = false;
        }

        /// <summary>
        /// Computes |sin(3.14(x+1)^2) * (1-x)|, which is about 0 at x = 0 and exactly 0 at x = 1.
        /// The sine argument runs from about pi to 4pi, giving three hops that shrink with (1-x).
        /// Example: x = 0.5 gives sin(7.065), about 0.70, times 0.5, about 0.35.
        /// </summary>
        private float Bounce(float x)
        {
            return Mathf.Abs(Mathf.Sin(3.14f * (x + 1) * (x + 1)) * (1f - x));
        }

        /// <summary>
        /// The popup is stretched over 10% to 90% of its parent. The template key gets a
        /// CardIdentity before cloning, so each Instantiate copy already carries one. Clones are
        /// added plain first, then treasured, chromatic and treasured chromatic, with twin index 0
        /// to 3. The sprite is picked by the color's enum value.
        /// </summary>
        public void CreateUnlockChoiceWindow(UnlockChoiceColors unlockChoiceColors)
        {
            m_unlockChoiceWindow = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("UnlockDoorChoice")).transform;
            m_unlockChoiceWindow.name = "UnlockDoorChoice";
            m_unlockChoiceWindow.SetParent(m_gameElements);
            m_unlockChoiceWindow.localScale = new Vector3(1f, 1f, 1f);

            RectTransform rectTransform = m_unlockChoiceWindow.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.1f, 0.1f);
            rectTransform.anchorMax = new Vector2(0.9f, 0.9f);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.offsetMin = new Vector2(0, 0);

            UnlockDoorWindow window = m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>();
            m_keySymbol = window.keyElement;
            m_limboSymbol = window.cancelElement;
            window.leftArrow.gameObject.SetActive(false);
            window.rightArrow.gameObject.SetActive(false);
            m_doorPlaceHolder = window.doorElement;

            m_keySymbol.gameObject.AddComponent<CardIdentity>().Identity = new CardId(CardColor.None, CardType.Door, 0);

            for (int i = 0; i < unlockChoiceColors.unlockableColors.Count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(m_keySymbol.gameObject);
                obj.transform.SetParent(m_keySymbol.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<Image>().sprite = window.keySprites[(int)unlockChoiceColors.unlockableColors[i]];
                obj.GetComponent<Image>().color = CardHelper.CardColorToBGColor(unlockChoiceColors.unlockableColors[i]);
                obj.GetComponent<CardIdentity>().Identity = new CardId(unlockChoiceColors.unlockableColors[i], CardType.Door, 0);
                // UnlockOption.Init takes the chromatic flag first and the treasured flag second,
                // as the four loops show.
                obj.GetComponent<UnlockOption>().Init(false, false);

                m_keySymbols.Add(obj.transform);
            }

            for (int i = 0; i < unlockChoiceColors.treasuredColors.Count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(m_keySymbol.gameObject);
                obj.transform.SetParent(m_keySymbol.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<Image>().sprite = window.keySprites[(int)unlockChoiceColors.treasuredColors[i]];
                obj.GetComponent<Image>().color = CardHelper.CardColorToBGColor(unlockChoiceColors.treasuredColors[i]);
                obj.GetComponent<CardIdentity>().Identity = new CardId(unlockChoiceColors.treasuredColors[i], CardType.Door, 1);
                obj.GetComponent<UnlockOption>().Init(false, true);

                m_keySymbols.Add(obj.transform);
            }

            for (int i = 0; i < unlockChoiceColors.chromaticColors.Count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(m_keySymbol.gameObject);
                obj.transform.SetParent(m_keySymbol.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<Image>().sprite = window.keySprites[(int)unlockChoiceColors.chromaticColors[i]];
                obj.GetComponent<Image>().color = CardHelper.CardColorToBGColor(unlockChoiceColors.chromaticColors[i]);
                obj.GetComponent<CardIdentity>().Identity = new CardId(unlockChoiceColors.chromaticColors[i], CardType.Door, 2);
                obj.GetComponent<UnlockOption>().Init(true, false);

                m_keySymbols.Add(obj.transform);
            }

            for (int i = 0; i < unlockChoiceColors.treasuredChromaticColors.Count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(m_keySymbol.gameObject);
                obj.transform.SetParent(m_keySymbol.transform.parent);
                obj.transform.localScale = Vector3.one;
                obj.GetComponent<Image>().sprite = window.keySprites[(int)unlockChoiceColors.treasuredChromaticColors[i]];
                obj.GetComponent<Image>().color = CardHelper.CardColorToBGColor(unlockChoiceColors.treasuredChromaticColors[i]);
                obj.GetComponent<CardIdentity>().Identity = new CardId(unlockChoiceColors.treasuredChromaticColors[i], CardType.Door, 3);
                obj.GetComponent<UnlockOption>().Init(true, true);

                m_keySymbols.Add(obj.transform);
            }

            // The template is destroyed and the first option takes its place as the key-zone
            // boundary used by Update. If all four color lists are empty, m_keySymbols[0] throws.
            UnityEngine.Object.Destroy(m_keySymbol.gameObject);
            m_keySymbol = m_keySymbols[0];

            RectTransform doorTransform = m_doorPlaceHolder.GetComponent<RectTransform>();
            doorTransform.sizeDelta = MultiResolutionConstants.LargeCardSize;
            // The popup stays inactive and transparent until AnimateDoorDraw activates it and
            // fades it in.
            m_unlockChoiceWindow.GetComponent<CanvasGroup>().alpha = 0f;
            m_unlockChoiceWindow.gameObject.SetActive(false);
        }

        /// <summary>
        /// Tutorial-only controller, placed under the scene's "Controllers" object and given the
        /// canvas, the popup and the hand. OnChoseToUnlock destroys it.
        /// </summary>
        private void CreateUnlockChoiceController()
        {
            m_unlockChoiceController = new GameObject();
            m_unlockChoiceController.name = "UnlockChoiceController";
            m_unlockChoiceController.transform.SetParent(GameObject.Find("Controllers").transform);

            Game.Controllers.Tutorial.UnlockChoiceController unlockChoiceController = m_unlockChoiceController.AddComponent<Game.Controllers.Tutorial.UnlockChoiceController>();
            unlockChoiceController.SetComponents(m_canvas, m_unlockChoiceWindow, m_hand);
        }

        /// <summary>
        /// The door is shown on the deck, then flies to the placeholder while flipping face up.
        /// Then the dark background and popup appear, and only at the end does dragging become
        /// possible.
        /// </summary>
        private IEnumerator AnimateDoorDraw()
        {
            CreateCardBack();

            yield return StartCoroutine(ShowCardBackOnDeck(m_doorElement, m_isLastCard, SHOW_CARD_BACK_TIME));

            /// Awaiting the card has been displayed for cleanness
            GameEventManager.DispatchIncrementDeckCount(false);
            // The placeholder is lifted one level up the hierarchy for the flight and put back
            // under the popup near the end of this coroutine.
            m_doorPlaceHolder.SetParent(m_doorPlaceHolder.parent.parent);

            SoundManager.Instance.PlayDelayed(SoundId.DoorDraw, 0.2f);
            // The flip runs alongside the move; only the move is awaited.
            StartCoroutine(SwitchCardSideToFront(m_doorElement, GetSpriteById(m_doorId)));
            yield return StartCoroutine(MoveCardToDestination(m_doorElement, m_doorPlaceHolder, CARD_ANIMATION_TIME));

            StartCoroutine(ShowDarkbackground(m_gameElements));
            // Sibling order puts the door's parent and then the popup on top, with the tutorial
            // button above both in the tutorial.
            m_doorElement.parent.SetAsLastSibling();
            m_unlockChoiceWindow.SetAsLastSibling();

            if (GameSettings.Instance.IsTutorial)
            {
                m_gameElements.Find("TutorialPreviousMessageButton").SetAsLastSibling();
            }

            m_unlockChoiceWindow.gameObject.SetActive(true);
            yield return StartCoroutine(ShowPopup(m_unlockChoiceWindow, POPUP_FADING_TIME));
            // The arrows are switched on with renderer alpha 0, so they exist but stay invisible
            // until their alpha is raised.
            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().leftArrow.gameObject.SetActive(true);
            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().rightArrow.gameObject.SetActive(true);

            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().leftArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);
            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().rightArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);

            /// We enable the discard scan to show when the panel is displayed
            m_discard.parent.GetComponent<DropZone>().CanClickZone = true;

            // Sent once the popup is up, and sent again by Update when the event ends.
            GameEventManager.DispatchWindowAnimationDone();
            m_doorPlaceHolder.SetParent(m_unlockChoiceWindow);
            // The drag component is added only now, and m_canDrag turns on Update's zone tracking,
            // so the door cannot be moved during the entrance animation.
            m_doorElement.gameObject.AddComponent<UnlockChoiceDraggable>();
            m_canDrag = true;
        }

        /// <summary>
        /// The door card is built from the generic card prefab with the door's identity, placed at
        /// the deck's origin with the deck's scale. HandDraggable is removed so the card cannot be
        /// handled as a hand card; UnlockChoiceDraggable replaces it later.
        /// </summary>
        private void CreateCardBack()
        {
            GameObject cardGameObject = UnityEngine.Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("Card"));
            cardGameObject.AddComponent<CardIdentity>().Identity = m_doorId;
            cardGameObject.name = "DoorToUnlock";
            m_doorElement = cardGameObject.transform;

            m_doorElement.SetParent(m_deck);
            m_doorElement.localPosition = Vector3.zero;
            m_doorElement.localScale = m_doorElement.parent.localScale;

            UnityEngine.Object.Destroy(m_doorElement.GetComponent<HandDraggable>());
        }

        /// <summary>
        /// The choice is sent with the preferred color, or None when choice is false. Closing the popup
        /// makes m_unlockChoiceWindow null, which Update uses to finish the event.
        /// </summary>
        public void OnChoseToUnlock(bool choice, CardColor preferredKeyColor, UnlockByKeyFakeTwinIndex twinIndex)
        {
            Glower.ClearGlowers();

            /// Disabling the discard scan when the panel is hidden
            m_discard.parent.GetComponent<DropZone>().CanClickZone = false;

            // twinIndex is passed through unchanged even when the choice is false; only the color
            // is replaced by None.
            CardColor keyColorToSubmit = choice ? preferredKeyColor : CardColor.None;

            GameEventManager.DispatchUnlockChoice(keyColorToSubmit, twinIndex);

            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().leftArrow.gameObject.SetActive(false);
            m_unlockChoiceWindow.GetComponent<UnlockDoorWindow>().rightArrow.gameObject.SetActive(false);
            // The popup closes over 0.6 s while the dark background fades. Removing the draggable
            // stops the door from being moved during the close.
            StartCoroutine(ClosePopup(m_unlockChoiceWindow, 0.6f));
            StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
            UnityEngine.Object.Destroy(m_doorElement.GetComponent<UnlockChoiceDraggable>());


            if (GameSettings.Instance.IsTutorial)
            {
                UnityEngine.Object.Destroy(m_unlockChoiceController);
            }
        }

        /// <summary>
        /// Scans hand slots that have children, taking the first CardIdentity found under each. A
        /// key is kept when its color is in any of the four lists. Only color is matched here; the
        /// treasured distinction is applied in Update. The parent's rotation is stored because
        /// ShakeElement rotates the parent.
        /// </summary>
        public void SetRelatedKey(UnlockChoiceColors unlockChoiceColors)
        {
            HandSlots handSlots = m_hand.GetComponent<HandSlots>();

            for (int i = 0; i < handSlots.Slots.Count; i++)
            {
                if (handSlots.Slots[i].transform.childCount > 0)
                {
                    CardIdentity cardIdentity = handSlots.Slots[i].GetComponentInChildren<CardIdentity>();
                    if (cardIdentity != null)
                    {
                        Transform element = cardIdentity.transform;
                        if (CardHelper.IsKey(cardIdentity.Identity))
                        {
                            if (unlockChoiceColors.unlockableColors.Contains(cardIdentity.Identity.Color) ||
                                unlockChoiceColors.treasuredColors.Contains(cardIdentity.Identity.Color)  ||
                                unlockChoiceColors.chromaticColors.Contains(cardIdentity.Identity.Color) ||
                                unlockChoiceColors.treasuredChromaticColors.Contains(cardIdentity.Identity.Color))
                            {
                                m_baseRotationValues.Add(element.parent.rotation);
                                m_keyElements.Add(element);
                                m_areKeysGlowing.Add(false);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// C# binds &amp;&amp; tighter than ||, so this is true for a key of the door's color, or
        /// for a Crossroad-colored key when ignoreCrossroads is false.
        /// </summary>
        private bool IsKeyOfDoor(Transform card, bool ignoreCrossroads)
        {
            return CardHelper.IsKey(card) && (CardHelper.GetColor(card) == CardHelper.GetColor(m_doorId) || !ignoreCrossroads && CardHelper.GetColor(card) == CardColor.Crossroad);
        }

        /// <summary>
        /// The door's front sprite is taken from the Image on the card prefab that CardSpawner
        /// names for this id.
        /// </summary>
        private Sprite GetSpriteById(CardId doorId)
        {
            string prefabName = CardSpawner.GetPrefabName(doorId);
            return ResourcesManager.Instance.GetPrefabByName(prefabName).GetComponent<Image>().sprite;
        }
    }
}
