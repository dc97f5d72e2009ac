/*
 * Lets the player drag a card toward one of two targets in an unlock window. Dropping it on or
 * past the right target picks the target child nearest the pointer vertically, dropping it on or
 * past the left target declines, and any other drop sends it back. Start finds the enclosing
 * window and caches the targets, OnDrag clamps the cursor horizontally between them, and OnEndDrag
 * turns the release point into a GameEventManager dispatch. While SmoothenOnEndDrag runs,
 * m_isReturning makes every drag handler ignore input.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using Game.EventHandlers;
using Game.GameCommon;

namespace Game
{
    public class UnlockChoiceDraggable : Draggable
    {
        #region Declarations
        /// <summary>
        /// Seconds for the return glide; 0.075 s into it, the card is halfway back.
        /// </summary>
        protected const float RETURN_ANIMATION_TIME = 0.15f;

        /// <summary>
        /// Parent whose children are the candidates on a right-side drop; in the door and crossroad
        /// windows it is the same transform as m_iconRight.
        /// </summary>
        private Transform rightParent;

        protected Transform m_iconLeft;
        protected Transform m_iconRight;
        /// <summary>
        /// Horizontal slack added to the target positions: the left gets minus one eighth of its
        /// width, the right plus one eighth of its width.
        /// </summary>
        protected float m_xMinModifier;
        protected float m_xMaxModifier;
        #endregion

        #region Init
        public override void Start()
        {
            base.Start();
            // Scales the speed inherited from Draggable by 2.5, so a base speed of 4 becomes 10.
            m_cardMovingSpeed *= 2.5f;

            // The card's ancestor decides which window supplies the left and right targets. If
            // none of the three windows is found, m_iconLeft stays null and reading its width
            // below throws.
            if(transform.parent.GetComponentInParent<UnlockDoorWindow>() != null)
            {
                m_iconLeft = transform.parent.GetComponentInParent<UnlockDoorWindow>().cancelElement;
                m_iconRight = transform.parent.GetComponentInParent<UnlockDoorWindow>().keyParent;
                rightParent = transform.parent.GetComponentInParent<UnlockDoorWindow>().keyParent;
            }
            else if(transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>() != null)
            {
                m_iconLeft = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().cancelElement;
                m_iconRight = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().doorsParent;
                rightParent = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().doorsParent;
            }
            else if(transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>() != null)
            {
                m_iconLeft = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().oniverseElement;
                m_iconRight = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().doorsElement;
                rightParent = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().doorsElement;
            }

            // Example: a left target 80 wide gives -10 and a right target 160 wide gives 20,
            // letting the card travel slightly past each target's position.
            m_xMinModifier = -m_iconLeft.GetComponent<RectTransform>().rect.width / 8f;
            m_xMaxModifier = m_iconRight.GetComponent<RectTransform>().rect.width / 8f;
        }
        #endregion

        #region Main
        /// <summary>
        /// Clamps only x, to [left.x + m_xMinModifier, right.x + m_xMaxModifier], and keeps y. With
        /// the left target at 100, the right at 900 and the widths above, x = 50 becomes 90, x =
        /// 950 becomes 920, and x = 500 passes through. The result goes to m_cursorPosition, which
        /// this class only writes.
        /// </summary>
        protected virtual void SetCursorPosition(Vector3 cursorPosition)
        {
            float xMin = m_iconLeft.position.x + m_xMinModifier;
            float xMax = m_iconRight.position.x + m_xMaxModifier;

            if (cursorPosition.x < xMin)
            {
                m_cursorPosition = new Vector2(xMin, cursorPosition.y);
            }
            else if (cursorPosition.x > xMax)
            {
                m_cursorPosition = new Vector2(xMax, cursorPosition.y);
            }
            else
            {
                m_cursorPosition = new Vector2(cursorPosition.x, cursorPosition.y);

            }
        }

        public override void OnBeginDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                // The drag start is announced before the base class handles it; the card must
                // carry a CardIdentity or this line throws.
                GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);

                base.OnBeginDrag(eventData);
                StartCoroutine(ScaleAnimation(true));
            }
        }

        public override void OnDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                // base.OnDrag is not called; only the clamped position is stored.
                SetCursorPosition(eventData.position);
            }
        }

        public override void OnEndDrag(PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                // A null event skips the target tests and returns the card.
                if(eventData == null)
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                }
                else if (eventData.position.x >= m_iconRight.position.x)
                {
                    // rightParent needs at least one child. The loop keeps the child whose y is
                    // nearest the pointer's y, and because it uses strict <, a tie keeps the
                    // earlier child. Example: children at y 300, 200 and 100 with the pointer at y
                    // 180 pick the second child (distance 20).
                    Transform closestChild = rightParent.GetChild(0);
                    
                    for(int i = 1; i < rightParent.childCount; ++i)
                    {
                        if(Mathf.Abs(rightParent.GetChild(i).position.y - eventData.position.y) < Mathf.Abs(closestChild.position.y - eventData.position.y))
                        {
                            closestChild = rightParent.GetChild(i);
                        }
                    }

                    // The choice branches neither scale back nor call base.OnEndDrag, so the card
                    // stays where it was dropped; TwinIndex is cast to UnlockByKeyFakeTwinIndex.
                    GameEventManager.DispatchChoseDoorUnlock(true, closestChild.GetComponent<CardIdentity>().Identity.Color, (UnlockByKeyFakeTwinIndex)closestChild.GetComponent<CardIdentity>().Identity.TwinIndex);
                }
                else if (eventData.position.x <= m_iconLeft.position.x && !Common.GameSettings.Instance.IsTutorial)
                {
                    GameEventManager.DispatchChoseDoorUnlock(false, CardColor.None, UnlockByKeyFakeTwinIndex.None);
                }
                else
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                }
            }
        }

        /// <summary>
        /// Glides the card from its current pose to ParentToReturnTo over RETURN_ANIMATION_TIME,
        /// interpolating position and rotation linearly with elapsed time.
        /// </summary>
        public override IEnumerator SmoothenOnEndDrag()
        {
            m_isReturning = true;

            Vector3 startPosition = m_transform.position;
            Quaternion startRotation = m_transform.rotation;
            Vector3 endPosition = ParentToReturnTo.position;
            Quaternion endRotation = ParentToReturnTo.rotation;

            float startTime = Time.time;
            while (Time.time - startTime <= RETURN_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / RETURN_ANIMATION_TIME;
                m_transform.position = Vector3.Lerp(startPosition, endPosition, timeValue);
                m_transform.rotation = Quaternion.Lerp(startRotation, endRotation, timeValue);
                yield return null;
            }

            // The loop exits on the first frame past the duration, and the last applied fraction
            // can be below 1, so the end pose is set exactly before reparenting.
            m_transform.position = endPosition;
            m_transform.rotation = endRotation;
            m_transform.SetParent(ParentToReturnTo);
            // Clearing the flag last re-enables the drag handlers only once the card is parented
            // back.
            m_isReturning = false;
        }
        #endregion
    }
}
