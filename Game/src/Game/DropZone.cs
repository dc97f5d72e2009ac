/*
 * A UI area that accepts dropped cards and, for the discard zone, clicks. On a drop it points the
 * dragged HandDraggable's ParentToReturnTo at this zone, or at the zone's first child for a
 * discard zone, and raises OnDropCard with the card's identity. Drops are ignored while
 * CanDropCard is off. Changing CanMoveCards turns raycast blocking on or off for the HandDraggable
 * cards it holds.
 */
using Common.Sound;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace Game {
    public class DropZone : MonoBehaviour, IDropHandler, IPointerClickHandler {
        [SerializeField]
        private CardEvent OnDropCard = null;

        [SerializeField]
        private UnityEvent OnClick;

        [SerializeField]
        private DropZoneType m_zoneType;
        private bool m_canClickZone = false;
        [SerializeField]
        private bool m_canMoveCards = true;
        private bool m_canDropCard = true;

        public bool CanMoveCards {
            get { return this.m_canMoveCards; }
            set {
                bool oldValue = this.m_canMoveCards;
                this.m_canMoveCards = value;
                // The children are only walked when the value actually changes; setting the same
                // value does nothing.
                if (oldValue != this.m_canMoveCards) {
                    this.OnCanMoveCardsChanged();
                }
            }
        }
        public DropZoneType dropZoneType {
            get { return this.m_zoneType; }
            set { this.m_zoneType = value; }
        }
        public bool CanDropCard {
            get { return this.m_canDropCard; }
            set { this.m_canDropCard = value; }
        }
        public bool CanClickZone {
            get { return this.m_canClickZone; }
            set { this.m_canClickZone = value; }
        }

        public virtual void OnDrop(PointerEventData eventData) {
            // The GameObject overload is public, so it can also be called directly without a
            // pointer event.
            this.OnDrop(eventData.pointerDrag);
        }

        public virtual void OnDrop(GameObject draggedGameObject) {
            if (!this.CanDropCard) {
                return;
            }

            var handDrag = draggedGameObject.GetComponent<HandDraggable>();
            if (handDrag != null) {
                // For a discard zone the card goes under the zone's first child instead of under
                // the zone itself.
                handDrag.ParentToReturnTo = this.m_zoneType == DropZoneType.Discard ? this.transform.GetChild(0) : this.transform;
            }

            if (this.OnDropCard != null) {
                var identity = draggedGameObject.GetComponent<CardIdentity>();
                if (identity != null) {
                    this.OnDropCard.Invoke(identity.Identity);
                }
            }
        }

        public void OnPointerClick(PointerEventData eventData) {
            if (!this.CanClickZone) {
                return;
            }
            // OnClick fires only for a discard zone that has CanClickZone set.
            if (this.m_zoneType == DropZoneType.Discard) {
                this.OnClick.Invoke();
            }
        }

        private void OnCanMoveCardsChanged() {
            for (int i = 0; i < this.transform.childCount; i++) {
                var child = this.transform.GetChild(i);
                var handDraggable = child.GetComponent<HandDraggable>();
                if (handDraggable != null) {
                    // Each HandDraggable child must also carry a CanvasGroup. With blocksRaycasts
                    // off, pointer raycasts pass through the card, so it cannot be picked up.
                    handDraggable.GetComponent<CanvasGroup>().blocksRaycasts = this.CanMoveCards;
                }
            }
        }
    }
}
