/*
 * Plays a deck-shuffle animation with temporary card backs, then signals completion. Execute
 * stores the callback and starts ShuffleDeck. ShuffleDeck hides the deck image, splits two backs
 * to the two sides, adds more backs on alternating sides, then slides every back into the deck one
 * after another. The backs are kept in m_cardbacks and stay in the scene until Dispose destroys
 * them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using ResourceManagement;
using Common.Sound;

namespace Game.EventHandlers
{
	public class ShuffleDeckHandler : EventHandler
	{
		const float ANIMATION_TIME = .07f;
 
		private Transform m_deck;
		private List<Transform> m_cardbacks;

		private readonly Vector3 RIGHT_SHUFFLING_POSITION = new Vector3(-260f, 650f, 0f);
		private readonly Vector3 LEFT_SHUFFLING_POSITION = new Vector3(260f, 650f, 0f);

		public ShuffleDeckHandler(Transform deck, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
		{
			m_deck = deck;
			m_cardbacks = new List<Transform>();
		}

		public override void Dispose()
		{
            // Dispose skips entries already destroyed, so calling it after the objects are gone
            // does nothing harmful.
            if (m_cardbacks == null)
            {
                return;
            }
			for (int i = 0; i < m_cardbacks.Count; ++i)
			{
                if (m_cardbacks[i] != null && m_cardbacks[i].gameObject != null)
                {
				    Object.Destroy(m_cardbacks[i].gameObject);
                }
			}
		}

		public override void Execute(EventHandledDelegate eventHandledDelegate)
		{
			EventHandled = eventHandledDelegate;

			StartCoroutine(ShuffleDeck());
		}

		public override void Update()
		{
			
		}

		private void CreateCardBack(Vector3 atPosition)
		{
			var card = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("CardBack")).transform;
			card.name = "CardBack";
			card.SetParent(m_deck);
			card.localScale = new Vector3(1f, 1f, 1f);
			card.localPosition = atPosition;
			card.GetComponent<RectTransform>().sizeDelta = Common.MultiResolution.MultiResolutionConstants.LargeCardSize;
			m_cardbacks.Add(card);
		}

		private IEnumerator ShuffleDeck()
		{
			m_deck.GetComponent<Image>().color = Color.clear;
			CreateCardBack(new Vector3(0f, 0f, 0f));
			CreateCardBack(new Vector3(0f, 0f, 0f));
            SoundManager.Instance.PlaySound(SoundId.DeckShuffle);
			StartCoroutine(MoveCard(m_cardbacks[0], LEFT_SHUFFLING_POSITION));
			// Both backs start moving in the same frame with the same duration, so waiting on the
			// second is enough for both to arrive.
			yield return StartCoroutine(MoveCard(m_cardbacks[1], RIGHT_SHUFFLING_POSITION));
			// The loop runs for i from 0 to 18, giving 19 more backs: 10 on the left for even i
			// and 9 on the right. With the first two, that makes 21 backs.
			for (int i = 0; i <= 18; ++i)
			{
				if (i % 2 == 0)
				{
					CreateCardBack(LEFT_SHUFFLING_POSITION);
				}
				else
				{
					CreateCardBack(RIGHT_SHUFFLING_POSITION);
				}
			}
			foreach (var card in m_cardbacks)
			{
				StartCoroutine(MoveCardToDeck(card));
				// Each back starts half an animation time after the previous one; at the
				// unmodified 0.07 that is 0.035 seconds, so the 21 starts span about 0.7 seconds.
				yield return new WaitForSeconds(AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME) / 2f);
			}
			yield return new WaitForSeconds(AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME) / 2f);
			// The deck image, cleared at the start, is restored before the callback fires.
			m_deck.GetComponent<Image>().color = Color.white;
			if (EventHandled != null)
				EventHandled();
		}

		private IEnumerator MoveCard(Transform card, Vector3 destination)
		{
			var startPosition = card.localPosition;
			float startTime = Time.time;
			// The progress fraction is elapsed time over the modified duration. It is recomputed
			// every frame, so a speed change from AnimationSpeedManager takes effect during a
			// move.
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME))
			{
				card.localPosition = Vector3.Lerp(startPosition, destination, (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME));
				yield return null;
			}
		}

		private IEnumerator MoveCardToDeck(Transform card)
		{
			// Unlike MoveCard, this works in world space and reads the deck's position every
			// frame, so the target follows the deck if it moves.
			var startPosition = card.position;
			float startTime = Time.time;
			while (Time.time - startTime <= AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME))
			{
				card.position = Vector3.Lerp(startPosition, m_deck.position, (Time.time - startTime) / AnimationSpeedManager.GetModifiedTime(ANIMATION_TIME));
				yield return null;
			}
		}
	}
}
