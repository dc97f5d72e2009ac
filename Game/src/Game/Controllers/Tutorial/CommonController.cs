/*
 * Base for the tutorial controllers, which turn tutorial events into steps run one at a time.
 * Event callbacks enqueue a tag and its payload in m_eventQueue. Each subclass's Update dequeues
 * an entry only while m_eventHandler is null, starts a handler for it or performs it at once, and
 * reports completion through OnEventHandled. A subclass must set m_canvas (and m_eventWindow for
 * glows) and then call SetTutorialPreviousMessageButton before any event runs, since SetUserInput
 * uses that button.
 */
using Common;
using Game.EventHandlers;
using Game.GameCommon;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
    public class CommonController : MonoBehaviour
    {
        /// <summary>
        /// The step in progress; null means the next queued event may be dequeued.
        /// </summary>
        protected EventHandler m_eventHandler;

        protected Canvas m_canvas;
        protected Transform m_hand;
        protected Transform m_deck;
        protected Transform m_eventWindow;
        protected GameObject m_tutorialPreviousMessageButton;

        /// <summary>
        /// Each entry is an event tag and its payload: a Pair for messages and glows, a boxed bool
        /// for enable toggles, null for HideGlow.
        /// </summary>
        protected Queue<KeyValuePair<CommonEvent, object>> m_eventQueue = new Queue<KeyValuePair<CommonEvent, object>>();

        protected enum CommonEvent
        {
            TutorialMessage,
            ShowGlow,
            HideGlow,
            EnableNightmareComponents,
            EnableProphecy,
            EnableBackArrow,
            EnableDoorDrag
        }

        /// <summary>
        /// Ends the current step: disposing the handler and setting it to null lets the next Update
        /// dequeue another event, and the previous-message button is usable again.
        /// </summary>
        protected void OnEventHandled()
        {
            if (m_eventHandler != null)
            {
                m_eventHandler.Dispose();
            }
            m_eventHandler = null;
            SetUserInput(true);
        }

        public virtual void SetUserInput(bool enable)
        {
            m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = enable;
        }

        protected void SetTutorialPreviousMessageButton()
        {
            m_tutorialPreviousMessageButton = m_canvas.transform.GetChild(0).Find("TutorialPreviousMessageButton").gameObject;
        }
        
        protected void OnTutorialMessage(string message, bool isPreviousMessage)
        {
            // A message that arrives while a tutorial message is showing is dropped, not queued;
            // "is" is false on null, so with no step running it is enqueued.
            if (!(m_eventHandler is TutorialMessageHandler))
            {
                m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.TutorialMessage, new Pair<string, bool>(message, isPreviousMessage)));
            }
        }

        protected void OnShowGlow(GlowerType glow, int? index)
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.ShowGlow, new Pair<GlowerType, int?>(glow, index)));
        }

        protected void OnHideGlow()
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.HideGlow, null));
        }

        protected virtual void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
        {
            m_eventHandler = new TutorialMessageHandler(m_canvas, message, isPreviousMessage, m_tutorialPreviousMessageButton, StartCoroutine, isLower);
        }

        protected void HandleShowGlow(GlowerType glowType, int? index)
        {
            // Only these two glow types spawn a glower; any other type spawns nothing but is still
            // reported handled.
            if (glowType == GlowerType.NightmareButton)
            {
                // The index must be non-null here; index 0 glows the second child of Choices,
                // index 1 the third, and so on.
                Glower.Spawn(m_eventWindow.Find("Choices").GetChild(index.Value + 1), glowType, ClickableGlowType.None, null, null);
            }
            else if (glowType == GlowerType.Limbo)
            {
                Glower.Spawn(GameObject.Find("Limbo").transform, glowType, ClickableGlowType.None, null, null);
            }
            // Handled at once, so m_eventHandler stays null and the caller's Execute check is
            // skipped.
            OnEventHandled();
        }

        protected void HandleHideGlow()
        {
            Glower.ClearGlowers();
            OnEventHandled();
        }
    }
}
