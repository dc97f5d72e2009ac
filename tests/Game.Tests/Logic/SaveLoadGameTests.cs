/*
 * Checks that SaveLoadGame saves a match to SavedGame.json in the test folder, loads it back
 * unchanged, keeps card numbering going after a load, and can describe a saved match without
 * loading it. MatchInProgress builds a seeded Oniverse match with cards in every pile, a treasure
 * in hand, a matched Labyrinth, an opened door and the flow set to NightmareState. The round trip
 * is judged first by saving the loaded match again and comparing the text, and then field by
 * field.
 */
using System;
using System.IO;
using Common;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class SaveLoadGameTests : RulesTest
    {
        private string SavedText()
        {
            return File.ReadAllText(Path.Combine(m_folder, "SavedGame.json"));
        }

        /// <summary>
        /// An Oniverse score-attack match in the middle of a nightmare, with something in every
        /// pile.
        /// </summary>
        private static GameState MatchInProgress()
        {
            Card.ResetIds();
            UnityEngine.Random.InitState(21);
            // The match id and seven flags; the loading test checks that this match is an
            // Intersection, score attack and Oniverse match.
            GameState state = new GameState("match-42", false, false, true, true, true, true, true);
            state.Deck.Shuffle();
            state.InitialDraw();
            state.Turn = 9;
            state.IncreaseTime(123.5f);
            state.FirstUnlockFromDeck = true;

            // PopCardAt(4) frees a standard hand slot before the nightmare is added to it, and the
            // key taken from the deck becomes a treasure.
            Card treasure = state.Deck.cardList.Find(c => c.IsKey());
            state.Deck.cardList.Remove(treasure);
            state.Hand.PopCardAt(4);
            state.Hand.AddTreasureCardInHand(treasure);
            Card nightmare = state.Deck.cardList.Find(c => c.IsNightmare());
            state.Deck.cardList.Remove(nightmare);
            state.Hand.AddCardInHand(nightmare);

            state.Labyrinth.Add(new Card(CardColor.Green, CardType.Sun));
            state.Labyrinth.Add(new Card(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads));
            state.Labyrinth.Add(new Card(CardColor.Green, CardType.Key));
            // The Green/Green unlock marks the Labyrinth cards as matched and gives the crossroad
            // moon a current colour of green; the loading test checks both.
            state.UnlockDoorByLabyrinth(CardColor.Green, CardColor.Green);
            // IgnoreType is set after the unlock so that the saved value is true, and the test can
            // check that it survives the round trip.
            state.Labyrinth[2].ID.IgnoreType = true;

            state.DiscardPile.Add(state.Deck.DrawTop());
            state.Limbo.Add(new Card(CardColor.Blue, CardType.Door));
            state.Prophecy.Add(new Card(CardColor.Red, CardType.Moon));
            state.RalliedDenizens.Add(new Card(CardColor.None, CardType.Mirror, CardExpansion.Oniverse));
            state.AchievementsHelpfulData.TriggeredNighmares = 3;
            state.AchievementsHelpfulData.ResolvedWithMirror = true;
            state.SetFlow(FlowState.NightmareState);
            return state;
        }

        [Fact]
        public void SavedMatchLoadsBackEqual()
        {
            GameState saved = MatchInProgress();
            SaveLoadGame.SaveGame(saved);
            string savedText = SavedText();

            // The id counter is reset before loading, as a fresh start of the game would do.
            Card.ResetIds();
            GameState loaded = SaveLoadGame.LoadGame();

            // Every field of the loaded match writes the same text as the saved one.
            SaveLoadGame.SaveGame(loaded);
            Assert.Equal(savedText, SavedText());

            Assert.Equal("match-42", loaded.MatchID);
            Assert.True(loaded.IsIntersectionGame && loaded.IsScoreAttack && loaded.IsOniverseGame);
            Assert.Equal(FlowState.NightmareState, loaded.Flow);
            Assert.Equal(9, loaded.Turn);
            Assert.Equal(123.5f, loaded.TimeInGame);
            Assert.Equal(saved.Score, loaded.Score);
            // The saved score is above zero, so the equality above is not just 0 == 0.
            Assert.True(saved.Score > 0);
            Assert.Equal(saved.Deck.cardList.ConvertAll(c => c.ToString()), loaded.Deck.cardList.ConvertAll(c => c.ToString()));
            for (int i = 0; i < Hand.MAX_TOTAL_HAND_SIZE; ++i)
            {
                // Every slot is compared, blank ones included, using CardId's == operator.
                Assert.True(saved.Hand.GetCardAt(i).ID == loaded.Hand.GetCardAt(i).ID);
                Assert.Equal(saved.Hand.GetCardAt(i).ID.InHandSinceTurn, loaded.Hand.GetCardAt(i).ID.InHandSinceTurn);
            }
            Assert.True(loaded.Hand.HasNightmare());
            Assert.Equal(CardColor.Green, loaded.Labyrinth[1].CurrentColor);
            Assert.True(loaded.Labyrinth.TrueForAll(c => c.Matched));
            Assert.True(loaded.Labyrinth[2].ID.IgnoreType);
            Assert.True(loaded.OpenedDoors[0].ID == saved.OpenedDoors[0].ID);
            Assert.True(loaded.HasMirrorRallied());
            Assert.Equal(3, loaded.AchievementsHelpfulData.TriggeredNighmares);
            Assert.Equal(saved.GetFinalScore(), loaded.GetFinalScore());
        }

        [Fact]
        public void CardsCreatedAfterALoadAreNumberedAfterTheLoadedOnes()
        {
            SaveLoadGame.SaveGame(MatchInProgress());
            Card.ResetIds();

            GameState loaded = SaveLoadGame.LoadGame();
            Card nightmare = new Card(CardColor.None, CardType.Nightmare);

            // The base deck numbers its 10 nightmares 1 to 10, and loading moves the counter past
            // them, so a new nightmare gets 11 and does not repeat any loaded id.
            Assert.Equal(11, nightmare.ID.TwinIndex);
            Assert.DoesNotContain(loaded.Deck.cardList, c => c.ID == nightmare.ID);
        }

        [Fact]
        public void SavedMatchIsDescribedWithoutResumingIt()
        {
            // With nothing saved in the folder yet, the match id is null and the Oniverse check is
            // false.
            Assert.Null(SaveLoadGame.CheckSavedGameMatchID());
            Assert.False(SaveLoadGame.CheckIfSavedGameWasOniverse());

            Card.ResetIds();
            // A different set of flags; the checks below show Glyphs and Oniverse on, and
            // Crossroads, Intersection and score attack off.
            SaveLoadGame.SaveGame(new GameState("match-7", false, false, true, false, false, true, false));

            Assert.Equal("match-7", SaveLoadGame.CheckSavedGameMatchID());
            Assert.True(SaveLoadGame.CheckIfSavedGameWasGlyphs());
            Assert.False(SaveLoadGame.CheckIfSavedGameWasCrossroads());
            Assert.False(SaveLoadGame.CheckIfSavedGameWasIntersection());
            Assert.True(SaveLoadGame.CheckIfSavedGameWasOniverse());
            Assert.False(SaveLoadGame.CheckIfSavedGameWasScoreAttack());
            Assert.True(SaveLoadGame.HasSavedGame());
        }
    }
}
