/*
 * Tests single view handlers in the hand-built scene from GameSceneTest. Each test spawns cards
 * under scene transforms, executes or dispatches a handler and steps frames. It then reads the
 * transforms and the deck and nightmare counters recorded by the base class.
 */
using System.Linq;
using Game.EventHandlers;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.View
{
    public class CardHandlerTests : GameSceneTest
    {
        [Fact]
        public void DrawnCardLandsInTheEmptyHandSlotBeforeTheEventIsHandled()
        {
            // Slot 0 is filled first, so the first empty standard slot is slot 1.
            CardSpawner.Spawn(new CardId(CardColor.Blue, CardType.Moon), Slot(0));
            Transform card = CardSpawner.Spawn(new CardId(CardColor.Red, CardType.Sun), m_deck);
            DrawHandler handler = new DrawHandler(card, m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard), false, m_controller.StartCoroutine, true);
            int handled = 0;
            Transform parentWhenHandled = null;
            int deckCountWhenHandled = 0;

            // The callback captures the parent and the deck counter at the moment it runs. This
            // shows the card already sits in slot 1 and the deck is already decremented when the
            // event is handled.
            handler.Execute(() => { handled++; parentWhenHandled = card.parent; deckCountWhenHandled = m_deckCount; });
            RunUntil(() => handled > 0);
            // Forty more frames check that the callback does not fire again and that the counters
            // stay put.
            Step(40);

            Assert.Equal(1, handled);
            Assert.Same(Slot(1), parentWhenHandled);
            Assert.Equal(-1, deckCountWhenHandled);
            Assert.Equal(-1, m_deckCount);
            Assert.Equal(0, m_nightmareCount);
        }

        [Fact]
        public void DoorUnlockedFromTheDeckLightsItsOwnSlot()
        {
            CardId door = new CardId(CardColor.Blue, CardType.Door, 2);

            GameEventManager.DispatchUnlockFromDeck(door);
            RunUntilIdle();

            // The unlocked door's slot turns fully white. Its twin keeps the half-transparent
            // color the scene gave it, and no card is left in the slot or the deck.
            Assert.Equal(Color.white, DoorSlot(door).GetComponent<Image>().color);
            Assert.Equal(0, DoorSlot(door).childCount);
            Assert.NotEqual(Color.white, DoorSlot(new CardId(CardColor.Blue, CardType.Door, 1)).GetComponent<Image>().color);
            Assert.Equal(0, m_deck.childCount);
            Assert.Equal(-1, m_deckCount);
        }

        [Fact]
        public void RemovedLabyrinthCardsGoToTheDiscardDownToTheCountThatRemains()
        {
            CardId[] row = { new CardId(CardColor.Blue, CardType.Sun), new CardId(CardColor.Red, CardType.Moon), new CardId(CardColor.Red, CardType.Sun), new CardId(CardColor.Red, CardType.Key) };
            for (int i = 0; i < row.Length; i++)
            {
                CardSpawner.Spawn(row[i], m_labyrinth).SetSiblingIndex(i);
            }

            // The argument is the number of cards that remain. Four cards with 1 remaining means
            // three go to the discard and only the first stays.
            GameEventManager.DispatchRemoveCardsFromLabyrinth(1);
            RunUntilIdle();

            Assert.Equal(new[] { row[0] }, m_labyrinth.GetComponentsInChildren<CardIdentity>().Select(card => card.Identity));
            Assert.Equal(3, m_discard.GetComponentsInChildren<CardIdentity>().Length);
        }
    }
}
