/*
 * Runs tutorial steps for the unlock choice window: messages, glows and toggling whether the door
 * in DoorPlaceHolder can be dragged. A shown message disables door dragging, and the end of the
 * message step enables it again. SetComponents must run before the first step so the window and
 * the previous-message button are set.
 */
using Common;
using Game.EventHandlers;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers.Tutorial
{
    public class UnlockChoiceController : CommonController
    {
        public void SetComponents(Canvas canvas, Transform unlockChoiceWindow, Transform hand)
        {
            m_canvas = canvas;
            m_eventWindow = unlockChoiceWindow;
            m_hand = hand;
            SetTutorialPreviousMessageButton();
        }

        private void Awake()
        {
            GameCommon.GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameCommon.GameEventManager.OnShowGlow += OnShowGlow;
            GameCommon.GameEventManager.OnHideGlow += OnHideGlow;
            GameCommon.GameEventManager.OnEnableUnlockDoorDragging += OnEnableUnlockDoorDragging;
        }

        private void OnDestroy()
        {
            GameCommon.GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameCommon.GameEventManager.OnShowGlow -= OnShowGlow;
            GameCommon.GameEventManager.OnHideGlow -= OnHideGlow;
            GameCommon.GameEventManager.OnEnableUnlockDoorDragging -= OnEnableUnlockDoorDragging;
        }

        private void Update()
        {
            if (m_eventHandler == null)
            {
                if (m_eventQueue.Count > 0)
                {
                    // The button stays off until the step completes; glow and drag steps finish
                    // before this Update call returns.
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
                        case CommonEvent.EnableDoorDrag:
                            HandleEnableDoorDrag((bool)pair.Value);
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
        /// The handler is checked before the base clears it, so only a finished message restores
        /// dragging.
        /// </summary>
        private void OnEventHandled()
        {
            if (m_eventHandler is TutorialMessageHandler)
            {
                EnableDoorDrag(true);
            }

            base.OnEventHandled();
        }

        private void OnEnableUnlockDoorDragging(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<CommonEvent, object>(CommonEvent.EnableDoorDrag, enable));
        }

        /// <summary>
        /// This same-signature method is what this class's Update calls; it disables dragging and
        /// always places the message lower.
        /// </summary>
        private void HandleTutorialMessage(string message, bool isPreviousMessage, bool isLower = false)
        {
            EnableDoorDrag(false);
            base.HandleTutorialMessage(message, isPreviousMessage, true);
        }

        /// <summary>
        /// Completes immediately with no handler, so the chosen value is not overridden by
        /// OnEventHandled.
        /// </summary>
        private void HandleEnableDoorDrag(bool enable)
        {
            EnableDoorDrag(enable);
            OnEventHandled();
        }

        /// <summary>
        /// The draggable door is the first child of DoorPlaceHolder; turning off its Image raycast
        /// target stops it from being picked up.
        /// </summary>
        private void EnableDoorDrag(bool enable)
        {
            // Door
            m_eventWindow.Find("DoorPlaceHolder").GetChild(0).GetComponent<Image>().raycastTarget = enable;
        }
    }
}
