/*
 * Crossroad-window variant of UnlockChoiceDraggable. After the base setup it re-targets the left
 * and right icons to the UnlockWithCrossroadWindow ancestor and clamps the cursor the same way. On
 * release it reports a door color or a decline through DispatchChoseWithCrossroadUnlock instead of
 * the key event.
 */
using UnityEngine;
using Game.GameCommon;

namespace Game
{
    public class UnlockChoiceWithCrossroadDraggable : UnlockChoiceDraggable
    {
        #region Declarations
        private Transform doorsParent;
        #endregion

        #region Init
        public override void Start()
        {
            // base.Start runs first and must itself find one of the three windows; these lines
            // then overwrite its targets. An UnlockWithCrossroadWindow ancestor is required here,
            // or the field reads throw.
            base.Start();
            m_iconLeft = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().cancelElement;
            m_iconRight = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().doorsParent;
            m_xMinModifier = -m_iconLeft.GetComponent<RectTransform>().rect.width / 8f;
            m_xMaxModifier = m_iconRight.GetComponent<RectTransform>().rect.width / 8f;
            doorsParent = transform.parent.GetComponentInParent<UnlockWithCrossroadWindow>().doorsParent;
        }
        #endregion

        #region Main
        /// <summary>
        /// Same clamp as the base version, over the targets set in this Start.
        /// </summary>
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
                if(eventData == null)
                {
                    StartCoroutine(ScaleAnimation(false));
                    base.OnEndDrag(eventData);
                }
                else if (eventData.position.x >= m_iconRight.position.x)
                {
                    // doorsParent needs at least one child; the child nearest in y wins and ties
                    // keep the earlier one. Each comparison also logs both distances.
                    Transform closestChild = doorsParent.GetChild(0);
                    
                    for(int i = 1; i < doorsParent.childCount; ++i)
                    {
                        Debug.Log(Mathf.Abs(doorsParent.GetChild(i).position.y - eventData.position.y) + " vs " + Mathf.Abs(closestChild.position.y - eventData.position.y));
                        if(Mathf.Abs(doorsParent.GetChild(i).position.y - eventData.position.y) < Mathf.Abs(closestChild.position.y - eventData.position.y))
                        {
                            closestChild = doorsParent.GetChild(i);
                        }
                    }

                    // Only the chosen door's color is sent; the card stays in place because
                    // neither the scale-back nor base.OnEndDrag runs.
                    GameEventManager.DispatchChoseWithCrossroadUnlock(true, closestChild.GetComponent<CardIdentity>().Identity.Color);
                }
                else if (eventData.position.x <= m_iconLeft.position.x && !Common.GameSettings.Instance.IsTutorial)
                {
                    GameEventManager.DispatchChoseWithCrossroadUnlock(false, CardColor.None);
                }
                else
                {
                    StartCoroutine(ScaleAnimation(false));
                    // base here is UnlockChoiceDraggable.OnEndDrag, not Draggable's, so its checks
                    // run again with this class's icons before the card goes back.
                    base.OnEndDrag(eventData);
                }
            }
        }
        #endregion
    }
}
