/*
 * Classifies cards and reads their fields through pairs of overloads. Each Transform form reads
 * the card's CardIdentity component and hands its CardId to the matching CardId form, which tests
 * or returns CardId.Type, Color or Expansion. Two colour tables hold UI colours, and
 * CardColorToBGColor maps a card colour to its background shade. CardIdExtensions turns a card
 * type into a denizen type by offsetting it from Architect.
 */
using System;
using UnityEngine;

namespace Game.GameCommon
{
	public static class CardHelper
	{
		#region Instance Properties

		public static class Colors
		{
			/// <summary>
			/// Each channel is written as a 0–255 value divided by 255, giving Unity's 0–1 range,
			/// so Red is (210/255, 0, 0, 1) ≈ (0.82, 0, 0, 1). Every access builds a new Color.
			/// </summary>
			public static Color Red { get { return new Color(1 / 255.0f * 210, 0 / 255.0f, 0 / 255.0f, 1 / 255.0f * 255); } }
			public static Color Blue { get { return new Color(0 / 255.0f, 100 / 255.0f, 255 / 255.0f, 1 / 255.0f * 255); } }
			public static Color Green { get { return new Color(0 / 255.0f, 171 / 255.0f, 0 / 255.0f, 1 / 255.0f * 255); } }
			public static Color Brown { get { return new Color(1 / 255.0f * 255, 1 / 255.0f * 215, 1 / 255.0f * 145, 1 / 255.0f * 255); } }
			/// <summary>
			/// Transparent is white with alpha set to 0.
			/// </summary>
			public static Color Transparent { get { return new Color(1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255, 0 / 255.0f); } }
			public static Color White { get { return new Color(1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255); } }
		}

		/// <summary>
		/// Background shades returned by CardColorToBGColor, written with the same n/255 scaling.
		/// </summary>
		public static class BGColors
		{
			public static Color Red { get { return new Color(1 / 255.0f * 222, 1 / 255.0f * 33, 1 / 255.0f * 41, 1 / 255.0f * 255); } }
			public static Color Blue { get { return new Color(1 / 255.0f * 1, 1 / 255.0f * 189, 1 / 255.0f * 231, 1 / 255.0f * 255); } }
			public static Color Green { get { return new Color(1 / 255.0f * 66, 1 / 255.0f * 181, 1 / 255.0f * 74, 1 / 255.0f * 255); } }
			public static Color Brown { get { return new Color(1 / 255.0f * 231, 1 / 255.0f * 189, 1 / 255.0f * 156, 1 / 255.0f * 255); } }
			public static Color Transparent { get { return new Color(1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255, 0 / 255.0f); } }
			public static Color White { get { return new Color(1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255, 1 / 255.0f * 255); } }
		}

		#endregion
		#region Public Methods

		/// <summary>
		/// The Transform overloads return false for a null transform or one without CardIdentity
		/// rather than throwing, and they look up the component twice.
		/// </summary>
		public static bool IsLocation(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsLocation(card.GetComponent<CardIdentity>().Identity);
		}

		/// <summary>
		/// Five types count as locations, so any card for which IsKey, IsMoon, IsSun, IsGlyph or
		/// IsDeadEnd is true is also a location. A Door is not.
		/// </summary>
		public static bool IsLocation(CardId cardId)
		{
			return cardId.Type == CardType.Key
				|| cardId.Type == CardType.Moon
				|| cardId.Type == CardType.Sun
				|| cardId.Type == CardType.Glyph
				|| cardId.Type == CardType.DeadEnd;
		}

		public static bool IsBlank(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsBlank(card.GetComponent<CardIdentity>().Identity);
		}

		/// <summary>
		/// A blank card is one whose type is CardType.None.
		/// </summary>
		public static bool IsBlank(CardId cardId)
		{
			return cardId.Type == CardType.None;
		}

		public static bool IsDream(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsDream(card.GetComponent<CardIdentity>().Identity);
		}

