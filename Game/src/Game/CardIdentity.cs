/*
 * A component holding a card's CardId; the value is serialized, so it can be set in the Inspector
 * or through Identity.
 */
using Game.GameCommon;
using UnityEngine;

namespace Game {
	public class CardIdentity : MonoBehaviour {
		[SerializeField]
		private CardId m_identity;

		public CardId Identity {
			get {
				return m_identity;
			}
			set {
				m_identity = value;
			}
		}
	}
}
