/*
 * Keeps a row of slots, each holding one card as its first child, in order while a card is
 * dragged. m_cards mirrors which card sits in which slot; Start only sizes it, so SetCards must
 * run once the cards are in place. A swap request reparents the neighbouring card into the dragged
 * card's slot, glides it there, then swaps the array entries and tells both cards their new
 * indices.
 */
using System.Collections;
using UnityEngine;

namespace Game
{
    public class ProphecySwapper : MonoBehaviour
    {
        private const float SWAP_ANIMATION_TIME = 0.08f;
        private Transform m_transform;
        private Transform[] m_cards;
        /// <summary>
        /// True while a swap animates. Further requests from the dragged card's per-frame checks
        /// are dropped until it ends.
        /// </summary>
        private bool m_isSwapping;

        private void Start()
        {
            m_transform = transform;
            m_cards = new Transform[m_transform.childCount];
        }

        public void SetCards()
        {
            for (int i = 0; i < m_transform.childCount; i++)
            {
                m_cards[i] = m_transform.GetChild(i).GetChild(0);
            }
        }

        public void SwapLeft(int index)
        {
            if (!m_isSwapping)
            {
                StartCoroutine(PhysicalSwap(index));
            }
        }

        public void SwapRight(int index)
        {
            if (!m_isSwapping)
            {
                StartCoroutine(PhysicalSwap(index, true));
            }
		}

        private void LogicalSwap(int index, int modifier)
        {
            Transform temp = m_cards[index];
            m_cards[index] = m_cards[index + modifier];
            m_cards[index + modifier] = temp;
        }

        /// <summary>
        /// index is the dragged card's slot. The dragged card is only told to return to the
        /// neighbour's slot later, while the neighbour is moved under the dragged card's old slot
        /// at once.
        /// </summary>
        private void ParentSwap(int index, int modifier)
        {
            Transform temp = m_transform.GetChild(index);
            m_cards[index].GetComponent<ProphecyDraggable>().SetTrueParent(m_transform.GetChild(index + modifier));
            m_cards[index + modifier].SetParent(temp);
        }

        private IEnumerator PhysicalSwap(int index, bool isSwapRight = false)
        {
            m_isSwapping = true;
            // modifier selects the neighbour: SwapLeft(2) uses -1, so the card in slot 1 moves
            // into slot 2.
            int modifier = -1;
            if (isSwapRight)
            {
                modifier = 1;
            }
            Vector3 startPos = m_transform.GetChild(index + modifier).position;
            Vector3 endPos = m_transform.GetChild(index).position;
            Quaternion startRot = m_transform.GetChild(index + modifier).rotation;
            Quaternion endRot = m_transform.GetChild(index).rotation;
            CanvasRenderer canvasRenderer = m_cards[index + modifier].GetComponent<CanvasRenderer>();
            Color startColor = canvasRenderer.GetColor();
            // Positions are read before reparenting. SetParent keeps the world position, so the
            // glide starts where the neighbour stood.
            ParentSwap(index, modifier);
            float startTime = Time.time;
            while (Time.time - startTime <= SWAP_ANIMATION_TIME)
            {
                float timeValue = (Time.time - startTime) / SWAP_ANIMATION_TIME;
                m_cards[index + modifier].position = Vector3.Lerp(startPos, endPos, timeValue);
                m_cards[index + modifier].rotation = Quaternion.Lerp(startRot, endRot, timeValue);
                // Also fades the moving card's tint from its current colour to white.
                canvasRenderer.SetColor(Color.Lerp(startColor, Color.white, timeValue));
                yield return null;
            }
            m_cards[index + modifier].position = endPos;
            m_cards[index + modifier].rotation = endRot;
            canvasRenderer.SetColor(Color.white);
            // The array is swapped only after the animation. After that, m_cards[index] is the
            // neighbour and receives index, and m_cards[index + modifier] is the dragged card and
            // receives index + modifier.
            LogicalSwap(index, modifier);
            m_cards[index].GetComponent<ProphecyDraggable>().UpdateIndex(index);
            m_cards[index + modifier].GetComponent<ProphecyDraggable>().UpdateIndex(index + modifier);
            m_isSwapping = false;
        }
    }
}
