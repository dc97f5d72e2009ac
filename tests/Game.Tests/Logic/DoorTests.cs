using System;
using System.Collections.Generic;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class DoorTests : RulesTest
    {
        private readonly List<int> m_slotCounts = new List<int>();
        private readonly List<Tuple<List<CardId>, CardColor>> m_morphs = new List<Tuple<List<CardId>, CardColor>>();

        public DoorTests()
        {
            GameEventManager.OnRecalculateHandSlots += OnRecalculateHandSlots;
            GameEventManager.OnCrossroadsMorphed += OnCrossroadsMorphed;
        }

        public override void Dispose()
        {
            base.Dispose();
            GameEventManager.OnRecalculateHandSlots -= OnRecalculateHandSlots;
            GameEventManager.OnCrossroadsMorphed -= OnCrossroadsMorphed;
        }

        private void OnRecalculateHandSlots(int count)
        {
            m_slotCounts.Add(count);
        }

        private void OnCrossroadsMorphed(List<CardId> ids, CardColor color)
        {
            m_morphs.Add(Tuple.Create(ids, color));
        }

        [Fact]
        public void SeriesTakesADoorOfItsColourFromTheDeck()
        {
            GameState state = Table.EmptyMatch();
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.OnTop(state, Table.New(CardColor.Blue, CardType.Door), door, Table.New(CardColor.Red, CardType.Sun));
            Table.Play(state, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Red, CardType.Moon), Table.New(CardColor.Red, CardType.Key));
            Assert.True(state.CanUnlockDoorOfSpecificColorByLabyrinth(CardColor.Red));

            Card opened = state.UnlockDoorByLabyrinth(CardColor.Red, CardColor.Red);

            Assert.Same(door, opened);
            Assert.Equal(new List<Card> { door }, state.OpenedDoors);
            Assert.Equal(2, state.Deck.Count());
            Assert.False(state.CanUnlockDoorOfSpecificColorByLabyrinth(CardColor.Red));
            Assert.True(state.Labyrinth.TrueForAll(c => c.Matched));
            Assert.Equal(80, state.Score);
            Assert.Equal(1, state.AchievementsHelpfulData.OpenedWithSequence);
        }

        [Fact]
        public void SeriesWithACrossroadMorphsItIntoTheColourOfTheSeries()
        {
            GameState state = Table.EmptyMatch(crossroads: true, oniverse: true);
            Card oniverseDoor = Table.New(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse);
            Table.OnTop(state, oniverseDoor);
            Card crossroad = Table.Crossroad(CardType.Moon);
            Table.Play(state, Table.New(CardColor.Green, CardType.Sun), crossroad, Table.New(CardColor.Green, CardType.Key));

            state.UnlockDoorByLabyrinth(CardColor.Crossroad, CardColor.Green);

            Assert.Equal(new List<Card> { oniverseDoor }, state.OpenedDoors);
            Assert.Equal(CardColor.Green, crossroad.CurrentColor);
            Assert.Equal(CardColor.Crossroad, crossroad.Color);
            Tuple<List<CardId>, CardColor> morph = Assert.Single(m_morphs);
            Assert.Equal(new List<CardId> { crossroad.ID }, morph.Item1);
            Assert.Equal(CardColor.Green, morph.Item2);
        }

        [Fact]
        public void KeyOfTheDoorColourOpensThePendingDoor()
        {
            GameState state = Table.EmptyMatch();
            Card key = Table.New(CardColor.Red, CardType.Key);
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Blue, CardType.Key), key, Table.New(CardColor.Red, CardType.Sun), door);
            Assert.True(state.CanUnlockDoorByKey());
            Assert.Equal(new List<CardColor> { CardColor.Red }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));

            List<CardId> ids = state.UnlockDoorByKey(CardColor.Red, false);

            Assert.Equal(new List<CardId> { door.ID, key.ID }, ids);
            Assert.Equal(new List<Card> { door }, state.OpenedDoors);
            Assert.Equal(new List<Card> { key }, state.DiscardPile);
            Assert.Null(state.Hand.GetCard(door.ID));
            Assert.Null(state.Hand.GetCard(key.ID));
            Assert.Equal(100, state.Score);
            Assert.Equal(1, state.AchievementsHelpfulData.OpenedWithKey);
        }

        [Fact]
        public void CrossroadKeyOpensADoorOfAnyColourForMorePoints()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
            Card key = Table.Crossroad(CardType.Key);
            Card door = Table.New(CardColor.Brown, CardType.Door);
            Table.Hold(state, key, door);
            Assert.Equal(new List<CardColor> { CardColor.Crossroad }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));

            List<CardId> ids = state.UnlockDoorByKey(CardColor.Crossroad, false);

            Assert.Equal(key.ID, ids[1]);
            Assert.Equal(150, state.Score);
        }

        [Fact]
        public void TreasuredKeyIsOfferedApartAndItsSlotIsFilledAgain()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card key = Table.New(CardColor.Green, CardType.Key);
            Card otherTreasure = Table.New(CardColor.Blue, CardType.Sun);
            state.Hand.AddTreasureCardInHand(key);
            state.Hand.AddTreasureCardInHand(otherTreasure);
            Card door = Table.New(CardColor.Green, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Moon), door);
            m_slotCounts.Clear();

            Assert.Empty(state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));
            Assert.Equal(new List<CardColor> { CardColor.Green }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Treasure));
            Assert.True(state.CanUnlockDoorByKey());

            state.UnlockDoorByKey(CardColor.Green, true);

            Assert.Equal(new List<Card> { key }, state.DiscardPile);
            Assert.Same(otherTreasure, state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.True(state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE + 1).IsBlank());
            Assert.Equal(new List<int> { 6 }, m_slotCounts);
        }

        [Fact]
        public void ChromaticChaosLetsAKeyOfAnotherColourOpenTheDoor()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Blue, CardType.Key), Table.New(CardColor.Brown, CardType.Key), door);
            Assert.False(state.CanUnlockDoorByKey());
            Assert.Empty(state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard, true));

            state.RalliedDenizens.Add(Table.Denizen(CardType.ChromaticChaos));

            Assert.True(state.CanUnlockDoorByKey());
            Assert.Empty(state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));
            Assert.Equal(new List<CardColor> { CardColor.Blue, CardColor.Brown }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard, true));

            List<CardId> ids = state.UnlockDoorByKey(CardColor.Brown, false);
            Assert.Equal(CardColor.Brown, ids[1].Color);
            Assert.Equal(new List<Card> { door }, state.OpenedDoors);
        }

        [Fact]
        public void ChromaticChaosOffersOnlyKeysThatCouldNotOpenTheDoorAlready()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            state.RalliedDenizens.Add(Table.Denizen(CardType.ChromaticChaos));
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Key), Table.New(CardColor.Green, CardType.Key), door);

            Assert.Equal(new List<CardColor> { CardColor.Red }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));
            Assert.Equal(new List<CardColor> { CardColor.Green }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard, true));
        }

        [Fact]
        public void ChromaticChaosOffersTheOtherColoursWhoseDoorIsInTheDeck()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            Table.OnTop(state, Table.New(CardColor.Red, CardType.Door), Table.New(CardColor.Blue, CardType.Door), Table.New(CardColor.Brown, CardType.Door));
            Assert.Empty(state.GetChromaticColorBuddies(CardColor.Red));

            state.RalliedDenizens.Add(Table.Denizen(CardType.ChromaticChaos));

            Assert.Equal(new List<CardColor> { CardColor.Blue, CardColor.Brown }, state.GetChromaticColorBuddies(CardColor.Red));
        }

        [Fact]
        public void IncantationOpensTheDoorPutLast()
        {
            GameState state = Table.EmptyMatch(glyphs: true);
            Card door = Table.New(CardColor.Blue, CardType.Door, CardExpansion.Glyphs);

            state.UnlockDoorByIncantation(door);

            Assert.Equal(new List<Card> { door }, state.OpenedDoors);
            Assert.Equal(200, state.Score);
            Assert.Equal(1, state.AchievementsHelpfulData.OpenedWithIncantation);
        }

        [Fact]
        public void PendingDoorLeavesTheHandWithoutGoingToAPile()
        {
            GameState state = Table.EmptyMatch();
            Card door = Table.New(CardColor.Green, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Sun), door);

            Assert.Same(door, state.RemoveDoorFromHand());
            Assert.False(state.Hand.HasDoor());
            Assert.Empty(state.Limbo);
        }

        [Theory]
        [InlineData(false, 2)]
        [InlineData(true, 3)]
        public void AllDoorsOfAColourOpenedFirstAreTold(bool glyphs, int doorsOfAColour)
        {
            GameState state = Table.EmptyMatch(glyphs: glyphs);
            for (int i = 0; i < doorsOfAColour - 1; ++i)
            {
                state.UnlockDoorByIncantation(Table.New(CardColor.Red, CardType.Door));
            }
            Assert.False(state.AchievementsHelpfulData.RedOpenedFirst);

            state.UnlockDoorByIncantation(Table.New(CardColor.Red, CardType.Door, CardExpansion.Glyphs));
            Assert.True(state.AchievementsHelpfulData.RedOpenedFirst);

            state.UnlockDoorByIncantation(Table.New(CardColor.Blue, CardType.Door));
            Assert.True(state.AchievementsHelpfulData.RedOpenedFirst);
            Assert.False(state.AchievementsHelpfulData.BlueOpenedFirst);
            Assert.False(state.AchievementsHelpfulData.AllColorsOpenedFirst);
        }

        [Fact]
        public void FourColoursOpenedFirstAreTold()
        {
            GameState state = Table.EmptyMatch();
            foreach (CardColor color in new[] { CardColor.Brown, CardColor.Green, CardColor.Red })
            {
                state.UnlockDoorByIncantation(Table.New(color, CardType.Door));
            }
            Assert.False(state.AchievementsHelpfulData.AllColorsOpenedFirst);

            state.UnlockDoorByIncantation(Table.New(CardColor.Blue, CardType.Door));
            Assert.True(state.AchievementsHelpfulData.AllColorsOpenedFirst);
        }
    }
}
