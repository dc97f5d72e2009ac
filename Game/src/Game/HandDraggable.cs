/*
 * Drags hand cards and animates them back into place. While the return animation runs
 * (m_isReturning), all drag callbacks are ignored. Begin and end drag dispatch the card's identity
 * through GameEventManager and toggle CanvasGroup raycast blocking so objects under the card get
 * pointer events during the drag. SmoothenOnEndDrag lerps the card into ParentToReturnTo, choosing
 * its size from the drop zone type. A card returned to the Labyrinth is fixed in place, masked and
 * left with this component disabled. Init runs once, from Start or CustomStart, and makes the card
 * non-raycastable when its drop zone has CanMoveCards false.
 */
using Game;
using UnityEngine;
using System.Collections;
using Game.GameCommon;
using UnityEngine.UI;

namespace Game
{
	public class HandDraggable : Draggable
	{
		private const float RETURN_ANIMATION_TIME = 0.45f;

        CanvasGroup m_canvasGroup;
        DropZone m_parentDropZone;
        LayoutElement m_layoutElement;
        RectTransform m_rectTransform;
        /// <summary>
        /// Makes Init idempotent, so its work runs once whether Start or CustomStart comes first.
        /// </summary>
        bool initialized = false;

        public override void Start()
        {
            base.Start();
            Init();
        }

		void Init()
        {
            if (initialized) return;
            
            ParentToReturnTo = m_transform.parent;
            
            m_canvasGroup = GetComponent<CanvasGroup>();
            m_parentDropZone = m_transform.parent.GetComponent<DropZone>();
            m_layoutElement = GetComponent<LayoutElement>();
            m_rectTransform = GetComponent<RectTransform>();

            if (m_parentDropZone != null && !m_parentDropZone.CanMoveCards)
            {
                m_canvasGroup.blocksRaycasts = false;
                Debug.Log(gameObject.name + " " + m_canvasGroup.blocksRaycasts);
            }

            initialized = true;
        }

        /// <summary>
        /// Runs base.Start and Init, then overrides the drop zone read from the parent. The card
        /// blocks raycasts when there is no zone or the zone allows moving cards. A later Start
        /// from Unity runs base.Start again, but Init returns early.
        /// </summary>
        public void CustomStart(DropZone parentDropZone)
        {
            base.Start();
            Init();

            m_parentDropZone = parentDropZone;

            m_canvasGroup.blocksRaycasts = m_parentDropZone == null || m_parentDropZone.CanMoveCards;
        }
        
        
        /// <summary>
        /// Reports only the return animation, not an active drag.
        /// </summary>
        public bool IsCardMoving()
        {
            return m_isReturning;
        }

        public override void OnBeginDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (m_isReturning)
            {
                return;
            }
            
            GameCommon.GameEventManager.DispatchBeginDrag(GetComponent<CardIdentity>().Identity);
            // Raycast blocking is turned off so drop targets beneath the dragged card receive the
            // pointer.
            m_canvasGroup.blocksRaycasts = false;
            base.OnBeginDrag(eventData);
            // Pivot moves toward the bottom of the card while dragging. SmoothenOnEndDrag animates
            // it back to the centre.
            GetComponent<RectTransform>().pivot = new Vector2(0.5f, 0.2f);
        }

