/*
 * Lets a card that sits as the first child of a slot, within a row of slots, be dragged only
 * sideways along that row, and reorders the row when the card is dragged past a neighbouring slot.
 * Start finds the slot container two levels up and its ProphecySwapper. Update compares the card's
 * x with the neighbouring slots and asks the swapper to swap; the swapper then calls SetTrueParent
 * and UpdateIndex(int) to point the card at its new slot. While the end-of-drag return coroutine
 * runs, m_isReturning blocks new drags and swap checks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
	public class ProphecyDraggable : Draggable
	{
		private const float RETURN_ANIMATION_TIME = 0.15f;
		
		private Transform m_ProphecySlotsContainer;
		private Transform m_leftSibling;
		private Transform m_rightSibling;
        /// <summary>
        /// Position of this card's slot among the container's children; stays -1 until UpdateIndex
        /// finds it.
        /// </summary>
        private int m_currIndex = -1;
        private ProphecySwapper m_swapper;
        private float m_xMinModifier;
        private float m_xMaxModifier;
        private int m_maxIndex;

        public override void Start()
		{
			base.Start();
            m_ProphecySlotsContainer = m_transform.parent.parent;
            m_swapper = m_ProphecySlotsContainer.GetComponent<ProphecySwapper>();
            m_maxIndex = m_ProphecySlotsContainer.childCount - 1;
            // Drag bounds extend a tenth of a slot's width past the outer slots, reading only the
            // first slot's width. A 200-wide slot gives a margin of 20 on each side.
            m_xMinModifier = -m_ProphecySlotsContainer.GetChild(0).GetComponent<RectTransform>().rect.width / 10;
            m_xMaxModifier =  m_ProphecySlotsContainer.GetChild(0).GetComponent<RectTransform>().rect.width / 10;
            UpdateIndex();
        }

		public override void Update()
		{
			base.Update();
			if (m_isDragging && !m_isReturning)
			{
				// The neighbours are slot transforms, so a swap fires once the card's centre
				// crosses the centre of the next slot. Returning here keeps a single frame from
				// requesting both swaps.
				if (m_leftSibling != null && m_transform.position.x < m_leftSibling.position.x)
				{
					m_swapper.SwapLeft(m_currIndex);
					return;
				}	

				if (m_rightSibling != null && m_transform.position.x > m_rightSibling.position.x)
				{
					m_swapper.SwapRight(m_currIndex);
				}
			}
		}

		public void UpdateIndex()
		{
            // Looks for the slot whose first child is this card; if none matches, m_currIndex
            // keeps its previous value.
            for (int i = 0; i <= m_maxIndex; i++)
            {
                if (m_transform == m_ProphecySlotsContainer.GetChild(i).GetChild(0))
                {
                    m_currIndex = i;
                    break;
                }
            }
            UpdateSiblings();
        }

        /// <summary>
        /// Called by the swapper after a swap, when the new index is already known, so no scan is
        /// needed.
        /// </summary>
        public void UpdateIndex(int index)
		{
            m_currIndex = index;
            UpdateSiblings();
        }

        /// <summary>
        /// Changes where the card returns to when the drag ends, without reparenting it now.
        /// </summary>
        public void SetTrueParent(Transform parent)
        {
            ParentToReturnTo = parent;
        }

        private void UpdateSiblings()
        {
            if (m_currIndex < 0)
            {
                Debug.Log("Error: Index cannot be -1.");
            }
            // The first slot has no left neighbour and the last has no right one, so Update skips
            // that comparison at the row ends.
            m_leftSibling = (m_currIndex > 0) ? m_ProphecySlotsContainer.GetChild(m_currIndex - 1) : null;
            m_rightSibling = (m_currIndex < m_maxIndex) ? m_ProphecySlotsContainer.GetChild(m_currIndex + 1) : null;
        }

        public override void OnBeginDrag(PointerEventData eventData)
		{
            if (!m_isReturning)
            {
                GameCommon.GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);
                base.OnBeginDrag(eventData);
                StartCoroutine(ScaleAnimation(true));
            }
		}

		public override void OnDrag(PointerEventData eventData)
		{
			// Only records the clamped target point; base.OnDrag is not called.
			SetCursorPosition(eventData.position);
		}

		public override void OnEndDrag(PointerEventData eventData)
		{
			if (!m_isReturning)
			{
				StartCoroutine(ScaleAnimation(false));
				base.OnEndDrag(eventData);
			}
		}

        private void SetCursorPosition(Vector3 cursorPosition)
        {
			// Clamps x between the first slot minus the margin and the last slot plus it. A first
			// slot at x = 100 with a margin of 20 gives a minimum of 80. y is pinned to the home
			// slot, so the card moves only horizontally.
			float minBound = m_ProphecySlotsContainer.GetChild(0).position.x + m_xMinModifier;
			float maxBound = m_ProphecySlotsContainer.GetChild(m_ProphecySlotsContainer.childCount - 1).position.x + m_xMaxModifier;
			if (cursorPosition.x < minBound)
            {
				m_cursorPosition = new Vector2(minBound, ParentToReturnTo.position.y);
			} else if (cursorPosition.x > maxBound)
            {
				m_cursorPosition = new Vector2(maxBound, ParentToReturnTo.position.y);
			} else
            {
                m_cursorPosition = new Vector2(cursorPosition.x, ParentToReturnTo.position.y);
            }                       
        }

        public override System.Collections.IEnumerator SmoothenOnEndDrag()
		{
			// Set first so that Update, OnBeginDrag and OnEndDrag ignore input for the 0.15
			// seconds of the glide.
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
			// Snaps to the exact end values, since the last lerp step can stop short of 1, then
			// reparents the card into its slot.
			m_transform.position = endPosition;
			m_transform.rotation = endRotation;
			m_transform.SetParent(ParentToReturnTo);
			m_isReturning = false;
		}
	}
}
