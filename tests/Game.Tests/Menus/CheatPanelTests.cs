/*
 * Tests the cheat panel on a running base game. One test moves a picked card to the top of the
 * deck; the other moves a picked door from the deck to the opened doors. The constructor gives
 * every card prefab a LayoutElement and a CanvasGroup, starts the game, then builds the panel by
 * hand and sets its serialized fields by reflection before opening it. Offered finds a card shown
 * in the panel by colour and type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Game.GameCommon;
using Logic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    /// <summary>
    /// The cheat panel of the game scene on a base game started as New Game starts it.
    /// </summary>
    public class CheatPanelTests : MenuFixture
    {
        private readonly CheatPanelController m_panel;
        private readonly Transform m_cards;

        public CheatPanelTests()
        {
            // Goes through every colour, type and expansion, adding the components only to a
            // prefab that lacks a LayoutElement, so none is added twice.
            foreach (CardColor color in Enum.GetValues(typeof(CardColor)))
                foreach (CardType type in Enum.GetValues(typeof(CardType)))
                    foreach (CardExpansion expansion in Enum.GetValues(typeof(CardExpansion)))
                    {
                        GameObject card = Resources.Load<GameObject>("Prefabs/" + CardSpawner.GetPrefabName(new CardId(color, type, expansion)));
                        if (card.GetComponent<LayoutElement>() == null)
                        {
                            card.AddComponent<LayoutElement>();
                            card.AddComponent<CanvasGroup>();
                        }
                    }

            // A tenth of a second of frames lets the game scene build its GameState before the
            // panel reads the deck.
            Host.StartOrContinue();
            Frames(0.1f);

            GameObject panelObject = new GameObject("CheatPanel");
            m_panel = panelObject.AddComponent<CheatPanelController>();
            m_cards = Node(panelObject.transform, "Cards", false);
            Set(m_panel, "cheatsList", Node(panelObject.transform, "CheatsList", false).gameObject);
            Set(m_panel, "unlockButtons", new List<CheatUnlockButton>());
            Set(m_panel, "cardsParent", m_cards);
            panelObject.SetActive(true);
            m_panel.OpenCheatPanel();
        }

        private static Deck Deck
        {
            get { return GameManager.Instance.GameState.Deck; }
        }

        private Transform Offered(CardColor color, CardType type)
        {
            // First throws if the panel offers no card of that colour and type.
            return m_cards.Cast<Transform>().First(card => card.GetComponent<CardIdentity>().Identity.Color == color && card.GetComponent<CardIdentity>().Identity.Type == type);
        }

        [Fact]
        public void APickedCardMovesToTheTopOfTheDeckAndOneNotInTheDeckIsReported()
        {
            // Index 0 of the card list is taken as the bottom card.
            Card bottom = Deck.cardList[0];
            int count = Deck.Count();

            m_panel.MoveCardToTheTop();
            Assert.True(m_cards.gameObject.activeSelf);
            Click(Offered(bottom.ID.Color, bottom.ID.Type));
            Frames(Host.FRAME);

            Assert.Same(bottom, Deck.GetTop());
            // The card is moved, not copied, so the deck size is unchanged.
            Assert.Equal(count, Deck.Count());
            Assert.False(m_cards.gameObject.activeSelf);
            // Once a card is picked, the list of offered cards is hidden and emptied.
            Assert.Equal(0, m_cards.childCount);

            List<Card> order = new List<Card>(Deck.cardList);
            m_panel.MoveCardToTheTop();
            // The panel offers a blue glyph, but a base game deck has none. The panel answers with
            // a ZONK popup and leaves the order untouched.
            Click(Offered(CardColor.Blue, CardType.Glyph));

            Assert.Equal("ZONK", PopupTitle);
            Assert.Equal(order, Deck.cardList);
        }

        [Fact]
        public void APickedDoorLeavesTheDeckForTheOpenedDoorsAndIsAnnounced()
        {
            List<CardId> unlocked = new List<CardId>();
            // Records each unlock event. The handler is removed at once after the click, because
            // the event is static and would otherwise outlive the test.
            GameEventManager.OnUnlockFromDeck += unlocked.Add;
            Card door = Deck.cardList.First(card => card.ID.Color == CardColor.Green && card.ID.Type == CardType.Door);
            int count = Deck.Count();

            m_panel.UnlockDoorClicked();
            Click(Offered(CardColor.Green, CardType.Door));
            GameEventManager.OnUnlockFromDeck -= unlocked.Add;

            Assert.DoesNotContain(door, Deck.cardList);
            Assert.Equal(count - 1, Deck.Count());
            Assert.Contains(door, GameManager.Instance.GameState.OpenedDoors);
            // Exactly one unlock event is raised, for the picked door.
            Assert.Equal(new[] { door.ID }, unlocked);
        }
    }
}
