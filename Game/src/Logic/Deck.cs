using System;
using System.Collections.Generic;
using Game.GameCommon;

namespace Logic
{
    /// <summary>
    /// The draw pile. The top of the deck is the END of cardList.
    /// </summary>
    [Serializable]
    public class Deck
    {
        private const int DENIZENS_IN_DECK = 8;
        private static readonly CardColor[] COLORS = { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown };

        public List<Card> cardList = new List<Card>();

        public Deck()
        {
        }

        /// <summary>
        /// The deck of a new match, unshuffled: the base game's 58 locations, 8 doors and 10
        /// nightmares, plus the cards of each expansion played.
        /// </summary>
        public Deck(bool isGlyphGame, bool isCrossroadsGame, bool isOniverseGame)
        {
            AddLocations(CardColor.Red, 9);
            AddLocations(CardColor.Blue, 8);
            AddLocations(CardColor.Green, 7);
            AddLocations(CardColor.Brown, 6);
            foreach (CardColor color in COLORS)
            {
                AddCards(color, CardType.Door, CardExpansion.Vanilla, 2);
            }
            AddCards(CardColor.None, CardType.Nightmare, CardExpansion.Vanilla, 10);

            if (isGlyphGame)
            {
                foreach (CardColor color in COLORS)
                {
                    AddCards(color, CardType.Glyph, CardExpansion.Glyphs, 2);
                    AddCards(color, CardType.Door, CardExpansion.Glyphs, 1);
                }
            }

            if (isCrossroadsGame)
            {
                AddCards(CardColor.Crossroad, CardType.Sun, CardExpansion.Crossroads, 3);
                AddCards(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads, 2);
                AddCards(CardColor.Crossroad, CardType.Key, CardExpansion.Crossroads, 1);
                AddCards(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads, 10);
            }

            if (isOniverseGame)
            {
                // Two of each of the eight denizens, of which eight are drawn at random.
                List<Card> denizens = new List<Card>();
                for (CardType type = CardType.Architect; type <= CardType.TreasureKeeper; ++type)
                {
                    denizens.Add(new Card(CardColor.None, type, CardExpansion.Oniverse));
                    denizens.Add(new Card(CardColor.None, type, CardExpansion.Oniverse));
                }
                for (int i = 0; i < DENIZENS_IN_DECK; ++i)
                {
                    int index = UnityEngine.Random.Range(0, denizens.Count);
                    cardList.Add(denizens[index]);
                    denizens.RemoveAt(index);
                }
                AddCards(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse, 1);
            }
        }

        private void AddLocations(CardColor color, int suns)
        {
            AddCards(color, CardType.Sun, CardExpansion.Vanilla, suns);
            AddCards(color, CardType.Moon, CardExpansion.Vanilla, 4);
            AddCards(color, CardType.Key, CardExpansion.Vanilla, 3);
        }

        private void AddCards(CardColor color, CardType type, CardExpansion expansion, int amount)
        {
            for (int i = 0; i < amount; ++i)
            {
                cardList.Add(new Card(color, type, expansion));
            }
        }

        public int Count()
        {
            return cardList.Count;
        }

        public int CountNightmares()
        {
            return cardList.FindAll(c => c.IsNightmare()).Count;
        }

        public int CountDeadEnds()
        {
            return cardList.FindAll(c => c.IsDeadEnd()).Count;
        }

        public bool IsEmpty()
        {
            return cardList.Count == 0;
        }

        /// <summary>
        /// Fisher-Yates shuffle on the engine's random generator.
        /// </summary>
        public void Shuffle()
        {
            for (int i = cardList.Count - 1; i > 0; --i)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                Card card = cardList[i];
                cardList[i] = cardList[j];
                cardList[j] = card;
            }
        }

        /// <summary>
        /// Removes and returns the top card, or null when the deck is empty.
        /// </summary>
        public Card DrawTop()
        {
            if (IsEmpty())
                return null;

            Card card = cardList[cardList.Count - 1];
            cardList.RemoveAt(cardList.Count - 1);
            return card;
        }

        /// <summary>
        /// Removes the top five cards (or fewer if fewer remain) and returns them, index 0 being
        /// the top card.
        /// </summary>
        public List<Card> DrawTop5Cards()
        {
            return DrawCards(5);
        }

        public List<Card> DrawRemainingCards()
        {
            return DrawCards(cardList.Count);
        }

        private List<Card> DrawCards(int amount)
        {
            List<Card> cards = new List<Card>();
            for (int i = 0; i < amount && !IsEmpty(); ++i)
            {
                cards.Add(DrawTop());
            }
            return cards;
        }

        public void AddTop(Card card)
        {
            cardList.Add(card);
        }

        public void AddBottom(Card card)
        {
            cardList.Insert(0, card);
        }

        /// <summary>
        /// The top card without removing it; a blank card when the deck is empty, as the hand
        /// returns blanks for missing cards.
        /// </summary>
        public Card GetTop()
        {
            return IsEmpty() ? new Card() : cardList[cardList.Count - 1];
        }

        public void RemoveFromDeck(CardId id)
        {
            Card card = cardList.Find(c => c.ID == id);
            if (card != null)
            {
                cardList.Remove(card);
            }
        }
    }
}
