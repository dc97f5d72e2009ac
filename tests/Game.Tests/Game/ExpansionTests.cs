/*
 * Drives the expansion rules through the game flow: glyphs and incantations, crossroad cards, the
 * Door to the Oniverse, chromatic chaos and the rallied denizens. Each test starts a game with the
 * expansions it needs and lays out the hand, deck, labyrinth or discard pile with the base class
 * helpers. It then calls the GameEventManager dispatch that the named UI handler would call.
 * Afterwards it checks the shared State, the events read back with Sent, the flow state,
 * achievements and UserStatistics, and Host.Run steps the flow where it has to move on by itself.
 * State and the event manager are static, so the assembly runs its tests one at a time.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.EventHandlers;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.GameFlow
{
    public class ExpansionTests : GameFlowTest
    {
        /// <summary>
        /// One sun in each of red, blue, green and brown, used as a hand of plain locations.
        /// </summary>
        private static Card[] FourLocations()
        {
            return new[] { Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun) };
        }

        /// <summary>
        /// Sun, moon and key of the colour in hand with two other cards, and locations on the deck
        /// to refill the hand between the plays.
        /// </summary>
        private static Card[] SeriesInHand(CardColor color, Card second = null)
        {
            // A non-null second takes the moon's place, which is how a crossroad joins the series;
            // the sun and key always keep the given colour.
            Card[] series = { Take(color, CardType.Sun), second ?? Take(color, CardType.Moon), Take(color, CardType.Key) };
            Hold(series[0], series[1], series[2], Take(CardColor.Blue, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            OnTop(Take(CardColor.Blue, CardType.Moon), Take(CardColor.Brown, CardType.Moon));
            return series;
        }

        [Fact]
        public void DiscardedGlyphOpensTheDoorPutLastAndTheOthersGoUnderTheDeck()
        {
            NewGame(glyphs: true);
            Card glyph = Take(CardColor.Blue, CardType.Glyph, CardExpansion.Glyphs);
            Hold(glyph, Take(CardColor.Red, CardType.Sun), Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));
            Card door = Take(CardColor.Green, CardType.Door, CardExpansion.Glyphs);
            // The door sits second from the top among four other cards, so the five cards the
            // incantation shows hold it together with all four others.
            Card[] others = { Take(CardColor.Blue, CardType.Moon), Take(CardColor.None, CardType.Nightmare), Take(CardColor.Green, CardType.Key), Take(CardColor.Brown, CardType.Moon) };
            OnTop(others[0], door, others[1], others[2], others[3]);

            GameEventManager.DispatchDiscard(glyph.ID);

            // OnIncantation carries the five IDs in deck order, the door in second place, and the
            // flow waits in IncantationState for the reorder.
            Assert.Equal(new[] { others[0].ID, door.ID, others[1].ID, others[2].ID, others[3].ID }, (List<CardId>)Sent(nameof(GameEventManager.OnIncantation)).Single()[0]);
            Assert.Equal(FlowState.IncantationState, State.Flow);
            Assert.True(State.AchievementsHelpfulData.IncantationTriggered);

            // IncantationHandler.OnIncantationDone: the slots in order, the door in the last one.
            GameEventManager.DispatchIncantationReorder(others.Select(c => c.ID).Append(door.ID).ToList());

            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            // The front of cardList now holds the four others in reverse slot order: they went
            // under the deck one at a time, so others[0] from the first slot ends fourth and
            // others[3] first.
            Assert.Equal(others.Reverse(), State.Deck.cardList.Take(4));
            Assert.Empty(State.Prophecy);
            Assert.Equal(200, State.Score);
            Assert.Equal(1, State.AchievementsHelpfulData.OpenedWithIncantation);
            Assert.Equal(false, Sent(nameof(GameEventManager.OnIncrementDeckCount)).Single()[0]);
            // The door reaches the view through OnUnlockFromIncantation, not through
            // OnUnlockFromDeck as a door opened by a series does.
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnUnlockFromIncantation)).Single()[0]);
            Assert.True(Unlocked(AchievementType.Incantation));
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void GlyphMatchIsWonOnlyOnceItsFourGlyphDoorsAreOpenedToo()
        {
            NewGame(glyphs: true);
            // Every door leaves the deck so that none can be drawn while the host steps the flow;
            // the glyph doors are held back for the second part.
            List<Card> doors = State.Deck.cardList.FindAll(c => c.IsDoor());
            State.Deck.cardList.RemoveAll(c => c.IsDoor());
            // Opening only the non-glyph doors gives eight, which is not enough for a win in a
            // glyph match.
            State.OpenedDoors.AddRange(doors.FindAll(c => c.ID.Expansion != CardExpansion.Glyphs));
            Host.Run(2);

            Assert.Equal(8, State.OpenedDoors.Count);
            Assert.Empty(Sent(nameof(GameEventManager.OnVictory)));
            Assert.Equal(FlowState.InitialState, State.Flow);

            // The four glyph doors bring the count to twelve, and one more step is then enough for
            // OnVictory and VictoryState.
            State.OpenedDoors.AddRange(doors.FindAll(c => c.ID.Expansion == CardExpansion.Glyphs));
            Host.Run(1);

            Assert.Equal(12, State.OpenedDoors.Count);
            Assert.Single(Sent(nameof(GameEventManager.OnVictory)));
            Assert.Equal(FlowState.VictoryState, State.Flow);
            Assert.True(Unlocked(AchievementType.NoGlyphs));
        }

        [Fact]
        public void SeriesWithACrossroadOpensTheDoorOfTheColourChosen()
        {
            NewGame(crossroads: true);
            // The crossroad is a moon whose Color is Crossroad; it stands in for the green moon in
            // the sun, moon, key series.
            Card crossroad = Take(CardColor.Crossroad, CardType.Moon, CardExpansion.Crossroads);
            Card[] series = SeriesInHand(CardColor.Green, crossroad);
            // The green door is looked up in the deck because the series opens a door taken from
            // the deck, which OnUnlockFromDeck reports.
            Card door = State.Deck.cardList.Find(c => c.IsDoor() && c.Color == CardColor.Green);

            Play(series);

            Assert.Equal(FlowState.UnlockDoorWithCrossroadsState, State.Flow);
            object[] choice = Sent(nameof(GameEventManager.OnChooseToUnlockWithCrossroads)).Single();
            Assert.Equal(series.Select(c => c.ID), (List<CardId>)choice[0]);
            // The only colour offered is green, the colour that the sun and the key of the series
            // share.
            Assert.Equal(new List<CardColor> { CardColor.Green }, choice[1]);

            // UnlockWithCrossroadHandler: the card dropped on the green door.
            GameEventManager.DispatchUnlockWithCrossroadConfirm(CardColor.Green);

            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnUnlockFromDeck)).Single()[0]);
            // The chosen colour goes into CurrentColor while Color stays Crossroad, and
            // OnCrossroadsMorphed tells the view which cards changed and to what colour.
            Assert.Equal(CardColor.Green, crossroad.CurrentColor);
            Assert.Equal(CardColor.Crossroad, crossroad.Color);
            object[] morph = Sent(nameof(GameEventManager.OnCrossroadsMorphed)).Single();
            Assert.Equal(new List<CardId> { crossroad.ID }, morph[0]);
            Assert.Equal(CardColor.Green, morph[1]);
            // After the morph, all three series cards count as matched.
            Assert.True(State.Labyrinth.TrueForAll(c => c.Matched));
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void EscapeDiscardsTheHandAndDealsANewOne()
        {
            NewGame(crossroads: true, oniverse: true);
            // A crossroads dead end put in the treasure slot, to check that the escape leaves
            // treasures in place.
            Card treasure = Take(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads);
            State.Hand.AddTreasureCardInHand(treasure);
            Card[] deadEnds = Enumerable.Range(0, 5).Select(i => Take(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads)).ToArray();
            // Five dead ends fill the standard hand; the escape discards all of them, which
            // EscapedDeadEnds counts as 5.
            Hold(deadEnds);
            Card[] next = FourLocations().Append(Take(CardColor.Red, CardType.Moon)).ToArray();
            OnTop(next);

            GameEventManager.DispatchEscape();

            Assert.Equal(deadEnds, State.DiscardPile);
            // The treasure slot is the index right after the standard hand,
            // MAX_STANDARD_HAND_SIZE.
            Assert.Same(treasure, State.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Equal(1, State.AchievementsHelpfulData.Escapes);
            Assert.Equal(5, State.AchievementsHelpfulData.EscapedDeadEnds);
            Assert.True(Unlocked(AchievementType.Escape5DeadEnds));
            // The new hand is not dealt at once: the flow is left in FillHandState.
            Assert.Equal(FlowState.FillHandState, State.Flow);

            // Six steps of the host draw the five cards put on top into the hand, in deck order,
            // and bring the flow back to InitialState.
            Host.Run(6);

            Assert.Equal(next.Select(c => c.ID), State.Hand.GetCardIds(HandSlots.SlotType.Hand));
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void FirstSeriesOfAnOniverseMatchOpensTheDoorChosenFromTheDeck()
        {
            NewGame(oniverse: true);
            Card[] series = SeriesInHand(CardColor.Red);
            // The Door to the Oniverse is found by its expansion, not by its colour; the series
            // itself is red.
            Card door = State.Deck.cardList.Find(c => c.IsDoor() && c.ID.Expansion == CardExpansion.Oniverse);

            Play(series);

            Assert.Equal(FlowState.UnlockDoorWithDeckOniverseState, State.Flow);
            // The event gives the series, its colour and the extra colours that chromatic chaos
            // would allow, an empty list here as no denizen is rallied.
            Assert.Equal(new object[] { series.Select(c => c.ID).ToList(), CardColor.Red, new List<CardColor>() },
                         Sent(nameof(GameEventManager.OnChooseToUnlockWithDeckOniverse)).Single());

            // UnlockWithDeckOniverseHandler: the last card dropped on the Door to the Oniverse.
            GameEventManager.DispatchUnlockWithDeckOniverseConfirm(CardColor.Crossroad, CardColor.Red);

            // Crossroad is the colour the Door to the Oniverse carries, as the door set up in the
            // next test shows, so the first argument picks that door and the second gives the
            // series' colour.
            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            Assert.Same(door.ID, Sent(nameof(GameEventManager.OnUnlockFromDeck)).Single()[0]);
            // Opening it shows every denizen left in the deck, in deck order, and dismisses none.
            Assert.Equal(State.Deck.cardList.FindAll(c => c.IsDenizen()).Select(c => c.ID), (List<CardId>)Sent(nameof(GameEventManager.OnShowDenizensFromDeck)).Single()[0]);
            Assert.Empty(Sent(nameof(GameEventManager.OnDismissDenizen)));
            // Every labyrinth card is matched and keeps red as its current colour.
            Assert.True(State.Labyrinth.TrueForAll(c => c.Matched && c.CurrentColor == CardColor.Red));
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void ChromaticChaosLetsASeriesOpenADoorOfAnotherColour()
        {
            NewGame(oniverse: true);
            // The Door to the Oniverse is already open, and so are both green doors.
            State.OpenedDoors.Add(Take(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse));
            State.OpenedDoors.AddRange(new[] { Take(CardColor.Green, CardType.Door), Take(CardColor.Green, CardType.Door) });
            Rally(CardType.ChromaticChaos, out Card chaos);
            Card[] series = SeriesInHand(CardColor.Red);
            Card door = State.Deck.cardList.Find(c => c.IsDoor() && c.Color == CardColor.Blue);

            Play(series);

            // Worked example: red is the series' own colour and green's two doors are already
            // open, which leaves blue and brown to be offered through chaos.
            Assert.Equal(new List<CardColor> { CardColor.Blue, CardColor.Brown }, Sent(nameof(GameEventManager.OnChooseToUnlockWithDeckOniverse)).Single()[2]);

            // UnlockWithDeckOniverseHandler: the last card dropped on the blue door.
            GameEventManager.DispatchUnlockWithDeckOniverseConfirm(CardColor.Blue, CardColor.Red);

            // The red series opens the blue door, and chaos used this way is discarded and
            // dismissed from the rallied row.
            Assert.Equal(door, State.OpenedDoors.Last());
            Assert.True(State.Labyrinth.TrueForAll(c => c.Matched));
            Assert.Empty(State.RalliedDenizens);
            Assert.Equal(new List<Card> { chaos }, State.DiscardPile);
            Assert.Equal(CardType.ChromaticChaos, ((CardId)Sent(nameof(GameEventManager.OnDismissDenizen)).Single()[0]).Type);
            Assert.True(UserStatistics.GetChromaticChaosUsed());
        }

        [Fact]
        public void ChromaticChaosLetsAKeyOfAnotherColourOpenTheDrawnDoor()
        {
            NewGame(oniverse: true);
            Rally(CardType.ChromaticChaos, out Card chaos);
            Card key = Take(CardColor.Brown, CardType.Key);
            Card door = Take(CardColor.Red, CardType.Door);
            // The hand holds blue and brown keys but no red one, so a plain key cannot open the
            // red door drawn from the top.
            Hold(Take(CardColor.Blue, CardType.Key), key, Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun));
            OnTop(door);

            // Two steps draw the door and bring up OnChooseToUnlock.
            Host.Run(2);

            UnlockChoiceColors colors = (UnlockChoiceColors)Sent(nameof(GameEventManager.OnChooseToUnlock)).Single()[1];
            Assert.Empty(colors.unlockableColors);
            // chromaticColors lists the colours of the keys in hand, which chaos lets open the
            // door of another colour.
            Assert.Equal(new List<CardColor> { CardColor.Blue, CardColor.Brown }, colors.chromaticColors);

            // UnlockChoiceHandler: the door dropped on the brown key of the chromatic row.
            GameEventManager.DispatchUnlockChoice(CardColor.Brown, UnlockByKeyFakeTwinIndex.ByChromatisedKeyInHand);

            Assert.Equal(new List<Card> { door }, State.OpenedDoors);
            // The brown key that was used goes to the discard pile first, then the chaos denizen.
            Assert.Equal(new List<Card> { key, chaos }, State.DiscardPile);
            Assert.Empty(State.RalliedDenizens);
            Assert.True(Unlocked(AchievementType.ChromaticOnDrawn));
            Assert.True(UserStatistics.GetChromaticChaosUsed());
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void DrawnDenizenIsRalliedByPayingALocation()
        {
            NewGame(oniverse: true);
            Card denizen = Take(CardColor.None, CardType.HammerBird, CardExpansion.Oniverse);
            Card[] hand = FourLocations();
            Hold(hand);
            // With four cards in hand, the denizen is the next card drawn.
            OnTop(denizen);

            Host.Run(2);

            Assert.Equal(new object[] { denizen.ID, true }, Sent(nameof(GameEventManager.OnDenizenDrawn)).Single());
            Assert.Equal(FlowState.RallyState, State.Flow);

            // RallyHandler: the glowing location clicked.
            GameEventManager.DispatchRallyDenizenWithCard(hand[1].ID);

            // The denizen joins the rallied row, and the location paid for it goes to the discard
            // pile.
            Assert.Equal(new List<Card> { denizen }, State.RalliedDenizens);
            Assert.Equal(new List<Card> { hand[1] }, State.DiscardPile);
            Assert.Same(denizen.ID, Sent(nameof(GameEventManager.OnRallyCard)).Single()[0]);
            Assert.Same(hand[1].ID, Sent(nameof(GameEventManager.OnDiscardCard)).Single()[0]);
            Assert.True(State.Hand.IsValid());
            // The four locations less the one paid leave three cards, and the hand still counts as
            // valid.
            Assert.Equal(3, State.Hand.Count());
            Assert.Equal(1, State.AchievementsHelpfulData.Rallies);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void DrawnDenizenTurnedDownIsDiscarded()
        {
            NewGame(oniverse: true);
            Card denizen = Take(CardColor.None, CardType.Cyclobot, CardExpansion.Oniverse);
            Hold(FourLocations());
            OnTop(denizen);
            // Two steps draw the denizen, as in the rally test, before it is turned down.
            Host.Run(2);

            GameEventManager.DispatchDiscardDenizen();

            // Turning the denizen down puts it on the discard pile and costs no card from the
            // hand.
            Assert.Equal(new List<Card> { denizen }, State.DiscardPile);
            Assert.Same(denizen.ID, Sent(nameof(GameEventManager.OnDiscardCard)).Single()[0]);
            Assert.Empty(State.RalliedDenizens);
            Assert.True(State.Hand.IsValid());
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void HammerBirdTakesTheLastRunOfOneColourOffTheLabyrinth()
        {
            NewGame(crossroads: true, oniverse: true);
            // Rally returns the RalliedDenizen the dispatch works on and gives the denizen card
            // through out.
            RalliedDenizen hammerBird = Rally(CardType.HammerBird, out Card bird);
            Card blue = Take(CardColor.Blue, CardType.Sun);
            // The crossroad sun between the red moon and the red key counts in the red run, so the
            // run is the last three cards and stops at the blue sun.
            Card[] run = { Take(CardColor.Red, CardType.Moon), Take(CardColor.Crossroad, CardType.Sun, CardExpansion.Crossroads), Take(CardColor.Red, CardType.Key) };
            State.Labyrinth.Add(blue);
            State.Labyrinth.AddRange(run);

            GameEventManager.DispatchUseDenizenHammerBird(hammerBird);
            Host.Run(1);

            Assert.Equal(new List<Card> { blue }, State.Labyrinth);
            // The run goes to the discard pile in labyrinth order, followed by the hammer bird
            // itself.
            Assert.Equal(run.Append(bird), State.DiscardPile);
            Assert.Equal(1, Sent(nameof(GameEventManager.OnRemoveCardsFromLabyrinth)).Single()[0]);
            Assert.Same(bird.ID, Sent(nameof(GameEventManager.OnDismissDenizen)).Single()[0]);
            Assert.Empty(State.RalliedDenizens);
            // Using the bird takes the Button off the rallied denizen's object.
            Assert.Null(hammerBird.GetComponent<Button>());
            Assert.True(UserStatistics.GetHammerbirdUsed());
        }

        [Fact]
        public void SquirrelSpiesPutTheTopFiveBackInTheOrderChosen()
        {
            NewGame(oniverse: true);
            RalliedDenizen squirrel = Rally(CardType.SquirrelSpies, out Card denizen);
            Card[] five = { Take(CardColor.Red, CardType.Sun), Take(CardColor.Red, CardType.Door), Take(CardColor.None, CardType.Nightmare),
                            Take(CardColor.Blue, CardType.Moon), Take(CardColor.Green, CardType.Key) };
            OnTop(five);
            // The deck count is taken after the five are put on top, so the spying takes exactly
            // those five away.
            int deck = State.Deck.Count();

            GameEventManager.DispatchUseSquirrelSpies(squirrel);

            Assert.Equal(five.Select(c => c.ID), (List<CardId>)Sent(nameof(GameEventManager.OnSquirrelSpying)).Single()[0]);
            // While spying, the five wait in the prophecy, out of the deck.
            Assert.Equal(five, State.Prophecy);
            Assert.Equal(deck - 5, State.Deck.Count());
            Assert.Equal(FlowState.SquirrelSpyingState, State.Flow);
            // The squirrel spies are discarded as soon as they are used, before the reorder.
            Assert.Equal(new List<Card> { denizen }, State.DiscardPile);
            Assert.True(UserStatistics.GetSquirrelSpiesUsed());

            // SquirrelSpyingHandler: the slots in order, the first one to end on top.
            Card[] order = { five[2], five[0], five[4], five[3], five[1] };
            // Worked example: the nightmare five[2] is in the first slot and so ends on top, which
            // sets SetNighmareNext.
            GameEventManager.DispatchSquirrelSpyingReorder(order.Select(c => c.ID).ToList());

            Assert.Equal(order, FromTop(5));
            Assert.Empty(State.Prophecy);
            Assert.True(State.AchievementsHelpfulData.SetNighmareNext);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void HarpoonHunterHuntsTheNightmaresToTheDiscardPileAndPutsTheRestUnderTheDeck()
        {
            NewGame(oniverse: true);
            RalliedDenizen hunter = Rally(CardType.HarpoonHunter, out Card denizen);
            Card[] five = { Take(CardColor.Red, CardType.Sun), Take(CardColor.None, CardType.Nightmare), Take(CardColor.Blue, CardType.Moon),
                            Take(CardColor.None, CardType.Nightmare), Take(CardColor.Green, CardType.Key) };
            OnTop(five);
            // The count is taken with the five on top, so the two nightmares hunted away show as
            // deck - 2.
            int deck = State.Deck.Count();

            GameEventManager.DispatchUseHarpoonHunter(hunter);

            // All five cards are shown, nightmares included.
            Assert.Equal(five.Select(c => c.ID), (List<CardId>)Sent(nameof(GameEventManager.OnHarpoonHunting)).Single()[0]);
            Assert.Equal(FlowState.HarpoonHuntingState, State.Flow);
            Assert.True(UserStatistics.GetHarpoonHunter());

            // HarpoonHuntingHandler: the cards that are not nightmares, in slot order.
            GameEventManager.DispatchHarpoonHuntingReorder(new List<CardId> { five[2].ID, five[0].ID, five[4].ID });

            // Unlike the incantation, the three go under the deck as one block in slot order, so
            // the front of cardList reads five[2], five[0], five[4].
            Assert.Equal(new[] { five[2], five[0], five[4] }, State.Deck.cardList.Take(3));
            Assert.Equal(deck - 2, State.Deck.Count());
            // The hunter is discarded before the two nightmares, which follow in their deck order.
            Assert.Equal(new[] { denizen, five[1], five[3] }, State.DiscardPile);
            Assert.Empty(State.Prophecy);
            Assert.Empty(State.RalliedDenizens);
            Assert.Equal(FlowState.InitialState, State.Flow);
        }

        [Fact]
        public void ArchitectLetsACardOfTheSameSymbolFollow()
        {
            NewGame(oniverse: true);
            RalliedDenizen architect = Rally(CardType.Architect, out Card denizen);
            Card first = Take(CardColor.Red, CardType.Sun);
            Card second = Take(CardColor.Blue, CardType.Sun);
            // Two suns in hand: first is played, and second has the same symbol, which the
            // architect lets follow.
            Hold(first, second, Take(CardColor.Green, CardType.Moon), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));
            OnTop(Take(CardColor.Blue, CardType.Moon));
            Play(first);
            Host.Run(1);
            // RalliedDenizen.EnableArchitect: the hand's cards of the labyrinth's last symbol glow; one is clicked.
            Transform card = new GameObject("BlueSun").transform;
            card.gameObject.AddComponent<CardIdentity>().Identity = second.ID;

            GameEventManager.DispatchUseDenizenArchitect(architect, card);

            // The architect does not play the card itself: it sends OnMoveCardsFromHandToLabyrinth
            // with the clicked transform and discards the denizen.
            Assert.Same(card, Sent(nameof(GameEventManager.OnMoveCardsFromHandToLabyrinth)).Single()[0]);
            Assert.Equal(new List<Card> { denizen }, State.DiscardPile);
            Assert.True(UserStatistics.GetArchitectUsed());

            // GameSceneController.OnMoveCardsFromHandToLabyrinth drops the card on the labyrinth.
            GameEventManager.DispatchPlay(second.ID);

            // The blue sun now follows the red sun in the labyrinth.
            Assert.Equal(new List<Card> { first, second }, State.Labyrinth);
            Assert.Equal(2, State.Turn);
        }

        [Fact]
        public void CyclobotSwapsAHandLocationForACardOfTheDiscardPile()
        {
            NewGame(oniverse: true);
            RalliedDenizen cyclobot = Rally(CardType.Cyclobot, out Card denizen);
            Card given = Take(CardColor.Blue, CardType.Sun);
            Card back = Take(CardColor.Red, CardType.Key);
            // The red key is the only card in the discard pile, the one the cyclobot will hand
            // back.
            State.DiscardPile.Add(back);
            Hold(Take(CardColor.Red, CardType.Sun), given, Take(CardColor.Green, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));

            // RalliedDenizen.EnableCyclobot: a glowing hand location clicked.
            GameEventManager.DispatchGetCyclobotPile(denizen.ID, given.ID);

            // The pile is shown with the IDs of the discard pile, together with the denizen and
            // the hand card offered.
            Assert.Equal(new object[] { denizen.ID, given.ID, new List<CardId> { back.ID } }, Sent(nameof(GameEventManager.OnShowCyclobotPile)).Single());

            // ShowDiscardPileHandler.InitCyclobot: the red key cell clicked.
            GameEventManager.DispatchCyclobotExchange(denizen.ID, given.ID, new CardId(back.ID.Color, back.ID.Type, back.ID.TwinIndex));
            GameEventManager.DispatchUseCyclobot(cyclobot);

            // The red key was named by a new CardId built from its colour, type and twin index,
            // not by its own ID object, and it still takes the blue sun's slot 1 in the hand.
            Assert.Same(back, State.Hand.GetCardAt(1));
            // The blue sun that was given goes to the discard pile, followed by the cyclobot.
            Assert.Equal(new List<Card> { given, denizen }, State.DiscardPile);
            Assert.Same(back.ID, Sent(nameof(GameEventManager.OnDrawFromDiscard)).Single()[0]);
            Assert.Same(denizen.ID, Sent(nameof(GameEventManager.OnDismissDenizen)).Single()[0]);
            Assert.True(UserStatistics.GetCyclobotUsed());
        }

        [Fact]
        public void TreasureKeeperKeepsAHandCardAsATreasure()
        {
            NewGame(oniverse: true);
            RalliedDenizen keeper = Rally(CardType.TreasureKeeper, out Card denizen);
            Card kept = Take(CardColor.Green, CardType.Key);
            Hold(kept, Take(CardColor.Red, CardType.Sun), Take(CardColor.Blue, CardType.Sun), Take(CardColor.Brown, CardType.Sun), Take(CardColor.Red, CardType.Moon));
            Card top = Take(CardColor.Blue, CardType.Moon);
            OnTop(top);

            // RalliedDenizen.EnableTreasureKeeper: a glowing hand card clicked.
            GameEventManager.DispatchKeepCardAsTreasure(denizen.ID, kept.ID);
            GameEventManager.DispatchUseTreasureKeeper(keeper);

            // The kept key moves from slot 0 to the treasure slot after the standard hand, and the
            // hand is given six slots.
            Assert.Same(kept, State.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.Equal(6, Sent(nameof(GameEventManager.OnRecalculateHandSlots)).Single()[0]);
            Assert.Same(kept.ID, Sent(nameof(GameEventManager.OnDrawFromHand)).Single()[0]);
            Assert.Equal(new List<Card> { denizen }, State.DiscardPile);
            Assert.True(UserStatistics.GetTreasureKeeperUsed());

            Host.Run(1);

            // One step refills slot 0, left empty by the kept key, with the card that was on top.
            Assert.Same(top, State.Hand.GetCardAt(0));
        }
    }
}
