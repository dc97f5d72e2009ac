/*
 * Checks how doors are unlocked: which key colours a door offers for standard or treasure slots,
 * the Crossroad key score, the Chromatic Chaos choice, the refill of treasure slots, and the flags
 * for colours whose doors were opened first. The constructor subscribes to the static
 * GameEventManager.OnRecalculateHandSlots and records each count it raises. Dispose unsubscribes,
 * so each test sees only the events it raised itself.
 */
using System.Collections.Generic;
using Game.GameCommon;
using Logic;
using Xunit;

namespace Game.Tests.Logic
{
    public class DoorTests : RulesTest
    {
        /// <summary>
        /// Slot counts from OnRecalculateHandSlots, kept in the order they were raised.
        /// </summary>
        private readonly List<int> m_slotCounts = new List<int>();

        public DoorTests()
        {
            GameEventManager.OnRecalculateHandSlots += OnRecalculateHandSlots;
        }

        /// <summary>
        /// The event is static, so without this handlers from earlier test instances would pile up
        /// and keep receiving counts.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            GameEventManager.OnRecalculateHandSlots -= OnRecalculateHandSlots;
        }

        private void OnRecalculateHandSlots(int count)
        {
            m_slotCounts.Add(count);
        }

        [Fact]
        public void CrossroadKeyOpensADoorOfAnyColourForMorePoints()
        {
            GameState state = Table.EmptyMatch(crossroads: true);
            Card key = Table.Crossroad(CardType.Key);
            Card door = Table.New(CardColor.Brown, CardType.Door);
            Table.Hold(state, key, door);
            // The brown door offers only the crossroad colour, so a crossroad key is allowed to
            // open a door of another colour.
            Assert.Equal(new List<CardColor> { CardColor.Crossroad }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));

            // The returned list holds the ids of the cards that were used, and the key's id is the
            // second one.
            List<CardId> ids = state.UnlockDoorByKey(CardColor.Crossroad, false);

            Assert.Equal(key.ID, ids[1]);
            // The score reads 150 after this single unlock.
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
            // The counts raised while the hand was being filled are cleared, so only the unlock's
            // own event is checked.
            m_slotCounts.Clear();

            // A key held in a treasure slot is offered only when the treasure slots are asked for,
            // not the standard ones.
            Assert.Empty(state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));
            Assert.Equal(new List<CardColor> { CardColor.Green }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Treasure));
            Assert.True(state.CanUnlockDoorByKey());

            state.UnlockDoorByKey(CardColor.Green, true);

            // The spent treasure key goes to the discard pile.
            Assert.Equal(new List<Card> { key }, state.DiscardPile);
            // Treasure slots start at index MAX_STANDARD_HAND_SIZE; the remaining treasure moves
            // down into the first of them and the second becomes blank.
            Assert.Same(otherTreasure, state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE));
            Assert.True(state.Hand.GetCardAt(Hand.MAX_STANDARD_HAND_SIZE + 1).IsBlank());
            // Emptying a treasure slot raises exactly one recalculation, with a count of 6.
            Assert.Equal(new List<int> { 6 }, m_slotCounts);
        }

        [Fact]
        public void ChromaticChaosOffersOnlyKeysThatCouldNotOpenTheDoorAlready()
        {
            GameState state = Table.EmptyMatch(oniverse: true);
            state.RalliedDenizens.Add(Table.Denizen(CardType.ChromaticChaos));
            Card door = Table.New(CardColor.Red, CardType.Door);
            Table.Hold(state, Table.New(CardColor.Red, CardType.Key), Table.New(CardColor.Green, CardType.Key), door);

            Assert.Equal(new List<CardColor> { CardColor.Red }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard));
            // With Chromatic Chaos rallied and the third argument true, only the green key is
            // offered, because the red key could already open the red door without it.
            Assert.Equal(new List<CardColor> { CardColor.Green }, state.GetColorsOfKeysThatCanUnlockDoor(door.ID, HandSlots.SlotType.Standard, true));
        }

        /// <summary>
        /// With Glyphs there are three red doors, 2 Vanilla and 1 Glyphs; without it there are two.
        /// The loop opens all but one as Vanilla doors and the last one as a Glyphs door, so the
        /// flag can turn on only when the last red door is opened.
        /// </summary>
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

            // A blue door opened after red leaves RedOpenedFirst set and does not set
            // BlueOpenedFirst or AllColorsOpenedFirst.
            state.UnlockDoorByIncantation(Table.New(CardColor.Blue, CardType.Door));
            Assert.True(state.AchievementsHelpfulData.RedOpenedFirst);
            Assert.False(state.AchievementsHelpfulData.BlueOpenedFirst);
            Assert.False(state.AchievementsHelpfulData.AllColorsOpenedFirst);
        }

        [Fact]
        public void FourColoursOpenedFirstAreTold()
        {
            // One door of each of three colours is opened, and the flag turns on only when blue,
            // the fourth colour, gets its door.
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
