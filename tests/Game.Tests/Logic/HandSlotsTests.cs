/*
 * Builds the Hand object of the game scene in memory as Unity objects: a HandSlots component with
 * seven child slots, each with a DropZone. PutCard places a card object carrying a CardIdentity
 * under one slot. In these tests slots 0 to 4 behave as standard slots and 5 and 6 as treasure
 * slots. Cards are looked up by their CardId, and Init sets which slots are active.
 */
using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;
using Xunit;

namespace Game.Tests.Logic
{
    public class HandSlotsTests : RulesTest
    {
        private readonly HandSlots m_handSlots;
        private readonly List<Transform> m_slots = new List<Transform>();

        /// <summary>
        /// The "Hand" object of the game scene: seven slots with a drop zone each.
        /// </summary>
        public HandSlotsTests()
        {
            GameObject hand = new GameObject("Hand");
            m_handSlots = hand.AddComponent<HandSlots>();
            for (int i = 0; i < 7; ++i)
            {
                GameObject slot = new GameObject("Slot" + i);
                slot.AddComponent<DropZone>();
                slot.transform.SetParent(hand.transform);
                m_slots.Add(slot.transform);
            }
        }

        /// <summary>
        /// The new card object becomes a child of the chosen slot, which is what makes that slot
        /// count as filled.
        /// </summary>
        private Transform PutCard(int slot, CardId id)
        {
            GameObject card = new GameObject("Card");
            card.AddComponent<CardIdentity>().Identity = id;
            card.transform.SetParent(m_slots[slot]);
            return card.transform;
        }

        [Fact]
        public void EmptySlotIsTheFirstFreeOneOfItsKind()
        {
            PutCard(0, new CardId(CardColor.Red, CardType.Sun));
            PutCard(1, new CardId(CardColor.Red, CardType.Moon));
            PutCard(5, new CardId(CardColor.Red, CardType.Key));

            // The Standard and Hand kinds both give slot 2, the first free one of 0 to 4. Treasure
            // gives slot 6 because slot 5 is taken.
            Assert.Same(m_slots[2], m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard));
            Assert.Same(m_slots[2], m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Hand));
            Assert.Same(m_slots[6], m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Treasure));

            for (int i = 2; i < 5; ++i)
            {
                PutCard(i, new CardId(CardColor.Blue, CardType.Sun, i));
            }
            // Once slots 0 to 4 are all filled, no standard slot is returned, even though slot 6
            // is still free.
            Assert.Null(m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard));
        }

        [Fact]
        public void HiddenTreasureSlotHoldingACardIsNotEmpty()
        {
            // A resumed match puts its treasures back before the treasure slots are shown.
            m_handSlots.Init(5);
            // Init(5) hides slot 5, and a card is put into it while it is hidden.
            Transform treasure = PutCard(5, new CardId(CardColor.Red, CardType.Key));

            // The hidden slot still counts as filled, so the free treasure slot is 6, and GetCard
            // still finds the card inside the hidden slot.
            Assert.Same(m_slots[6], m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Treasure));
            Assert.Same(treasure, m_handSlots.GetCard(new CardId(CardColor.Red, CardType.Key)));
        }

        [Fact]
        public void CardIsFoundInAnySlotByItsId()
        {
            // The two green keys differ only in twin index, 2 and 1.
            Transform treasure = PutCard(6, new CardId(CardColor.Green, CardType.Key, CardExpansion.Vanilla, 2));
            PutCard(0, new CardId(CardColor.Green, CardType.Key, CardExpansion.Vanilla, 1));

            // The lookup matches the twin index too, so index 2 finds only the slot 6 card and
            // index 3 finds nothing.
            Assert.Same(treasure, m_handSlots.GetCard(new CardId(CardColor.Green, CardType.Key, CardExpansion.Vanilla, 2)));
            Assert.Null(m_handSlots.GetCard(new CardId(CardColor.Green, CardType.Key, CardExpansion.Vanilla, 3)));
        }

        [Fact]
        public void InitShowsTheRegularSlotsAndTheFilledTreasureSlots()
        {
            // With no cards placed, Init(6) leaves slots 0 to 5 active and hides slot 6.
            m_handSlots.Init(6);

            for (int i = 0; i < 7; ++i)
            {
                Assert.Equal(i < 6, m_slots[i].gameObject.activeSelf);
            }

            // Init(5) hides slot 5 and leaves slot 4 active.
            m_handSlots.Init(5);
            Assert.False(m_slots[5].gameObject.activeSelf);
            Assert.True(m_slots[4].gameObject.activeSelf);
        }
    }
}
