/*
 * Runs tutorial steps for the discard pile window, queuing tutorial messages and toggles of that
 * window's back arrow. SetComponents must run before the first step so the window and the
 * previous-message button are known.
 */
using Common;
using Game.EventHandlers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
    public class DiscardPileController : CommonController
    {
        public void SetComponents(Canvas canvas, Transform discardWindow)
        {
            m_canvas = canvas;
            m_eventWindow = discardWindow;
            SetTutorialPreviousMessageButton();
        }

        private void Awake()
        {
            GameCommon.GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameCommon.GameEventManager.OnEnableDiscardBackArrow += OnEnableDiscardBackArrow;
        }

        private void OnDestroy()
        {
            GameCommon.GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameCommon.GameEventManager.OnEnableDiscardBackArrow -= OnEnableDiscardBackArrow;
        }

        /// <summary>
        /// Steps run one at a time: a new event is dequeued only once the previous handler is
        /// cleared, otherwise the active handler is advanced each frame.
        /// </summary>
        private void Update()
        {
            if (m_eventHandler == null)
            {
                if (m_eventQueue.Count > 0)
                {
                    // Input is blocked before the step starts; steps that finish immediately turn
                    // it back on within the same frame.
                    SetUserInput(false);
                    KeyValuePair<CommonEvent, object> pair = m_eventQueue.Dequeue();
                    switch (pair.Key)
                    {
                        case CommonEvent.TutorialMessage:
                            Pair<string, bool> pairTutorialMessage = pair.Value as Pair<string, bool>;
                            HandleTutorialMessage(pairTutorialMessage.First, pairTutorialMessage.Second);
                            break;
                        case CommonEvent.EnableBackArrow:
                            // Back-arrow events create no handler: the step reports itself handled.
                            HandleEnableBackArrow((bool)pair.Value);
                            break;
                    }

                    // Only a tutorial message leaves a handler set; it is handed OnEventHandled
                    // and is then updated every frame until cleared.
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

        private void OnEnableDiscardBackArrow(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableBackArrow, enable));
        }

        private void HandleEnableBackArrow(bool enable)
        {
            // The back arrow is the window's second child; only the Button component is toggled,
            // so the object stays visible.
            m_eventWindow.GetChild(1).GetComponent<Button>().enabled = enable;
            OnEventHandled();
        }
    }
}
