/*
 * Deck-Oniverse variant of UnlockChoiceDraggable in which both drop targets are choices. The right
 * side picks the door child nearest the pointer and the left side picks the Oniverse element
 * itself. Each sends that color together with the original door card's color through
 * DispatchChoseWithDeckOniverseUnlock. Start points the right target at doorsParent, where the
 * base class uses doorsElement, and keeps doorsElement as the original card.
 */
using UnityEngine;
using Game.GameCommon;

namespace Game
{
    public class UnlockChoiceWithDeckOniverseDraggable : UnlockChoiceDraggable
    {
        #region Declarations
        private Transform rightParent;
        /// <summary>
        /// The window's door element; its CardIdentity color is sent as the second value of every
        /// choice dispatch.
        /// </summary>
        private Transform originalCard;
        #endregion

        #region Init
        public override void Start()
        {
            base.Start();
            // Requires an UnlockWithDeckOniverseWindow ancestor; the base.Start above has already
            // taken its targets from the first matching window.
            m_iconLeft = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().oniverseElement;
            m_iconRight = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().doorsParent;
            rightParent = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().doorsParent;
            originalCard = transform.parent.GetComponentInParent<UnlockWithDeckOniverseWindow>().doorsElement;
            m_xMinModifier = -m_iconLeft.GetComponent<RectTransform>().rect.width / 8f;
            m_xMaxModifier = m_iconRight.GetComponent<RectTransform>().rect.width / 8f;
        }
        #endregion

        #region Main
        protected override void SetCursorPosition(Vector3 cursorPosition)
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

        public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (!m_isReturning)
            {
                if (eventData == null)
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                }
                else if (eventData.position.x >= m_iconRight.position.x)
                {
                    // rightParent needs at least one child; the nearest y wins and ties keep the
                    // earlier child.
                    Transform closestChild = rightParent.GetChild(0);

                    for (int i = 1; i < rightParent.childCount; ++i)
                    {
                        if (Mathf.Abs(rightParent.GetChild(i).position.y - eventData.position.y) < Mathf.Abs(closestChild.position.y - eventData.position.y))
                        {
                            closestChild = rightParent.GetChild(i);
                        }
                    }

                    GameEventManager.DispatchChoseWithDeckOniverseUnlock(closestChild.GetComponent<CardIdentity>().Identity.Color, originalCard.GetComponent<CardIdentity>().Identity.Color);
                }
                else if (eventData.position.x <= m_iconLeft.position.x && !Common.GameSettings.Instance.IsTutorial)
                {
                    GameEventManager.DispatchChoseWithDeckOniverseUnlock(m_iconLeft.GetComponent<CardIdentity>().Identity.Color, originalCard.GetComponent<CardIdentity>().Identity.Color);
                }
                else
                {
                    StartCoroutine(ScaleAnimation(false));
                    // Goes through UnlockChoiceDraggable.OnEndDrag, which repeats its own checks
                    // with these icons.
                    base.OnEndDrag(eventData);
                }
            }
        }
        #endregion
    }
}
