/*
 * Static shortcuts that turn tutorial steps into GameEventManager dispatches: showing messages and
 * glows, allowing or blocking card movement, enabling or disabling game elements, and attaching
 * messages to cards. No state is kept here. Each call sends one event, except EnableAllElements,
 * which sends one per element. Every effect depends on whatever handles those events.
 */
using System.Collections.Generic;
using Game;
using Game.GameCommon;

namespace Common.Tutoral
{
    public static class TutorialSimplifier
    {
        public static void ShowMessage(string id, bool isPreviousMessage = false)
        {
            GameEventManager.DispatchTutorialMessage(id, isPreviousMessage);
        }

        public static void ShowGlow(GlowerType glow, int? index = null)
        {
            GameEventManager.DispatchShowGlow(glow, index);
        }

        public static void HideGlow()
        {
            GameEventManager.DispatchHideGlow();
        }

        /// <summary>
        /// The list, possibly null, is passed through unchanged. One dispatch with true or false
        /// serves both enabling and disabling, for a list or a single CardId.
        /// </summary>
        public static void EnableCardsMovement(List<CardId> ids = null)
        {
            GameEventManager.DispatchEnableCardsMovement(true, ids);
        }

        public static void EnableCardMovement(CardId id)
        {
            GameEventManager.DispatchEnableCardsMovement(true, id);
        }

        public static void DisableCardsMovement(List<CardId> ids = null)
        {
            GameEventManager.DispatchEnableCardsMovement(false, ids);
        }

        public static void DisableCardMovement(CardId id)
        {
            GameEventManager.DispatchEnableCardsMovement(false, id);
        }

        /// <summary>
        /// Calls with one or two arguments, the second a string, resolve here. Passing a bool as
        /// the second argument instead reaches the private overload, as DisableElement does.
        /// </summary>
        public static void EnableElement(GameElement element, string message = null)
        {
            EnableElement(element, true, message);
        }

        /// <summary>
        /// Enables seven elements in a fixed order, one dispatch each. An element added to the
        /// switch is not covered until it is also listed here.
        /// </summary>
        public static void EnableAllElements()
        {
            EnableElement(GameElement.DiscardPile);
            EnableElement(GameElement.DiscardPileClick);
            EnableElement(GameElement.Labyrinth);
            EnableElement(GameElement.Prophecy);
            EnableElement(GameElement.NightmareComponents);
            EnableElement(GameElement.UnlockChoiceDoor);
            EnableElement(GameElement.DiscardBackArrow);
        }

        public static void DisableElement(GameElement element)
        {
            EnableElement(element, false);
        }

        private static void EnableElement(GameElement element, bool enable, string id = null)
        {
            // Maps each element to its own dispatch method with the enable flag. An element
            // without a case only logs an error and dispatches nothing.
            switch (element)
            {
                case GameElement.DiscardPile:
                    GameEventManager.DispatchEnableDiscardPile(enable);
                    break;
                case GameElement.DiscardPileClick:
                    GameEventManager.DispatchEnableDiscardPileClick(enable);
                    break;
                case GameElement.Labyrinth:
                    GameEventManager.DispatchEnableLabyrinth(enable);
                    break;
                case GameElement.Prophecy:
                    GameEventManager.DispatchEnableProphecy(enable);
                    break;
                case GameElement.NightmareComponents:
                    GameEventManager.DispatchEnableNightmareComponents(enable);
                    break;
                case GameElement.UnlockChoiceDoor:
                    GameEventManager.DispatchEnableUnlockDoorDragging(enable);
                    break;
                case GameElement.DiscardBackArrow:
                    GameEventManager.DispatchEnableDiscardBackArrow(enable);
                    break;
                default:
                    UnityEngine.Debug.LogError("Game Element not found");
                    break;
            }
        }

        // The following methods DO NOT ENABLE AN ELEMENT!
        public static void AttachMessageToCard(CardId cardId, string msgId)
        {
            GameEventManager.DispatchAttachMessageToCard(cardId, msgId);
        }

        public static void AttachMessageToCards(string msgId)
        {
            // Passes CardId.None() in place of a specific card through the same event as
            // AttachMessageToCard, so handlers can tell the two apart only by that value.
            GameEventManager.DispatchAttachMessageToCard(CardId.None(), msgId);
        }

        public static void DetachMessageFromCard(CardId id)
        {
            GameEventManager.DispatchDetachMessageFromCard(id);
        }

        public static void DetachMessageFromCards()
        {
            // Mirrors AttachMessageToCards, sending CardId.None() instead of a card through the
            // detach event.
            GameEventManager.DispatchDetachMessageFromCard(CardId.None());
        }

        public static void WindowAnimationDone()
        {
            GameEventManager.DispatchWindowAnimationDone();
        }
    }
}
