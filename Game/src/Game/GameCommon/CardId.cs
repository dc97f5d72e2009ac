/*
 * Identifies one card by color, type, expansion and twin index, and answers category questions
 * about it by passing itself to CardHelper. Equality with == uses only those four fields, so the
 * IgnoreType and InHandSinceTurn values can differ between cards that compare equal. The
 * constructors that omit an expansion set it to Vanilla, and those that omit a twin index use 1.
 */
using System;

namespace Game.GameCommon
{
    [Serializable]
    public class CardId
    {
        public CardColor Color;
        public CardType Type;
        public CardExpansion Expansion;
        public bool     IgnoreType = false;

        /// <summary>
        /// The position of the card in the total card hand if cards duplicates
        /// </summary>
        public int TwinIndex = 1;

        /// <summary>
        /// The turn at which the card has been added to one of the player hand.
        /// </summary>
        public int InHandSinceTurn = -1;

        /// <summary>
        /// Leaves Color and Type at their enum default values, which are not necessarily the None
        /// values that None() sets.
        /// </summary>
        public CardId()
        {
        }

        public CardId(CardColor color, CardType type, int twinIndex)
        {
            Color          = color;
            Type           = type;
            Expansion      = CardExpansion.Vanilla;
            TwinIndex      = twinIndex;
        }

        public CardId(CardColor color, CardType type) : this(color, type, CardExpansion.Vanilla, 1)
        {
        }

        public CardId(CardColor color, CardType type, CardExpansion expansion) : this(color, type, expansion, 1)
        {
        }

        public CardId(CardColor color, CardType type, CardExpansion expansion, int twinIndex)
        {
            Color          = color;
            Type           = type;
            Expansion      = expansion;
            TwinIndex      = twinIndex;
        }

        /// <summary>
        /// Builds a placeholder whose Color and Type are None, with Vanilla expansion and twin
        /// index 1.
        /// </summary>
        public static CardId None()
        {
            return new CardId
            {
                Color     = CardColor.None,
                Type      = CardType.None,
                Expansion = CardExpansion.Vanilla,
                TwinIndex = 1
            };
        }

        public static bool operator ==(CardId c1, CardId c2)
        {
            // ReferenceEquals is used because writing c1 == null here would call this operator
            // again and recurse without end.
            if (ReferenceEquals(c1, null) && ReferenceEquals(c2, null)) return true;
            if (ReferenceEquals(c1, null) || ReferenceEquals(c2, null)) return false;

            return c1.Color      == c2.Color
                   && c1.Type      == c2.Type
                   && c1.Expansion == c2.Expansion
                   && c1.TwinIndex == c2.TwinIndex;
        }

        public static bool operator !=(CardId c1, CardId c2)
        {
            // Negates == so that both operators always give opposite answers, including for null
            // operands.
            return !(c1 == c2);
        }

        public bool IsBlank()
        {
            return CardHelper.IsBlank(this);
        }

        public bool IsDream()
        {
            return CardHelper.IsDream(this);
        }

        public bool IsLocation()
        {
            return CardHelper.IsLocation(this);
        }

        public bool IsNightmare()
        {
            return CardHelper.IsNightmare(this);
        }

        public bool IsDenizen()
        {
            return CardHelper.IsDenizen(this);
        }

        public bool IsDoor()
        {
            return CardHelper.IsDoor(this);
        }

        public bool IsKey()
        {
            return CardHelper.IsKey(this);
        }

        public bool IsSun()
        {
            return CardHelper.IsSun(this);
        }

        public bool IsMoon()
        {
            return CardHelper.IsMoon(this);
        }

        public bool IsGlyph()
        {
            return CardHelper.IsGlyph(this);
        }

        public bool IsDeadEnd()
        {
            return CardHelper.IsDeadEnd(this);
        }
    }
}
