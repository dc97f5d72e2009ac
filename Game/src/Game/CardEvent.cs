/*
 * A serializable UnityEvent carrying a CardId, so card listeners can be assigned in the Inspector.
 */
using UnityEngine;
using Game.GameCommon;
using UnityEngine.Events;

namespace Game {
	[System.Serializable]
	public class CardEvent : UnityEvent<CardId> {

	}
}
