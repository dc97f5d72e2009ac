using System.Collections.Generic;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

namespace Game.Tests.View
{
    public class WindowHandlerTests : GameSceneTest
    {
        private static readonly CardId RedSun = new CardId(CardColor.Red, CardType.Sun);
        private static readonly CardId BlueMoon = new CardId(CardColor.Blue, CardType.Moon);
        private static readonly CardId GreenKey = new CardId(CardColor.Green, CardType.Key);
        private static readonly CardId Nightmare1 = new CardId(CardColor.None, CardType.Nightmare, 1);
        private static readonly CardId Nightmare2 = new CardId(CardColor.None, CardType.Nightmare, 2);

        /// <summary>
        /// Waits for the revealed cards and the deck's confirm glow, then moves the card of the
        /// first slot to the last one and the last one to the first, as the player's swaps would.
        /// </summary>
        private Transform RevealAndSwapEnds(string windowName)
        {
            RunUntil(() => m_deck.GetComponent<ClickableGlow>() != null);
            Transform slots = m_elements.Find(windowName).GetChild(0);
            Transform first = slots.GetChild(0).GetChild(0);
            Transform last = slots.GetChild(slots.childCount - 1).GetChild(0);
            first.SetParent(slots.GetChild(slots.childCount - 1));
            last.SetParent(slots.GetChild(0));
            return slots;
        }

        [Fact]
        public void SquirrelSpyingSendsTheCardsInSlotOrder()
        {
            GameEventManager.DispatchSquirrelSpying(new List<CardId> { RedSun, Nightmare1, BlueMoon });
            RevealAndSwapEnds("SquirrelSpyingWindow");

            m_deck.GetComponent<ClickableGlow>().OnPointerClick(null);
            RunUntilIdle();

            Assert.Equal(new List<CardId> { BlueMoon, Nightmare1, RedSun }, m_squirrelReorder);
            Assert.Null(m_elements.Find("SquirrelSpyingWindow"));
            Assert.Equal(0, m_deckCount);
        }

        [Fact]
        public void HarpoonHuntingSendsTheOtherCardsInSlotOrderAndDiscardsTheNightmares()
        {
            GameEventManager.DispatchHarpoonHunting(new List<CardId> { RedSun, Nightmare1, GreenKey, Nightmare2, BlueMoon });
            RevealAndSwapEnds("HarpoonHuntingWindow");

            m_deck.GetComponent<ClickableGlow>().OnPointerClick(null);
            RunUntilIdle();

            Assert.Equal(new List<CardId> { BlueMoon, GreenKey, RedSun }, m_harpoonReorder);
            Assert.Null(m_elements.Find("HarpoonHuntingWindow"));
            Assert.Equal(2, m_discard.GetComponentsInChildren<CardIdentity>().Length);
            Assert.All(m_discard.GetComponentsInChildren<CardIdentity>(), card => Assert.Equal(CardType.Nightmare, card.Identity.Type));
            Assert.Equal(-2, m_deckCount);
            Assert.Equal(-2, m_nightmareCount);
        }

        /// <summary>
        /// Waits until the card can be dragged, spreads the window's doors down a column, and drops
        /// the card just past the target element, level with one of the doors.
        /// </summary>
        private void DropChoiceCard<TDraggable>(string windowName, string target, int doorIndex = 0) where TDraggable : Draggable
        {
            RunUntil(() => m_elements.Find(windowName)?.GetComponentInChildren<TDraggable>() != null);
            Step();
            Transform window = m_elements.Find(windowName);
            Transform doors = window.Find("Doors");
            for (int i = 0; i < doors.childCount; i++)
            {
                doors.GetChild(i).localPosition = new Vector3(0, -150 * i, 0);
            }
            float x = target == "Doors" ? doors.position.x + 10 : window.Find(target).position.x - 10;
            PointerEventData pointer = new PointerEventData { position = new Vector2(x, doors.GetChild(doorIndex).position.y) };
            TDraggable draggable = window.GetComponentInChildren<TDraggable>();
            draggable.OnBeginDrag(pointer);
            Step();
            draggable.OnEndDrag(pointer);
            RunUntilIdle();
            Assert.Null(m_elements.Find(windowName));
        }

        [Fact]
        public void CrossroadsChoiceIsTheNearestDoorOrARejection()
        {
            List<CardId> series = new List<CardId> { new CardId(CardColor.Red, CardType.Moon), new CardId(CardColor.Crossroad, CardType.Sun, CardExpansion.Crossroads), new CardId(CardColor.Red, CardType.Key) };
            List<CardColor> colors = new List<CardColor> { CardColor.Red, CardColor.Blue };

            GameEventManager.DispatchChooseToUnlockWithCrossroad(series, colors);
            DropChoiceCard<UnlockChoiceWithCrossroadDraggable>("UnlockWithCrossroadWindow", "Doors", 1);
            GameEventManager.DispatchChooseToUnlockWithCrossroad(series, colors);
            DropChoiceCard<UnlockChoiceWithCrossroadDraggable>("UnlockWithCrossroadWindow", "Cancel");

            Assert.Equal(new List<string> { "confirm Blue", "reject" }, m_choices);
        }

        [Fact]
        public void OniverseChoiceIsTheOniverseDoorOrTheNearestDoorForTheSeriesColour()
        {
            List<CardId> series = new List<CardId> { new CardId(CardColor.Green, CardType.Moon), new CardId(CardColor.Green, CardType.Sun), new CardId(CardColor.Green, CardType.Key) };
            List<CardColor> chromatic = new List<CardColor> { CardColor.Brown };

            GameEventManager.DispatchChooseToUnlockWithDeckOniverse(series, CardColor.Green, chromatic);
            DropChoiceCard<UnlockChoiceWithDeckOniverseDraggable>("UnlockWithDeckOniverseWindow", "Oniverse");
            GameEventManager.DispatchChooseToUnlockWithDeckOniverse(series, CardColor.Green, chromatic);
            DropChoiceCard<UnlockChoiceWithDeckOniverseDraggable>("UnlockWithDeckOniverseWindow", "Doors", 1);

            Assert.Equal(new List<string> { "oniverse Crossroad Green", "oniverse Brown Green" }, m_choices);
        }
    }
}
