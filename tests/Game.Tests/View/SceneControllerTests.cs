using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;
using Logic;
using UnityEngine;
using Xunit;

namespace Game.Tests.View
{
    public class SceneControllerTests : GameSceneTest
    {
        [Fact]
        public void QueuedEventsRunOneHandlerAtATimeInTheirOrder()
        {
            List<string> onDeckAtEachDraw = new List<string>();
            Listen(a => GameEventManager.OnIncrementDeckCount += a, a => GameEventManager.OnIncrementDeckCount -= a,
                (Action<bool>)(_ => onDeckAtEachDraw.Add(string.Join(",", m_deck.GetComponentsInChildren<CardIdentity>().Select(card => card.name)))));

            GameEventManager.DispatchDraw(new CardId(CardColor.Red, CardType.Sun));
            GameEventManager.DispatchUnlockFromDeck(new CardId(CardColor.Green, CardType.Door, 1));
            GameEventManager.DispatchDraw(new CardId(CardColor.Blue, CardType.Moon));
            Step();
            Assert.False(m_controller.GetUserInput());
            RunUntilIdle();

            Assert.Equal(new List<string> { "RedSun", "GreenDoor", "BlueMoon" }, onDeckAtEachDraw);
            Assert.Equal("RedSun", Slot(0).GetChild(0).name);
            Assert.Equal("BlueMoon", Slot(1).GetChild(0).name);
            Assert.Equal(0, Slot(2).childCount);
        }

        [Fact]
        public void HandSlotsFollowTheHandsCountWithATreasure()
        {
            Hand hand = new Hand();

            hand.AddTreasureCardInHand(new Card(CardColor.Red, CardType.Key));

            Assert.Equal(new[] { true, true, true, true, true, true, false }, m_handSlots.Slots.Select(slot => slot.gameObject.activeSelf));
        }

        [Fact]
        public void ClosedZonesRefuseTheDrop()
        {
            CardSpawner.Spawn(new CardId(CardColor.Blue, CardType.Sun), m_labyrinth).SetSiblingIndex(0);
            Transform deadEnd = CardSpawner.Spawn(new CardId(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads, 1), Slot(0));
            CardId sunId = new CardId(CardColor.Red, CardType.Sun);
            CardId moonId = new CardId(CardColor.Red, CardType.Moon);
            Transform sun = CardSpawner.Spawn(sunId, Slot(1));
            Transform moon = CardSpawner.Spawn(moonId, Slot(2));
            Step();

            DragTo(deadEnd, m_discardZone);
            DragTo(sun, m_labyrinth.GetComponent<DropZone>());

            Assert.Same(Slot(0), deadEnd.parent);
            Assert.Same(Slot(1), sun.parent);
            Assert.Empty(m_discarded);
            Assert.Empty(m_played);

            DragTo(moon, m_labyrinth.GetComponent<DropZone>());
            DragTo(sun, m_discardZone);

            Assert.Same(m_labyrinth, moon.parent);
            Assert.Same(m_discard, sun.parent);
            Assert.Equal(new List<CardId> { moonId }, m_played);
            Assert.Equal(new List<CardId> { sunId }, m_discarded);
        }
    }
}
