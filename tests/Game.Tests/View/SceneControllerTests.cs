/*
 * Tests the game scene that GameSceneTest builds, driving it through GameEventManager dispatches,
 * simulated drags and taps, and by running frames with Step and RunUntilIdle. Assertions read the
 * scene hierarchy, the controller's input flag, and lists and counters the base class records. HUD
 * and panel objects are assembled inline and put into private fields with Set. Each such object is
 * kept inactive until its fields are filled. A match is then started, either fresh or from a game
 * saved beforehand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Game.Controllers;
using Game.GameCommon;
using Game.Tests.Logic;
using Localization;
using Logic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.View
{
    public class SceneControllerTests : GameSceneTest
    {
        [Fact]
        public void QueuedEventsRunOneHandlerAtATimeInTheirOrder()
        {
            // Each time OnIncrementDeckCount fires, this records the names of every card then
            // under the deck, so the list shows how many cards sat on the deck at each draw.
            // Listen receives both the subscribe and the unsubscribe lambdas along with the
            // handler.
            List<string> onDeckAtEachDraw = new List<string>();
            Listen(a => GameEventManager.OnIncrementDeckCount += a, a => GameEventManager.OnIncrementDeckCount -= a,
                (Action<bool>)(_ => onDeckAtEachDraw.Add(string.Join(",", m_deck.GetComponentsInChildren<CardIdentity>().Select(card => card.name)))));

            // Three events are queued before any frame runs; the door unlock in the middle also
            // passes through the deck, so three entries are expected, one card each.
            GameEventManager.DispatchDraw(new CardId(CardColor.Red, CardType.Sun));
            GameEventManager.DispatchUnlockFromDeck(new CardId(CardColor.Green, CardType.Door, 1));
            GameEventManager.DispatchDraw(new CardId(CardColor.Blue, CardType.Moon));
            // After one frame the first handler is still running, so the controller must not yet
            // accept user input.
            Step();
            Assert.False(m_controller.GetUserInput());
            RunUntilIdle();

            // One name per entry proves no two handlers overlapped on the deck; the door left the
            // hand, so only the sun and the moon fill slots 0 and 1.
            Assert.Equal(new List<string> { "RedSun", "GreenDoor", "BlueMoon" }, onDeckAtEachDraw);
            Assert.Equal("RedSun", Slot(0).GetChild(0).name);
            Assert.Equal("BlueMoon", Slot(1).GetChild(0).name);
            Assert.Equal(0, Slot(2).childCount);
        }

        [Fact]
        public void HandSlotsFollowTheHandsCountWithATreasure()
        {
            // A new Hand holding one treasure leaves the first six of the seven hand slots active
            // and hides the last.
            Hand hand = new Hand();

            hand.AddTreasureCardInHand(new Card(CardColor.Red, CardType.Key));

            Assert.Equal(new[] { true, true, true, true, true, true, false }, m_handSlots.Slots.Select(slot => slot.gameObject.activeSelf));
        }

        [Fact]
        public void ClosedZonesRefuseTheDrop()
        {
            // A sun already lies first among the labyrinth's children, so a second sun dropped
            // there is refused while a moon, of another type, is accepted.
            CardSpawner.Spawn(new CardId(CardColor.Blue, CardType.Sun), m_labyrinth).SetSiblingIndex(0);
            // A Crossroads dead end is spawned straight into a hand slot so the discard zone's
            // refusal of it can be checked.
            Transform deadEnd = CardSpawner.Spawn(new CardId(CardColor.None, CardType.DeadEnd, CardExpansion.Crossroads, 1), Slot(0));
            CardId sunId = new CardId(CardColor.Red, CardType.Sun);
            CardId moonId = new CardId(CardColor.Red, CardType.Moon);
            Transform sun = CardSpawner.Spawn(sunId, Slot(1));
            Transform moon = CardSpawner.Spawn(moonId, Slot(2));
            Step();

            // Refused drops send the cards back to their slots and record nothing, as the next
            // four asserts check.
            DragTo(deadEnd, m_discardZone);
            DragTo(sun, m_labyrinth.GetComponent<DropZone>());

            Assert.Same(Slot(0), deadEnd.parent);
            Assert.Same(Slot(1), sun.parent);
            Assert.Empty(m_discarded);
            Assert.Empty(m_played);

            // Accepted drops reparent the card to the zone and record its id exactly once.
            DragTo(moon, m_labyrinth.GetComponent<DropZone>());
            DragTo(sun, m_discardZone);

            Assert.Same(m_labyrinth, moon.parent);
            Assert.Same(m_discard, sun.parent);
            Assert.Equal(new List<CardId> { moonId }, m_played);
            Assert.Equal(new List<CardId> { sunId }, m_discarded);
        }

        /// <summary>
        /// A counter of the HUD: hundreds, tens and units images showing the digits' sprites.
        /// </summary>
        private static Counter HudCounter(Transform parent, string name, Sprite[] digits)
        {
            // Set puts each digit image into the counter's member of the same name; a CanvasGroup
            // is added to the counter object first.
            Transform counterObject = Child(name, parent);
            counterObject.gameObject.AddComponent<CanvasGroup>();
            Counter counter = counterObject.gameObject.AddComponent<Counter>();
            foreach (string digit in new[] { "Hundreds", "Tens", "Units" })
            {
                Set(counter, digit, Child(digit, counterObject).gameObject.AddComponent<Image>().transform);
            }
            counter.Numbers = digits;
            // Minus is loaded first and plus second.
            counter.Modifiers = new[] { Resources.Load<Sprite>("Sprites/Minus"), Resources.Load<Sprite>("Sprites/Plus") };
            return counter;
        }

        private static Sprite Digit(Counter counter, string digit)
        {
            // Returns the sprite currently shown by one of the counter's named digit images.
            return counter.transform.Find(digit).GetComponent<Image>().sprite;
        }

        [Fact]
        public void TheHudShowsTheCountsAndScoreOfAContinuedMatchAndFollowsItsDrawsAndPoints()
        {
            // The saved match holds five cards in hand and a deck of 2 nightmares under 28 blue
            // moons (30 cards), with a score of 300; it is saved before the scene starts.
            GameState saved = Table.EmptyMatch();
            Table.Hold(saved, Table.New(CardColor.Red, CardType.Sun), Table.New(CardColor.Blue, CardType.Sun), Table.New(CardColor.Green, CardType.Sun),
                Table.New(CardColor.Brown, CardType.Sun), Table.New(CardColor.Red, CardType.Moon));
            saved.Deck.AddTop(Table.New(CardColor.None, CardType.Nightmare));
            saved.Deck.AddTop(Table.New(CardColor.None, CardType.Nightmare));
            for (int i = 0; i < 28; i++)
            {
                saved.Deck.AddTop(Table.New(CardColor.Blue, CardType.Moon));
            }
            saved.IncreaseScore(300);
            saved.SetFlow(FlowState.InitialState);
            SaveLoadGame.SaveGame(saved);

            // The digit sprites are loaded in index order, so digits[3] is the sprite for 3.
            Sprite[] digits = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("Sprites/Digit" + i)).ToArray();
            GameObject hud = new GameObject("GameInfo");
            // The HUD is kept inactive so Awake of the components added to it only runs at
            // SetActive(true), after Set has filled their fields.
            hud.SetActive(false);
            GameInfoController info = hud.AddComponent<GameInfoController>();
            Counter deck = HudCounter(hud.transform, "DeckCounter", digits);
            Counter nightmares = HudCounter(hud.transform, "NightmareCounter", digits);
            Counter deadEnds = HudCounter(Child("DeadEnds", hud.transform), "DeadEndCounter", digits);
            ScoreCounter score = Child("Score", hud.transform).gameObject.AddComponent<ScoreCounter>();
            Text scoreNumber = Child("Number", score.transform).gameObject.AddComponent<Text>();
            Transform scoreUpdate = Child("Update", score.transform);
            scoreUpdate.gameObject.SetActive(false);
            Set(score, "scoreNumber", scoreNumber);
            Set(score, "scoreUpdate", scoreUpdate.gameObject.AddComponent<Text>());
            Set(info, "m_deckCounter", deck);
            Set(info, "m_nightmareCounter", nightmares);
            Set(info, "m_deadEndCounter", deadEnds);
            Set(info, "m_scoreCounter", score);
            Set(info, "m_onirimLogo", Child("Logo", hud.transform).gameObject.AddComponent<Image>());
            hud.SetActive(true);
            Transform underDeck = m_deck.parent.Find("UnderDeck");
            // Five parts are created under UnderDeck before its controller is added.
            for (int i = 0; i < 5; i++)
            {
                Child("Part" + i, underDeck);
            }
            underDeck.gameObject.AddComponent<UnderDeckController>();

            StartMatch();

            // 30 shows as tens 3 and units 0 with the hundreds digit hidden; with no dead ends
            // their counter's parent is hidden, and only Part3 and Part4 are left under the deck.
            Assert.Equal(30, deck.GetValue());
            Assert.Equal(new[] { digits[3], digits[0] }, new[] { Digit(deck, "Tens"), Digit(deck, "Units") });
            Assert.False(deck.transform.Find("Hundreds").gameObject.activeSelf);
            Assert.Equal(2, nightmares.GetValue());
            Assert.False(deadEnds.transform.parent.gameObject.activeSelf);
            Assert.Equal("300", scoreNumber.text);
            Assert.Equal(new[] { "Part3", "Part4" }, underDeck.Cast<Transform>().Select(part => part.name));

            // Discarding the first hand card leads to a refill draw, taking the deck from 30 to
            // 29: tens 2, units 9.
            DragTo(Slot(0).GetChild(0), m_discardZone);
            RunUntilIdle();

            Assert.Equal(29, deck.GetValue());
            Assert.Equal(new[] { digits[2], digits[9] }, new[] { Digit(deck, "Tens"), Digit(deck, "Units") });

            // ProphecyHandler's points for a discarded nightmare: they fly in, then the score shows them.
            GameEventManager.DispatchIncreaseScore(200);
            // One frame later the +200 appears in the number's first child while the number still
            // reads 300; after 30 more frames it reads 500.
            Step();
            Assert.Equal("300", scoreNumber.text);
            Assert.Equal("+200", scoreNumber.transform.GetChild(0).GetComponent<Text>().text);
            Step(30);
            Assert.Equal("500", scoreNumber.text);
        }

        [Fact]
        public void RalliedDenizenTappedOnTheOpenPanelShowsWhatItDoesUntilTappedAgain()
        {
            // The mirror card's prefab and the Oniverse flag are set before StartMatch so the
            // match starts as an Oniverse game.
            CardPrefab("OniverseMirror");
            GameSettings.Instance.IsOniverseGame = true;
            GameState state = StartMatch();
            state.RalliedDenizens.Add(new Card(CardColor.None, CardType.Mirror, CardExpansion.Oniverse));
            // As the scene's start asks in an Oniverse match.
            GameEventManager.DispatchGetRalliedDenizens();
            DenizenPanelController panel = DenizenPanelController.Instance;
            Transform mirror = panel.GetCardTransformsOfType(CardType.Mirror).Single();
            CanvasGroup description = m_elements.Find("DenizenPanel/Description").GetComponent<CanvasGroup>();

            // The panel is opened before the tap; the tap focuses the mirror, and 15 frames let
            // the description fade fully in with its localized short text.
            panel.Show();
            mirror.GetComponent<Button>().OnPointerClick(new PointerEventData());
            RunUntilIdle();
            Step(15);

            Assert.True(panel.Shown);
            Assert.Same(mirror.GetComponent<RalliedDenizen>(), RalliedDenizen.currentlyFocusedDenizen);
            Assert.Equal(LocalizationManager.Instance.GetString("DenizenMirrorShortInfo"), description.transform.Find("Text").GetComponent<Text>().text);
            Assert.Equal(1f, description.alpha);

            // A second tap on the already focused denizen clears the focus and fades the
            // description back to alpha 0.
            mirror.GetComponent<Button>().OnPointerClick(new PointerEventData());
            RunUntilIdle();
            Step(15);

            Assert.Null(RalliedDenizen.currentlyFocusedDenizen);
            Assert.Equal(0f, description.alpha);
        }
    }
}