        public override void OnDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
			if (m_isReturning)
			{
				return;
			}
			m_cursorPosition = eventData.position;
        }

        public override void OnEndDrag(UnityEngine.EventSystems.PointerEventData eventData)
        {
            if (m_isReturning)
            {
                return;
            }
			
			GameCommon.GameEventManager.DispatchEndDrag(GetComponent<CardIdentity>().Identity);
            m_canvasGroup.blocksRaycasts = true;
            base.OnEndDrag(eventData);
        }
        
        public override IEnumerator SmoothenOnEndDrag()
        {
            m_isReturning = true;
            // The zone type is taken from the return parent, or else from its parent. For None or
            // other types, newSize stays (0,0), so sizeDelta animates to zero.
            DropZoneType zoneType = DropZoneType.None;

            Vector3 startPosition = m_transform.position;
            Quaternion startRotation = m_transform.rotation;
            Vector2 startSize = m_rectTransform.rect.size;
            Vector2 startPivot = m_rectTransform.pivot;
            
            Vector3 newPosition = ParentToReturnTo.position;
            Quaternion newRotation = ParentToReturnTo.rotation;
            Vector2 newSize = new Vector2(0f, 0f);
            Vector2 newPivot = new Vector2(0.5f, 0.5f);

            if (ParentToReturnTo.GetComponent<DropZone>() != null)
            {
                zoneType = ParentToReturnTo.GetComponent<DropZone>().dropZoneType;
            }
            else if (ParentToReturnTo.parent.GetComponent<DropZone>() != null)
            {
                zoneType = ParentToReturnTo.parent.GetComponent<DropZone>().dropZoneType;
            }
            
            if (zoneType == DropZoneType.HandSlot || zoneType == DropZoneType.Discard)
            {
                newSize = ParentToReturnTo.GetComponent<RectTransform>().rect.size;
            }
            else if (zoneType == DropZoneType.Labyrinth)
            {
                // Size comes from the first child's preferred size. Position starts at the
                // second-to-last child and moves right by one card width plus spacing, scaled. For
                // width 100 and spacing 10, that is 110 × LabyrinthModifierRatio.
                LayoutElement toReturnToLayout = ParentToReturnTo.GetChild(0).GetComponent<LayoutElement>();
                newSize = new Vector2(toReturnToLayout.preferredWidth, toReturnToLayout.preferredHeight);

                int lastIndex = ParentToReturnTo.childCount - 2;
                Transform lastDoorTransform = ParentToReturnTo.GetChild(lastIndex);
                newRotation = lastDoorTransform.rotation;
                newPosition = lastDoorTransform.position;

                newPosition.x += (newSize.x + ParentToReturnTo.GetComponent<HorizontalLayoutGroup>().spacing) *
                                 Common.MultiResolution.MultiResolutionConstants.LabyrinthModifierRatio;
            }

            float startTime = Time.time;            
            // t goes from 0 to at most 1 over the speed-adjusted duration. Lerp clamps it.
            while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(RETURN_ANIMATION_TIME))
            {
                float timeValue = (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(RETURN_ANIMATION_TIME);
                
                m_rectTransform.sizeDelta = Vector3.Lerp(startSize, newSize, timeValue);
                m_rectTransform.pivot = Vector2.Lerp(startPivot, newPivot, timeValue);
                m_transform.position = Vector3.Lerp(startPosition, newPosition, timeValue);
                m_transform.rotation = Quaternion.Lerp(startRotation, newRotation, timeValue);
                
                yield return null;
            }

            // The final values are set explicitly because the loop can exit before t reaches 1.
            // The preferred sizes keep a parent layout group from resizing the card.
            m_layoutElement.preferredWidth = newSize.x;
            m_layoutElement.preferredHeight = newSize.y;
            m_rectTransform.sizeDelta = newSize;
            m_rectTransform.pivot = newPivot;
            m_transform.position = newPosition;
            m_transform.rotation = newRotation;
            m_transform.SetParent(ParentToReturnTo);

            if (zoneType == DropZoneType.Labyrinth)
			{
				// Moves the card one index earlier, just before the following child. It then marks
				// the card static, masks all its graphics and disables dragging for good.
				m_transform.SetSiblingIndex(m_transform.GetSiblingIndex()-1);
                gameObject.isStatic = true;
                
                MaskWrapper mask = ParentToReturnTo.parent.Find("Mask").GetComponent<MaskWrapper>();

                Graphic[] components = m_transform.GetComponentsInChildren<Graphic>();
                for (int i = 0; i < components.Length; i++)
                {
                    mask.ApplyMaskToComponent(components[i]);
                }
                this.enabled = false;
            }

            if (m_parentDropZone != null && !m_parentDropZone.CanMoveCards)
            {
                m_canvasGroup.blocksRaycasts = false;
            }
            
            m_isReturning = false;
        }
	}
}
