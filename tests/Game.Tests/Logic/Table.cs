using System;
using Game.GameCommon;
using Logic;

namespace Game.Tests.Logic
{
    /// <summary>
    /// Each rules test starts from a fresh world and saves (achievements, matches) into a folder of
    /// its own.
    /// </summary>
    public abstract class RulesTest : IDisposable
    {
        protected readonly string m_folder;

        protected RulesTest()
        {
            m_folder = World.Fresh();
        }

        public virtual void Dispose()
        {
            World.End();
        }
    }

    /// <summary>
    /// Lays out matches for the rules tests: an emptied deck, and cards put where a test wants them.
    /// </summary>
    internal static class Table
    {
        public static GameState EmptyMatch(bool glyphs = false, bool crossroads = false, bool intersection = false, bool oniverse = false)
        {
            Card.ResetIds();
            UnityEngine.Random.InitState(7);
            GameState state = new GameState("match-1", false, false, glyphs, crossroads, intersection, oniverse, true);
            state.Deck.cardList.Clear();
            return state;
        }

        public static Card New(CardColor color, CardType type, CardExpansion expansion = CardExpansion.Vanilla)
        {
            return new Card(color, type, expansion);
        }

        public static Card Crossroad(CardType type)
        {
            return new Card(CardColor.Crossroad, type, CardExpansion.Crossroads);
        }

        public static Card Denizen(CardType type)
        {
            return new Card(CardColor.None, type, CardExpansion.Oniverse);
        }

        /// <summary>
        /// Puts the cards on the deck, the first one on top.
        /// </summary>
        public static void OnTop(GameState state, params Card[] topFirst)
        {
            for (int i = topFirst.Length - 1; i >= 0; --i)
            {
                state.Deck.AddTop(topFirst[i]);
            }
        }

        public static void Hold(GameState state, params Card[] cards)
        {
            foreach (Card card in cards)
            {
                state.Hand.AddCardInHand(card);
            }
        }

        /// <summary>
        /// Adds the cards to the end of the labyrinth; no series is matched.
        /// </summary>
        public static void Play(GameState state, params Card[] cards)
        {
            state.Labyrinth.AddRange(cards);
        }

        /// <summary>
        /// Plays the cards one by one and matches each series they complete, in the colour of its
        /// non-crossroad cards, as GameManager does when no door is left. Returns the points.
        /// </summary>
        public static int PlayAndMatch(GameState state, params Card[] cards)
        {
            int points = 0;
            foreach (Card card in cards)
            {
                state.Labyrinth.Add(card);
                if (state.LabyrinthHasThirdCardInARow())
                {
                    points += state.ConsiderTopThreeCardsAsMatched(state.GetMatchColors()[0]);
                }
            }
            return points;
        }
    }
}
