/*
 * Each test plays a match through the GameFlowTest helpers. It starts with NewGame, sets the hand
 * and the deck top with Take, Hold and OnTop, then drives play by dispatching GameEventManager
 * events and stepping frames with Host.Run. It then checks the GameState, the events recorded
 * through Sent, the save and the stored statistics. Because the recorder keeps every event raised
 * since the fixture was built, Single on Sent also proves that an event was raised only once.
 * LeaveAndContinue clears that record, so after resuming only the resumed match's events count.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Common;
using Game.Controllers;
using Game.EventHandlers;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.GameFlow
{
    public class MatchTests : GameFlowTest
    {
        /// <summary>
        /// Flattens flow, score, turn, deck order, hand, labyrinth, discard pile, opened doors and
        /// limbo into one "|"-separated string, so a resumed match can be compared with the one
        /// left without comparing object references. A matched labyrinth card gets a trailing "*",
        /// so a red sun that completed a series reads differently from one still open.
        /// </summary>
        private static string Describe(GameState state)
        {
            return string.Join("|", state.Flow, state.Score, state.Turn, string.Join(",", state.Deck.cardList), state.Hand,
                string.Join(",", state.Labyrinth.Select(c => c + (c.Matched ? "*" : ""))), string.Join(",", state.DiscardPile),
                string.Join(",", state.OpenedDoors), string.Join(",", state.Limbo));
        }

        [Fact]
        public void NewGameDealsFiveLocationsAndSavesTheMatch()
        {
            GameState state = NewGame();

            // OnDrawHand must be raised exactly once during NewGame; its first argument is the
            // dealt id list, compared in order with the standard slots.
            List<CardId> dealt = (List<CardId>)Sent(nameof(GameEventManager.OnDrawHand)).Single()[0];
            Assert.Equal(state.Hand.GetCardIds(HandSlots.SlotType.Standard), dealt);
            Assert.Equal(5, dealt.Count);
            Assert.All(dealt, id => Assert.True(id.IsLocation()));
            // The single deck count sent is 76 while the deck then holds 76 - 5 = 71, so the count
            // the view receives does not take off the five dealt.
            Assert.Equal(76, Sent(nameof(GameEventManager.OnDeckCount)).Single()[0]);
            Assert.Equal(76 - 5, state.Deck.Count());
            Assert.Empty(state.Limbo);
            Assert.Equal(FlowState.InitialState, state.Flow);
            // The match is already saved after the deal: loading it back gives the same match id,
            // hand text and deck order.
            GameState saved = SaveLoadGame.LoadGame();
            Assert.Equal(GameSettings.Instance.MatchID, saved.MatchID);
            Assert.Equal(state.Hand.ToString(), saved.Hand.ToString());
            Assert.Equal(string.Join(",", state.Deck.cardList), string.Join(",", saved.Deck.cardList));
        }

        [Fact]
        public void MatchLeftForTheMenuIsContinuedAsItWas()
        {
            // Glyphs and crossroads are set here because LeaveAndContinue clears every mode flag
            // before reloading the game scene, so the asserts further down only pass if the
            // resumed match restores them.
            NewGame(glyphs: true, crossroads: true);
            Card sun = Take(CardColor.Red, CardType.Sun);
            Card moon = Take(CardColor.Blue, CardType.Moon);
            // The five held cards include the sun to play and the moon to discard. The red key and
            // blue sun put on top are the two cards drawn to refill after them.
            Hold(sun, moon, Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Green, CardType.Moon));
            OnTop(Take(CardColor.Red, CardType.Key), Take(CardColor.Blue, CardType.Sun));
            Play(sun);
            // A frame between the play and the discard lets the hand refill, as Play does between
            // cards, so the discard meets a full hand.
            Host.Run(1);
            GameEventManager.DispatchDiscard(moon.ID);
            Host.Run(1);
            string left = Describe(State);

            // The resume happens in a fresh game scene and after the recorded events are cleared,
            // so every Sent below sees only events of the resumed match.
            GameState resumed = LeaveAndContinue();

            // OnResumeGame must carry the very object that becomes GameManager's state.
            Assert.Same(resumed, Sent(nameof(GameEventManager.OnResumeGame)).Single()[0]);
            Assert.Equal(left, Describe(resumed));
            Assert.True(GameSettings.Instance.IsGlyphGame && GameSettings.Instance.IsCrossroadsGame);
            Assert.False(GameSettings.Instance.IsOniverseGame);
            // On resume the view gets exactly one deck count, one dead-end count and one request
            // to show the dead-end counter, all matching the resumed deck.
            Assert.Equal(resumed.Deck.Count(), Sent(nameof(GameEventManager.OnDeckCount)).Single()[0]);
            Assert.Equal(resumed.Deck.CountDeadEnds(), Sent(nameof(GameEventManager.OnDeadEndCount)).Single()[0]);
            Assert.Equal(true, Sent(nameof(GameEventManager.OnShowDeadEndCount)).Single()[0]);
        }

        [Fact]
        public void PlayedCardEndsTheLabyrinthAndTheHandIsRefilled()
        {
            NewGame();
            Card sun = Take(CardColor.Red, CardType.Sun);
            Card top = Take(CardColor.Blue, CardType.Moon);
            Hold(sun, Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Green, CardType.Moon));
            OnTop(top);
            // The count is taken after OnTop, so the single refill below lowers it by exactly one.
            int deck = State.Deck.Count();

            GameEventManager.DispatchPlay(sun.ID);
            Host.Run(1);

            // One dispatched play plus one frame: the sun is the whole labyrinth, and slot 0,
            // which it left, holds the card that was on top.
            Assert.Equal(new List<Card> { sun }, State.Labyrinth);
            Assert.Equal(1, State.Turn);
            Assert.Same(top, State.Hand.GetCardAt(0));
            // The drawn card is stamped with turn 1, the turn after the play, and OnDraw is raised
            // once for it.
            Assert.Equal(1, top.ID.InHandSinceTurn);
            Assert.Same(top.ID, Sent(nameof(GameEventManager.OnDraw)).Single()[0]);
            Assert.Equal(deck - 1, State.Deck.Count());
        }

        [Fact]
        public void SeriesOfThreeOpensADoorOfItsColourFromTheDeck()
        {
            NewGame();
            Card sun = Take(CardColor.Red, CardType.Sun);
            Card moon = Take(CardColor.Red, CardType.Moon);
            Card key = Take(CardColor.Red, CardType.Key);
            Hold(sun, moon, key, Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun));
            // Play runs one frame before the second card and one before the third, so two cards
            // are drawn mid-series. The two moons on top keep a door or nightmare out of those
            // draws.
            OnTop(Take(CardColor.Blue, CardType.Moon), Take(CardColor.Green, CardType.Moon));
            // The red door is only looked up, not taken, so it stays in the deck for the completed
            // series to pull out.
            Card door = State.Deck.cardList.Find(c => c.IsDoor() && c.Color == CardColor.Red);

            Play(sun, moon, key);

            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            Assert.DoesNotContain(door, State.Deck.cardList);
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnUnlockFromDeck)).Single()[0]);
            Assert.True(State.Labyrinth.TrueForAll(c => c.Matched));
            // The score comes from the series alone, since nothing else here scores.
            Assert.Equal(80, State.Score);
            Assert.Equal(1, State.AchievementsHelpfulData.OpenedWithSequence);
            Assert.True(State.FirstUnlockFromDeck);
            // Pulling the door from the deck is followed by exactly one shuffle.
            Assert.Single(Sent(nameof(GameEventManager.OnShuffleDeck)));
            Assert.Equal(FlowState.InitialState, State.Flow);
            // Turn counts each of the three plays, although no frame runs after the last one.
            Assert.Equal(3, State.Turn);
        }

        [Fact]
        public void SeriesWithNoDoorOfItsColourLeftOnlyScores()
        {
            NewGame();
            // Every red door still in the deck is moved straight to the opened doors, so the
            // series below can find none. The count of opened doors asserted later is just the red
            // doors moved here.
            State.OpenedDoors.AddRange(State.Deck.cardList.FindAll(c => c.IsDoor() && c.Color == CardColor.Red));
            State.Deck.cardList.RemoveAll(c => c.IsDoor() && c.Color == CardColor.Red);
            Card sun = Take(CardColor.Red, CardType.Sun);
            Card moon = Take(CardColor.Red, CardType.Moon);
            Card key = Take(CardColor.Red, CardType.Key);
            Hold(sun, moon, key, Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun));
            OnTop(Take(CardColor.Blue, CardType.Moon), Take(CardColor.Green, CardType.Moon));

            Play(sun, moon, key);

            Assert.Equal(2, State.OpenedDoors.Count);
            Assert.Empty(Sent(nameof(GameEventManager.OnUnlockFromDeck)));
            // Without a door to open, the series still raises a single score increase of 80 and
            // the labyrinth is still marked matched.
            Assert.Equal(80, Sent(nameof(GameEventManager.OnIncreaseScore)).Single()[0]);
            Assert.Equal(80, State.Score);
            Assert.True(State.Labyrinth.TrueForAll(c => c.Matched));
        }

        [Fact]
        public void DiscardedCardsGoToTheDiscardPileAndTheHandIsRefilled()
        {
            // Oniverse is needed here so a treasure card can sit in the slot after the standard
            // ones.
            NewGame(oniverse: true);
            Card treasure = Take(CardColor.Red, CardType.Moon);
            // The treasure goes in slot Hand.MAX_STANDARD_HAND_SIZE. Hold only empties the
            // standard slots below that index, so the treasure survives the Hold that follows.
            State.Hand.AddTreasureCardInHand(treasure);
            Card moon = Take(CardColor.Blue, CardType.Moon);
            Card top = Take(CardColor.Red, CardType.Sun);
            Hold(moon, Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Green, CardType.Moon));
            OnTop(top);

            // Both discards are dispatched without a frame between them; the single frame after
            // them refills the standard slot the moon left with the card on top.
            GameEventManager.DispatchDiscard(treasure.ID);
            GameEventManager.DispatchDiscard(moon.ID);
            Host.Run(1);

            Assert.Equal(new List<Card> { treasure, moon }, State.DiscardPile);
            Assert.Equal(new object[] { 5, 5 }, Sent(nameof(GameEventManager.OnRecalculateHandSlots)).Skip(1).Select(a => a[0]));
            // The treasure slot stays blank after its card is discarded; only the standard slot is
            // refilled.
            Assert.True(State.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE).IsBlank());
            Assert.Same(top, State.Hand.GetCardAt(0));
            Assert.Equal(2, State.AchievementsHelpfulData.ManuallyDiscardedCards);
            // Turn is 2, the same as the number of cards discarded.
            Assert.Equal(2, State.Turn);
        }

        [Fact]
        public void DiscardedKeyShowsTheTopFiveAndTheLastOneIsDiscarded()
        {
            NewGame();
            Card key = Take(CardColor.Green, CardType.Key);
            Hold(key, Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));
            // Five cards of mixed kinds, including a nightmare and a door, are put on top so the
            // prophecy shows exactly these five in top-down order.
            Card[] five = { Take(CardColor.Blue, CardType.Moon), Take(CardColor.None, CardType.Nightmare), Take(CardColor.Red, CardType.Door),
                            Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Moon) };
            OnTop(five);
            int deck = State.Deck.Count();

            GameEventManager.DispatchDiscard(key.ID);
            Host.Run(1);

            Assert.Equal(five.Select(c => c.ID), (List<CardId>)Sent(nameof(GameEventManager.OnProphecy)).Single()[0]);
            Assert.Equal(five, State.Prophecy);
            // The prophecy takes the five off the deck while it is open.
            Assert.Equal(deck - 5, State.Deck.Count());
            Assert.Equal(FlowState.ProphecyState, State.Flow);

            // ProphecyHandler.OnProphecyDone: the nightmare in the last slot is worth 200 points.
            GameEventManager.DispatchIncreaseScore(200);
            // The four ids listed first go back on the deck in that order from the top, and the
            // last one, the nightmare, is discarded after the key, as the asserts below on the
            // discard pile and FromTop(4) show.
            GameEventManager.DispatchProphecyReorder(new List<CardId> { five[2].ID, five[0].ID, five[3].ID, five[4].ID, five[1].ID });

            Assert.Equal(new List<Card> { key, five[1] }, State.DiscardPile);
            Assert.Equal(new List<Card> { five[2], five[0], five[3], five[4] }, FromTop(4));
            Assert.Empty(State.Prophecy);
            Assert.Equal(200, State.Score);
            Assert.Equal(FlowState.InitialState, State.Flow);
            // The prophecy achievement keeps its progress in PlayerPrefs under the key built from
            // its type.
            Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("Achievement" + AchievementType.FarmIncantationsProphecies + "Steps", 0));
        }

        [Fact]
        public void DrawnDoorIsOpenedWithAKeyOfItsColour()
        {
            NewGame();
            Card key = Take(CardColor.Red, CardType.Key);
            Card door = Take(CardColor.Red, CardType.Door);
            // Four held cards leave one standard slot free, so the frames below draw the red door
            // on top into it. Only the red key matches it, so red is the only colour offered.
            Hold(Take(CardColor.Blue, CardType.Key), key, Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            OnTop(door);

            Host.Run(2);

            object[] choice = Sent(nameof(GameEventManager.OnChooseToUnlock)).Single();
            Assert.Same(door.ID, choice[0]);
            Assert.Equal(new List<CardColor> { CardColor.Red }, ((UnlockChoiceColors)choice[1]).unlockableColors);
            Assert.Empty(((UnlockChoiceColors)choice[1]).chromaticColors);
            Assert.Equal(FlowState.UnlockDoorState, State.Flow);

            // Choosing red with the key in hand discards the key, opens the door and returns to
            // the initial flow.
            GameEventManager.DispatchUnlockChoice(CardColor.Red, UnlockByKeyFakeTwinIndex.ByKeyInHand);

            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            Assert.Equal(new List<Card> { key }, State.DiscardPile);
            Assert.Same(key.ID, Sent(nameof(GameEventManager.OnDiscardCard)).Single()[0]);
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnUnlockFromKey)).Single()[0]);
            Assert.False(State.Hand.HasDoor());
            Assert.Equal(100, State.Score);
            Assert.Equal(1, State.AchievementsHelpfulData.OpenedWithKey);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void DoorNotOpenedWaitsInLimboUntilTheHandIsFull(bool keyOfItsColour)
        {
            NewGame();
            Card door = Take(CardColor.Green, CardType.Door);
            // The key is green only in the case where it can open the green door; otherwise it is
            // red and no unlock choice is offered at all.
            Hold(Take(keyOfItsColour ? CardColor.Green : CardColor.Red, CardType.Key), Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            // The red moon under the door is the card drawn later to fill the last slot.
            OnTop(door, Take(CardColor.Red, CardType.Moon));
            Host.Run(2);

            Assert.Equal(keyOfItsColour, Sent(nameof(GameEventManager.OnChooseToUnlock)).Count == 1);
            if (keyOfItsColour)
            {
                // UnlockChoiceDraggable: the door dropped away from the keys.
                GameEventManager.DispatchUnlockChoice(CardColor.None, UnlockByKeyFakeTwinIndex.None);
            }

            Assert.Equal(new List<Card> { door }, State.Limbo);
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnSendCardToLimbo)).Single()[0]);
            Assert.False(State.Hand.HasDoor());
            Assert.Equal(FlowState.InitialState, State.Flow);
            // The count is taken while the door is in limbo.
            int deck = State.Deck.Count();

            // Two more frames draw the red moon, which fills the hand. Limbo is then shuffled back
            // into the deck. One card out and one door in leaves the count where it was.
            Host.Run(2);

            Assert.True(State.Hand.IsFull());
            Assert.Empty(State.Limbo);
            Assert.Contains(door, State.Deck.cardList);
            Assert.Equal(deck, State.Deck.Count());
            Assert.Single(Sent(nameof(GameEventManager.OnAddLimboInDeck)));
            Assert.Single(Sent(nameof(GameEventManager.OnShuffleDeck)));
        }

        [Fact]
        public void TableThatCanNoLongerBeWonTurnsTheLogoRedOnceTheHandIsFullAgain()
        {
            // Lost detection is turned on, so the match is checked for being winnable at all.
            UserPreferences.SetLostDetection(true);
            NewGame();
            // The logo and controller are built by hand. The private logo field is set by
            // reflection so the controller colours this Image.
            Image logo = new GameObject("OnirimLogo").AddComponent<Image>();
            GameInfoController info = new GameObject("GameInfoController").AddComponent<GameInfoController>();
            typeof(GameInfoController).GetField("m_onirimLogo", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, logo);

            // With all red doors gone from the deck the table can no longer be won, yet the next
            // two frames raise nothing and the logo stays white.
            State.Deck.cardList.RemoveAll(c => c.IsDoor() && c.Color == CardColor.Red);
            Host.Run(2);

            Assert.Empty(Sent(nameof(GameEventManager.OnGameIsUnwinnable)));
            Assert.Equal(Color.white, logo.color);

            // A blue moon on top makes the refill after this discard a plain location. The
            // unwinnable event and the red logo only follow once the hand is full again.
            OnTop(Take(CardColor.Blue, CardType.Moon));
            GameEventManager.DispatchDiscard(State.Hand.GetCardAt(0).ID);
            Host.Run(2);

            Assert.Single(Sent(nameof(GameEventManager.OnGameIsUnwinnable)));
            Assert.Equal(Color.red, logo.color);
        }

        [Fact]
        public void LastDoorOpenedWinsTheMatchAndRecordsIt()
        {
            NewGame(scoreAttack: true);
            Card door = Take(CardColor.Brown, CardType.Door);
            // Every door except the brown one taken above counts as opened, so the brown door
            // drawn next is the last one.
            State.OpenedDoors.AddRange(State.Deck.cardList.FindAll(c => c.IsDoor()));
            State.Deck.cardList.RemoveAll(c => c.IsDoor());
            Hold(Take(CardColor.Brown, CardType.Key), Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun));
            OnTop(door);
            // With four held cards the frames draw the door, and choosing brown with the key opens
            // it. One more frame is needed before the victory is raised.
            Host.Run(2);
            GameEventManager.DispatchUnlockChoice(CardColor.Brown, UnlockByKeyFakeTwinIndex.ByKeyInHand);

            Host.Run(1);

            // OnVictory is raised once with the current state and 0.
            Assert.Equal(new object[] { State, 0 }, Sent(nameof(GameEventManager.OnVictory)).Single());
            Assert.Equal(FlowState.VictoryState, State.Flow);
            // Winning deletes the save and records one game played, one game won, the deck count
            // as the best remaining cards and the final score as the best score.
            Assert.False(SaveLoadGame.HasSavedGame());
            Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
            Assert.Equal(1, UserStatistics.GetTotalGameWon());
            Assert.Equal(State.Deck.Count(), UserStatistics.GetBestRemainingCards());
            Assert.Equal(State.GetFinalScore(), UserStatistics.GetBestScore());
            Assert.True(Unlocked(AchievementType.WinGame));
            Assert.True(Global.GameSessionJustCompleted && Global.GameSessionJustWon);
        }

        [Fact]
        public void DrawFromAnEmptyDeckLosesTheMatchAndItIsNotSavedAgain()
        {
            NewGame();
            Card sun = Take(CardColor.Red, CardType.Sun);
            Hold(sun, Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));
            // The deck is emptied after Hold, so the refill after the discard below finds nothing
            // to draw.
            State.Deck.cardList.Clear();

            GameEventManager.DispatchDiscard(sun.ID);
            Host.Run(1);

            Assert.Single(Sent(nameof(GameEventManager.OnDefeat)));
            Assert.Equal(FlowState.DefeatState, State.Flow);
            // After the defeat the save is gone, and LoadGame returns null.
            Assert.Null(SaveLoadGame.LoadGame());
            Assert.Equal(1, UserStatistics.GetTotalGamePlayed());
            Assert.Equal(0, UserStatistics.GetTotalGameWon());
            Assert.Equal(1, UnityEngine.PlayerPrefs.GetInt("Achievement" + AchievementType.Lose + "Steps", 0));
            Assert.True(Global.GameSessionJustCompleted);
            Assert.False(Global.GameSessionJustWon);

            // Leaving the lost match through the exit event must not write a save again.
            GameEventManager.DispatchExitGame();
            Assert.False(SaveLoadGame.HasSavedGame());
        }

        [Theory]
        [InlineData("nightmare with no way out")]
        [InlineData("prophecy of doors only")]
        public void MatchIsLostWhenNothingCanBeDone(string way)
        {
            NewGame();
            Card key = Take(CardColor.Red, CardType.Key);
            if (way == "nightmare with no way out")
            {
                // Hold with no cards sends all five standard cards to the deck bottom. RemoveRange
                // from index 0 removes from the bottom, since FromTop reads the list from its end,
                // so only the top three cards stay, with the nightmare then added above them.
                Hold();
                State.Deck.cardList.RemoveRange(0, State.Deck.Count() - 3);
                OnTop(Take(CardColor.None, CardType.Nightmare));
                Host.Run(2);
            }
            else
            {
                // The key is then discarded to show the top five, and all five are doors.
                Hold(key, Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
                OnTop(Take(CardColor.Red, CardType.Door), Take(CardColor.Blue, CardType.Door), Take(CardColor.Green, CardType.Door),
                      Take(CardColor.Brown, CardType.Door), Take(CardColor.Red, CardType.Door));
                GameEventManager.DispatchDiscard(key.ID);
                Host.Run(1);
            }

            Assert.Single(Sent(nameof(GameEventManager.OnDefeat)));
            Assert.Equal(FlowState.DefeatState, State.Flow);
        }

        /// <summary>
        /// The view takes one card off the deck count it was sent for the door it shows leaving
        /// the deck: UnlockChoiceHandler draws the pending door again, UnlockDoorHandler takes a
        /// door unlocked by a series from the deck. Then the count shown is the cards left.
        /// </summary>
        [Theory]
        [InlineData(FlowState.UnlockDoorState)]
        [InlineData(FlowState.UnlockDoorWithCrossroadsState)]
        [InlineData(FlowState.UnlockDoorWithDeckOniverseState)]
        public void MatchContinuedAtADoorChoiceShowsTheCardsLeft(FlowState flow)
        {
            // Crossroads or oniverse is switched on only for the flow that needs it.
            NewGame(crossroads: flow == FlowState.UnlockDoorWithCrossroadsState, oniverse: flow == FlowState.UnlockDoorWithDeckOniverseState);
            // The crossroads case uses green and the other two use red, the colour of the key
            // series or drawn door.
            CardColor color = flow == FlowState.UnlockDoorWithCrossroadsState ? CardColor.Green : CardColor.Red;
            if (flow == FlowState.UnlockDoorState)
            {
                // A matching key in hand and a door on top reach the plain door choice once the
                // door is drawn.
                Hold(Take(color, CardType.Key), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
                OnTop(Take(color, CardType.Door));
                Host.Run(2);
            }
            else
            {
                // For the crossroads flow a crossroad moon stands in the series; for the oniverse
                // flow the series is all red.
                Card second = flow == FlowState.UnlockDoorWithCrossroadsState ? Take(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads) : Take(color, CardType.Moon);
                Card[] series = { Take(color, CardType.Sun), second, Take(color, CardType.Key) };
                Hold(series[0], series[1], series[2], Take(CardColor.Blue, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
                OnTop(Take(CardColor.Blue, CardType.Moon), Take(CardColor.Brown, CardType.Moon));
                Play(series);
            }
            Assert.Equal(flow, State.Flow);

            LeaveAndContinue();
            // Only the deck count sent by the resume is recorded, because LeaveAndContinue cleared
            // the record first.
            int shown = (int)Sent(nameof(GameEventManager.OnDeckCount)).Single()[0];
            switch (flow)
            {
                case FlowState.UnlockDoorState:
                    GameEventManager.DispatchUnlockChoice(color, UnlockByKeyFakeTwinIndex.ByKeyInHand);
                    break;
                case FlowState.UnlockDoorWithCrossroadsState:
                    GameEventManager.DispatchUnlockWithCrossroadConfirm(color);
                    break;
                default:
                    // The oniverse confirmation takes the crossroad colour followed by the door's
                    // colour.
                    GameEventManager.DispatchUnlockWithDeckOniverseConfirm(CardColor.Crossroad, color);
                    break;
            }

            Assert.Single(State.OpenedDoors);
            // Once the door is opened, the deck holds exactly one card fewer than the count shown
            // on resume.
            Assert.Equal(State.Deck.Count(), shown - 1);
        }
    }
}