		/// <summary>
		/// The union of the nightmare and denizen tests, so a Mirror card passes through IsDenizen
		/// and is counted as a dream.
		/// </summary>
		public static bool IsDream(CardId cardId)
		{
			return IsNightmare(cardId) || IsDenizen(cardId);
		}

		public static bool IsNightmare(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsNightmare(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsNightmare(CardId cardId)
		{
			return cardId.Type == CardType.Nightmare;
		}

		public static bool IsDenizen(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsDenizen(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsDenizen(CardId cardId)
		{
			// Eight types count as denizens.
			return cardId.Type == CardType.Architect
				|| cardId.Type == CardType.ChromaticChaos
				|| cardId.Type == CardType.Cyclobot
				|| cardId.Type == CardType.HammerBird
				|| cardId.Type == CardType.HarpoonHunter
				|| cardId.Type == CardType.Mirror
				|| cardId.Type == CardType.SquirrelSpies
				|| cardId.Type == CardType.TreasureKeeper;
		}

		public static bool IsDoor(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsDoor(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsDoor(CardId cardId)
		{
			return cardId.Type == CardType.Door;
		}

		public static bool IsKey(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsKey(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsKey(CardId cardId)
		{
			return cardId.Type == CardType.Key;
		}

		public static bool IsGlyph(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsGlyph(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsGlyph(CardId cardId)
		{
			return cardId.Type == CardType.Glyph;
		}

		public static bool IsSun(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsSun(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsSun(CardId cardId)
		{
			return cardId.Type == CardType.Sun;
		}

		public static bool IsMoon(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsMoon(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsMoon(CardId cardId)
		{
			return cardId.Type == CardType.Moon;
		}

		public static bool IsDeadEnd(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsDeadEnd(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsDeadEnd(CardId cardId)
		{
			return cardId.Type == CardType.DeadEnd;
		}

		public static bool IsTreasured(Transform card)
		{
			return (card != null) && (card.GetComponent<CardIdentity>() != null) && IsTreasured(card.GetComponent<CardIdentity>().Identity);
		}

		public static bool IsTreasured(CardId cardId)
		{
			// Depends on the GameManager singleton and returns false when it has no instance.
			// Otherwise a card is treasured when the current hand returns a treasured entry for
			// this id.
			return GameManager.Instance != null ? (GameManager.Instance.GameState.Hand.GetTreasuredCard(cardId) != null) : false;
		}

		/// <summary>
		/// Unlike the Is overloads, these getters have no guard, so a null transform or one without
		/// CardIdentity throws.
		/// </summary>
		public static CardType GetType(Transform card)
		{
			return GetType(card.GetComponent<CardIdentity>().Identity);
		}

		public static CardType GetType(CardId cardId)
		{
			return cardId.Type;
		}

		public static CardColor GetColor(Transform card)
		{
			return GetColor(card.GetComponent<CardIdentity>().Identity);
		}

		public static CardColor GetColor(CardId cardId)
		{
			return cardId.Color;
		}

		public static CardExpansion GetExpansion(Transform card)
		{
			return GetExpansion(card.GetComponent<CardIdentity>().Identity);
		}

		public static CardExpansion GetExpansion(CardId cardId)
		{
			return cardId.Expansion;
		}

		public static Color CardColorToBGColor(CardColor cardColor)
		{
			// Any colour without its own case, including values outside the four listed, falls
			// back to white.
			switch (cardColor)
			{
				case CardColor.Red:
					return BGColors.Red;
				case CardColor.Blue:
					return BGColors.Blue;
				case CardColor.Green:
					return BGColors.Green;
				case CardColor.Brown:
					return BGColors.Brown;
				default:
					return BGColors.White;
			}
		}
		#endregion
	}

    public static class CardIdExtensions
    {
        public static DenizenType ToDenizenType(this CardType type)
        {
            // Subtracting Architect maps Architect to DenizenType value 0 and each later card type
            // to its distance from Architect. The result matches only when the denizen card types
            // follow Architect in the same order as DenizenType.
            return (DenizenType)(type - CardType.Architect);
        }
    }
}
