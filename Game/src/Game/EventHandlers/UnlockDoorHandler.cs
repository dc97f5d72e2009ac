using System.Collections;
using Common.Sound;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Flies an unlocked door onto its door slot, lights the slot and removes the card. A door
    /// spawned on the deck is first shown face down there and leaves the deck counter; a door
    /// from a window arrives face up.
    /// </summary>
    public class UnlockDoorHandler : CardEventHandler {
        private const float ANIMATION_TIME = 1.0f;

        private Transform m_door;
        private Transform m_doorSlot;
        private Transform m_deck;
        private bool m_isLastCard;

        public UnlockDoorHandler(Transform door,
                                    Transform doorSlot,
                                    Transform deck,
                                    bool isLastCard,
                                    StartCoroutineDelegate startCoroutine)
                                        : base(startCoroutine) {
            this.m_door = door;
            this.m_doorSlot = doorSlot;
            this.m_deck = deck;
            this.m_isLastCard = isLastCard;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.UnlockDoor());
        }

        public override void Update() {
        }

        /// <summary>
        /// Without a free slot for the door, the door is only removed.
        /// </summary>
        private IEnumerator UnlockDoor() {
            if (this.m_door.parent == this.m_deck) {
                yield return this.StartCoroutine(this.DrawFromDeck(this.m_door, this.m_isLastCard, SoundId.DoorDraw));
            }

            if (this.m_doorSlot != null) {
                yield return this.StartCoroutine(this.MoveCardToDestination(this.m_door, this.m_doorSlot, ANIMATION_TIME));
                SoundManager.Instance.PlaySound(SoundId.DoorUnlock);
                this.m_doorSlot.GetComponent<Image>().color = Color.white;
            }
            GameObject.Destroy(this.m_door.gameObject);

            if (this.EventHandled != null) {
                this.EventHandled();
            }
        }
    }
}
