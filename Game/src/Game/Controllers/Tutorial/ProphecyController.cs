/*
 * Runs tutorial steps for the prophecy window, queuing tutorial messages and enable toggles.
 * Showing a message disables the draggable prophecy cards and the deck, and the end of the message
 * step enables them again. SetComponents must provide the window, the deck and the
 * previous-message button before any step runs.
 */
using Common;
using Game.EventHandlers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
    public class ProphecyController : CommonController
    {
        public void SetComponents(Canvas canvas, Transform prophecyWindow, Transform deck)
        {
            m_canvas = canvas;
            m_deck = deck;
            m_eventWindow = prophecyWindow;
            SetTutorialPreviousMessageButton();
        }

        private void Awake()
        {
            GameCommon.GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameCommon.GameEventManager.OnEnableProphecy += OnEnableProphecy;
        }

        private void OnDestroy()
        {
            GameCommon.GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameCommon.GameEventManager.OnEnableProphecy -= OnEnableProphecy;
        }

        private void Update()
        {
            if (m_eventHandler == null)
            {
                if (m_eventQueue.Count > 0)
                {
                    SetUserInput(false);
                    KeyValuePair<CommonEvent, object> pair = m_eventQueue.Dequeue();
                    switch (pair.Key)
                    {
                        case CommonEvent.TutorialMessage:
                            Pair<string, bool> pairTutorialMessage = pair.Value as Pair<string, bool>;
                            HandleTutorialMessage(pairTutorialMessage.First, pairTutorialMessage.Second);
                            break;
                        case CommonEvent.EnableProphecy:
                            HandleEnableProphecy((bool)pair.Value);
                            break;
                    }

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
        /// The handler is checked before the base clears it, so only the end of a message
        /// re-enables the prophecy; an explicit enable step keeps its own value.
        /// </summary>
        private void OnEventHandled()
        {
            if (m_eventHandler is TutorialMessageHandler)
            {
                EnableProphecy(true);
            }

            base.OnEventHandled();
        }

        private void OnEnableProphecy(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableProphecy, enable));
        }

        /// <summary>
        /// Disables dragging and the deck before the message appears; isLower is passed on
        /// unchanged, so messages here default to the upper position.
        /// </summary>
        protected override void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
        {
            EnableProphecy(false);
            base.HandleTutorialMessage(message, isPreviousMessage, isLower);
        }

        /// <summary>
        /// Finishes at once without creating a handler, so the next queued event can start on the
        /// following frame.
        /// </summary>
        private void HandleEnableProphecy(bool enable)
        {
            EnableProphecy(enable);
            OnEventHandled();
        }

        /// <summary>
        /// An empty window is skipped, but the deck is still toggled.
        /// </summary>
        private void EnableProphecy(bool enable)
        {
            if (m_eventWindow.childCount > 0)
            {
                // Enables or disables the draggable cards remaining in the prophecy slots.
                for (int i = m_eventWindow.GetChild(0).childCount - 1; i >= 0; i--)
                {
                    // Empty slots are skipped; a slot's card is its first child.
                    if (m_eventWindow.GetChild(0).GetChild(i).childCount > 0)
                    {
                        // Only cards that have a ProphecyDraggable are toggled; other children are
                        // left as they are.
                        if (m_eventWindow.GetChild(0).GetChild(i).GetChild(0).GetComponent<ProphecyDraggable>() != null)
                        {
                            m_eventWindow.GetChild(0).GetChild(i).GetChild(0).GetComponent<ProphecyDraggable>().enabled = enable;
                        }
                    }
                }
            }

            // The deck stops or resumes receiving clicks through its Image raycast target.
            m_deck.GetComponent<Image>().raycastTarget = enable;
        }
    }
}
