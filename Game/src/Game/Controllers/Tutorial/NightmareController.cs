/*
 * Runs tutorial steps for the nightmare window: messages, glows and toggles of what the player may
 * click. While a message is shown, the choice icons, hand cards, deck and opened doors stop
 * receiving raycasts, and they are enabled again when the message step ends. SetComponents must
 * supply every transform that EnableComponents walks before the first step runs.
 */
using Common;
using Game.EventHandlers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
    public class NightmareController : CommonController
    {
        /// <summary>
        /// Door buttons whose Image raycasts are toggled with the other components.
        /// </summary>
        private Transform[] m_openedDoors;

        public void SetComponents(Canvas canvas, Transform nightmareComponents, Transform hand, Transform deck, Transform[] openedDoors)
        {
            m_canvas = canvas;
            m_eventWindow = nightmareComponents;
            m_hand = hand;
            m_deck = deck;
            m_openedDoors = openedDoors;
            SetTutorialPreviousMessageButton();
        }

        private void Awake()
        {
            GameCommon.GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameCommon.GameEventManager.OnShowGlow += OnShowGlow;
            GameCommon.GameEventManager.OnHideGlow += OnHideGlow;
            GameCommon.GameEventManager.OnEnableNightmareComponents += OnEnableNightmareComponents;
        }

        private void OnDestroy()
        {
            GameCommon.GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameCommon.GameEventManager.OnShowGlow -= OnShowGlow;
            GameCommon.GameEventManager.OnHideGlow -= OnHideGlow;
            GameCommon.GameEventManager.OnEnableNightmareComponents -= OnEnableNightmareComponents;
        }

        private void Update()
        {
            if (m_eventHandler == null)
            {
                if (m_eventQueue.Count > 0)
                {
                    // Blocks the previous-message button until the dequeued step reports itself
                    // handled.
                    SetUserInput(false);
                    KeyValuePair<CommonEvent, object> pair = m_eventQueue.Dequeue();
                    switch (pair.Key)
                    {
                        case CommonEvent.TutorialMessage:
                            Pair<string, bool> pairTutorialMessage = pair.Value as Pair<string, bool>;
                            HandleTutorialMessage(pairTutorialMessage.First, pairTutorialMessage.Second);
                            break;
                        case CommonEvent.ShowGlow:
                            Pair<GlowerType, int?> pairShowGlow = pair.Value as Pair<GlowerType, int?>;
                            HandleShowGlow(pairShowGlow.First, pairShowGlow.Second);
                            break;
                        case CommonEvent.HideGlow:
                            HandleHideGlow();
                            break;
                        case CommonEvent.EnableNightmareComponents:
                            HandleEnableNightmareComponents((bool)pair.Value);
                            break;
                    }

                    // Only a tutorial message creates a handler; glow and enable steps have
                    // already completed by this point.
                    if (m_eventHandler != null)
                    {
                        m_eventHandler.Execute(OnEventHandled);
                    }
                }
            }
            else
            {
                m_eventHandler.Update();
            }
        }

        /// <summary>
        /// Hides the base method, so steps completed from this class's code pass through here
        /// first.
        /// </summary>
        private void OnEventHandled()
        {
            // Checked before the base clears the handler: a finished message restores all
            // components, while an explicit enable step leaves them as it set them, since no
            // handler is set then.
            if (m_eventHandler is TutorialMessageHandler)
            {
                EnableComponents(true);
            }

            base.OnEventHandled();
        }

        private void OnEnableNightmareComponents(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableNightmareComponents, enable));
        }

        /// <summary>
        /// Components are disabled first so nothing can be clicked while the message is shown; the
        /// message is always placed lower, whatever isLower says.
        /// </summary>
        protected override void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
        {
            EnableComponents(false);
            base.HandleTutorialMessage(message, isPreviousMessage, true);
        }

        private void HandleEnableNightmareComponents(bool enable)
        {
            EnableComponents(enable);
            // Completes immediately; because no handler is set, OnEventHandled does not re-enable,
            // so a false toggle persists.
            OnEventHandled();
        }

        /// <summary>
        /// Works by switching raycastTarget, so the objects stay visible but ignore clicks.
        /// </summary>
        private void EnableComponents(bool enable)
        {
            // Nightmare Icons
            foreach (Transform currentIcon in m_eventWindow.Find("Choices"))
            {
                // Only children of Choices whose name contains "Icon" are toggled.
                if (currentIcon.name.Contains("Icon"))
                {
                    currentIcon.GetComponent<Image>().raycastTarget = enable;
                }
            }

            // Hand cards
            foreach (Transform areaIdentification in m_hand)
            {
                // The hand holds area objects whose children are cards; only children with a
                // CardIdentity are toggled.
                foreach (Transform currentCard in areaIdentification)
                {
                    if (currentCard.GetComponent<CardIdentity>() != null)
                    {
                        currentCard.GetComponent<Image>().raycastTarget = enable;
                    }
                }
            }

            // Deck
            m_deck.GetComponent<Image>().raycastTarget = enable;

            // Opened Doors
            foreach (Transform doorButton in m_openedDoors)
            {
                doorButton.GetComponent<Image>().raycastTarget = enable;
            }
        }
    }
}
