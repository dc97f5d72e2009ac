/*
 * Shrinks the stack drawn under the deck as the deck empties. The child objects are cached in
 * Awake, and each OnUpdateUnderDeck event destroys the parts whose threshold the new card count
 * has fallen below.
 */
using Common;
using DG.Tweening;
using Game.GameCommon;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Controllers
{
    public class UnderDeckController : MonoBehaviour
    {
        private const float MAX_DECK_SIZE = 76f;

        /// <summary>
        /// Indexed by child order; OnUpdateUnderDeck uses indices 0 to 4, so at least five children
        /// are needed.
        /// </summary>
        private Transform[] DeckParts;

        private void Awake()
        {
            int deckPartsCount = transform.childCount;
            DeckParts = new Transform[deckPartsCount];
            for (int i = 0; i < deckPartsCount; i++)
            {
                DeckParts[i] = transform.GetChild(i);
            }
            
            GameEventManager.OnUpdateUnderDeck += OnUpdateUnderDeck;
        }

        private void OnDestroy()
        {
            GameEventManager.OnUpdateUnderDeck -= OnUpdateUnderDeck;
        }

        private void OnUpdateUnderDeck(int count)
        {
            float deckSize = (float)count;
            // The count as a fraction of 76; for example, 30 gives about 0.39, which is below 0.4,
            // 0.6 and 0.8, so parts 2, 1 and 0 are removed.
            float deckSizePercentage = deckSize / MAX_DECK_SIZE;
            List<int> partsToDestroy = new List<int>();

            if (deckSize <= 5)
            {
                partsToDestroy.Add(4);
            }

            if (deckSizePercentage < 0.2f)
            {
                partsToDestroy.Add(3);
            }

            if (deckSizePercentage < 0.4f)
            {
                partsToDestroy.Add(2);
            }

            if (deckSizePercentage < 0.6f)
            {
                partsToDestroy.Add(1);
            }

            if (deckSizePercentage < 0.8f)
            {
                partsToDestroy.Add(0);
            }

            if (partsToDestroy.Count > 0)
            {
                foreach (int partIndex in partsToDestroy)
                {
                    // A destroyed part compares equal to null in Unity, so later updates skip it;
                    // parts are never rebuilt, so a growing count brings nothing back.
                    if (DeckParts[partIndex] != null)
                    {
                        Destroy(DeckParts[partIndex].gameObject);
                    }
                }
            }
        }
    }
}
