using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Runs the Squirrel Spies window: the top cards of the deck are revealed into its slots, the
    /// player reorders them and confirms on the glowing deck, the new order is sent and the cards
    /// go back on top of the deck. The event ends once the window is closed.
    /// </summary>
    public class SquirrelSpyingHandler : DeckRevealWindowHandler {
        /// <summary>
        /// Builds the window and subscribes in the constructor, so Dispose must run.
        /// </summary>
        public SquirrelSpyingHandler(Canvas canvas,
                                        Transform deck,
                                        Transform discard,
                                        Transform hand,
                                        List<CardId> cards,
                                        bool isLastCard,
                                        StartCoroutineDelegate startCoroutine)
                                            : base("SquirrelSpying", ClickableGlowType.SquirrelSpyingDone, canvas, deck, discard, hand, cards, isLastCard, startCoroutine) {
            GameEventManager.OnSquirrelSpyingDone += this.OnWindowDone;
        }

        public override void Dispose() {
            GameEventManager.OnSquirrelSpyingDone -= this.OnWindowDone;
            base.Dispose();
        }

        /// <summary>
        /// The first card goes on top of the deck.
        /// </summary>
        protected override void SendReorder(List<CardId> cardIds) {
            GameEventManager.DispatchSquirrelSpyingReorder(cardIds);
        }

        protected override EventHandler CreateDoneHandler(Transform deck, Transform discard, Transform slots) {
            return new SquirrelSpyingDoneHandler(deck, discard, slots, this.StartCoroutine);
        }
    }
}
