using System;
using System.Collections.Generic;
using Game.GameCommon;

namespace Logic
{
    /// <summary>
    /// One card of the match. The CardId instance is the one handed to the view, so it is never
    /// copied. Equality is by reference: two cards of the same kind differ by their TwinIndex.
    /// </summary>
    [Serializable]
    public class Card
    {
        // Last TwinIndex given per kind (colour, type, expansion), so copies of a kind are numbered 1, 2, 3...
        private static Dictionary<string, int> m_lastTwinIndexes = new Dictionary<string, int>();

        private CardId m_id;
        private CardColor m_currentColor;
        private bool m_matched;

        /// <summary>
        /// A blank card, the filler of empty hand slots.
        /// </summary>
        public Card()
        {
            m_id = CardId.None();
            m_currentColor = m_id.Color;
        }

        public Card(CardColor color, CardType type, CardExpansion expansion = CardExpansion.Vanilla)
        {
            string kind = GetKind(color, type, expansion);
            int twinIndex;
            m_lastTwinIndexes.TryGetValue(kind, out twinIndex);
            m_lastTwinIndexes[kind] = ++twinIndex;

            m_id = new CardId(color, type, expansion, twinIndex);
            m_currentColor = color;
        }

        /// <summary>
        /// Restarts the numbering of every kind at 1.
        /// </summary>
        public static void ResetIds()
        {
            m_lastTwinIndexes.Clear();
        }

        /// <summary>
        /// Records a card that was loaded rather than created, so cards created afterwards get
        /// higher twin indexes than it.
        /// </summary>
        public static void RegisterId(CardId id)
        {
            if (id.IsBlank())
                return;

            string kind = GetKind(id.Color, id.Type, id.Expansion);
            int twinIndex;
            m_lastTwinIndexes.TryGetValue(kind, out twinIndex);
            m_lastTwinIndexes[kind] = Math.Max(twinIndex, id.TwinIndex);
        }

        private static string GetKind(CardColor color, CardType type, CardExpansion expansion)
        {
            return string.Format("{0}/{1}/{2}", color, type, expansion);
        }

        public CardId ID
        {
            get { return m_id; }
        }

        /// <summary>
        /// The printed colour.
        /// </summary>
        public CardColor Color
        {
            get { return m_id.Color; }
        }

        /// <summary>
        /// The colour the card counts as: a crossroad takes the colour of the series it was matched
        /// in; every other card keeps its printed colour.
        /// </summary>
        public CardColor CurrentColor
        {
            get { return m_currentColor; }
            set { m_currentColor = value; }
        }

        /// <summary>
        /// True once the card is part of a series of three in the labyrinth.
        /// </summary>
        public bool Matched
        {
            get { return m_matched; }
            set { m_matched = value; }
        }

        public bool IsBlank()
        {
            return m_id.IsBlank();
        }

        public bool IsLocation()
        {
            return m_id.IsLocation();
        }

        public bool IsDream()
        {
            return m_id.IsDream();
        }

        public bool IsNightmare()
        {
            return m_id.IsNightmare();
        }

        public bool IsDenizen()
        {
            return m_id.IsDenizen();
        }

        public bool IsDoor()
        {
            return m_id.IsDoor();
        }

        public bool IsKey()
        {
            return m_id.IsKey();
        }

        public bool IsSun()
        {
            return m_id.IsSun();
        }

        public bool IsMoon()
        {
            return m_id.IsMoon();
        }

        public bool IsGlyph()
        {
            return m_id.IsGlyph();
        }

        public bool IsDeadEnd()
        {
            return m_id.IsDeadEnd();
        }

        public override string ToString()
        {
            return IsBlank() ? "-" : string.Format("{0} {1} {2} #{3}", m_id.Expansion, m_id.Color, m_id.Type, m_id.TwinIndex);
        }
    }
}
