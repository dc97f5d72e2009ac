/*
 * Drifts a bubble button around its resting point forever and makes it the single selected button
 * among its siblings when clicked. Each click clears IsSelected on the sibling buttons, tints this
 * one, and dispatches the GameEventManager event that matches m_buttonChoice. The sibling list is
 * gathered once in Start, so Start must have run before a click can be handled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game
{
    public class NightmareButton : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Tint given to the button's Image while it is selected; buttons that lose the selection
        /// go back to Color.white.
        /// </summary>
        private readonly Color SELECTED_COLOR = new Color(1f, 0.87f, 0f);

        public bool IsSelected;
        [SerializeField] public NightmareButtonEnum m_buttonChoice;

        /// <summary>
        /// Every NightmareButton under the same parent, this one included, collected in Start;
        /// OnPointerClick walks it to clear the previous selection.
        /// </summary>
        private NightmareButton[] m_allButtons;

        public Image Image {
            get { return GetComponent<Image>(); }
        }

        public Image Icon {
            // Assumes the first child carries the icon Image; GetChild(0) throws if the button has
            // no children.
            get { return transform.GetChild(0).GetComponent<Image>(); }
        }

        void Start ()
        {
            IsSelected = false;

            m_allButtons = transform.parent.GetComponentsInChildren<NightmareButton>();

            StartCoroutine(ShakeBubble());
        }

        IEnumerator ShakeBubble ()
        {
            // we choose a random displacement
            var randomX = Random.Range(12f, 20f);
            // Random.Range with int arguments excludes the upper bound, so this yields 0 or 1 and
            // flips the sign half the time, giving an offset of 12 to 20 units either way.
            randomX = Random.Range(0, 2) == 0 ? randomX : -randomX;

            var randomY = Random.Range(10f, 16f);
            randomY = Random.Range(0, 2) == 0 ? randomY : -randomY;

            var startPos = transform.localPosition;
            var endPos = new Vector3(startPos.x + randomX, startPos.y + randomY, startPos.z);

            var animTime = Random.Range(1.5f, 2.5f);
            var timeValue = 0f;

            // from start go to end
            var startTime = Time.time;
            while (Time.time - startTime <= animTime)
            {
                timeValue = (Time.time - startTime) / animTime;
                // Smoothstep easing 3t² − 2t³ slows the start and end of the move, e.g. t = 0.25
                // becomes 0.15625 and t = 0.5 stays 0.5.
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                transform.localPosition = Vector3.Lerp(startPos, endPos, timeValue);
                
                yield return null;
            }

            // The return leg draws its own duration, so the trips out and back usually differ in
            // speed.
            animTime = Random.Range(1.5f, 2.5f);
            startTime = Time.time;
            while (Time.time - startTime <= animTime)
            {
                timeValue = (Time.time - startTime) / animTime;
                timeValue = timeValue * timeValue * (3f - 2f * timeValue);
                transform.localPosition = Vector3.Lerp(endPos, startPos, timeValue);

                yield return null;
            }

            // ensure it's restarted at the start position
            transform.localPosition = startPos;
            // Each cycle starts a fresh coroutine with a new random offset and new durations;
            // because the position was snapped back to startPos first, the bubble never wanders
            // from its resting place.
            StartCoroutine(ShakeBubble());
        }
        
        public void OnPointerClick (PointerEventData eventData)
        {
            // Clicking a button that is already selected does nothing, so each event fires once
            // per change of selection.
            if(!IsSelected)
            {
                // we first clean the selection of other buttons
                foreach(var button in m_allButtons)
                {
                    if(button.IsSelected)
                    {
                        button.IsSelected = false;
                        button.GetComponent<Image>().color = Color.white;
                    }
                }

                // then we select this one
                IsSelected = true;
                GetComponent<Image>().color = SELECTED_COLOR;

                // and we dispatch what it does
                switch(m_buttonChoice)
                {
                    case NightmareButtonEnum.Hand:
                        GameCommon.GameEventManager.DispatchSelectHand();
                        break;
                    case NightmareButtonEnum.Deck:
                        GameCommon.GameEventManager.DispatchSelectDeck();
                        break;
                    case NightmareButtonEnum.Door:
                        GameCommon.GameEventManager.DispatchSelectDoor();
                        break;
                    case NightmareButtonEnum.Key:
                        GameCommon.GameEventManager.DispatchSelectKey();
                        break;
                    case NightmareButtonEnum.Mirror:
                        GameCommon.GameEventManager.DispatchSelectMirror();
                        break;
                    case NightmareButtonEnum.DiscardDenizen:
                        Debug.Log("GameEventManager.DispatchSelectDiscardDenizen()");
                        GameCommon.GameEventManager.DispatchSelectDiscardDenizen();
                        break;
                    case NightmareButtonEnum.RallyDenizen:
                        GameCommon.GameEventManager.DispatchSelectRallyDenizen();
                        break;
                }

            }
        }
    }
}
