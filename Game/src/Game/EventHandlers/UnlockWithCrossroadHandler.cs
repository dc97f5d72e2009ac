using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;

namespace Game.EventHandlers {
    /// <summary>
    /// Lets the player choose the door colour of a series that holds crossroads: the last card of
    /// the series is dragged onto a door of one of the colours the series can count as, or onto the
    /// cancel symbol to give the series up. The choice goes to the game as a confirm or a reject;
    /// the game morphs the crossroads when it scores the series. The event ends once the window is
    /// closed.
    /// </summary>
    public class UnlockWithCrossroadHandler : DoorChoiceWindowHandler<UnlockChoiceWithCrossroadDraggable> {
        public UnlockWithCrossroadHandler(Canvas canvas,
                                            List<CardId> topThree,
                                            List<CardColor> unlockableColors,
                                            StartCoroutineDelegate startCoroutine)
                                                : base(canvas, startCoroutine) {
            this.CreateWindow(topThree, unlockableColors);

            GameEventManager.OnChoseWithCrossroadUnlock += this.OnChoseWithCrossroadUnlock;
        }

        public override void Dispose() {
            GameEventManager.OnChoseWithCrossroadUnlock -= this.OnChoseWithCrossroadUnlock;
        }

        /// <summary>
        /// One door per colour is cloned from the window's door element into its doors parent; the
        /// element itself is then removed. The window starts hidden.
        /// </summary>
        private void CreateWindow(List<CardId> topThree, List<CardColor> unlockableColors) {
            UnlockWithCrossroadWindow window = this.InstantiateWindow("UnlockWithCrossroadWindow").GetComponent<UnlockWithCrossroadWindow>();
            this.SetArrows(window.leftArrow, window.rightArrow);

            window.doorsElement.gameObject.AddComponent<CardIdentity>();
            foreach (CardColor color in unlockableColors) {
                this.AddDoor(window.doorsElement, window.doorsParent, window.doorSprites, color);
            }
            Object.Destroy(window.doorsElement.gameObject);

            this.SpawnCard(topThree, window.cardElement);
        }

        private void OnChoseWithCrossroadUnlock(bool choice, CardColor preferredColor) {
            if (choice) {
                GameEventManager.DispatchUnlockWithCrossroadConfirm(preferredColor);
            } else {
                GameEventManager.DispatchUnlockWithCrossroadReject();
            }

            this.CloseWindow();
        }
    }
}
