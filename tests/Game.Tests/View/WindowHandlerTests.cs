/*
 * Tests the windows that GameEventManager dispatches open in the game scene: the reorder windows,
 * the unlock choice windows, the discard pile window and the end-of-match windows. Each test first
 * adds the components and named children these windows use to prefabs loaded from Resources, often
 * filling private fields with Set. It then dispatches the event and runs frames until the window
 * is ready or fully faded in. The player is imitated with pointer calls on glows, draggables and
 * buttons. Results are read from lists the base class records (reorders, choices, counts), from
 * the window texts and sprites, and from the active scene after a restart or a quit.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Music;
using Game.Controllers;
using Game.GameCommon;
using Game.Tests.Logic;
using Localization;
using Logic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.View
{
    public class WindowHandlerTests : GameSceneTest
    {
        /// <summary>
        /// Shared card ids; the two nightmares differ only by number, so they count as separate
        /// cards.
        /// </summary>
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
            // The deck's ClickableGlow appears when the window is ready to be confirmed; the
            // window's first child holds the slots, one card per slot.
            RunUntil(() => m_deck.GetComponent<ClickableGlow>() != null);
            Transform slots = m_elements.Find(windowName).GetChild(0);
            Transform first = slots.GetChild(0).GetChild(0);
            Transform last = slots.GetChild(slots.childCount - 1).GetChild(0);
            // The swap is done by reparenting: the first card moves under the last slot and the
            // last under the first, and the middle ones stay. For example RedSun, Nightmare1,
            // BlueMoon becomes BlueMoon, Nightmare1, RedSun.
            first.SetParent(slots.GetChild(slots.childCount - 1));
            last.SetParent(slots.GetChild(0));
            return slots;
        }

        [Fact]
        public void SquirrelSpyingSendsTheCardsInSlotOrder()
        {
            GameEventManager.DispatchSquirrelSpying(new List<CardId> { RedSun, Nightmare1, BlueMoon });
            RevealAndSwapEnds("SquirrelSpyingWindow");

            // Clicking the glow confirms the order; null pointer data is passed here and the click
            // still goes through.
            m_deck.GetComponent<ClickableGlow>().OnPointerClick(null);
            RunUntilIdle();

            // The order is sent as the slots read after the swap, the window is destroyed, and the
            // deck count's net change is zero.
            Assert.Equal(new List<CardId> { BlueMoon, Nightmare1, RedSun }, m_squirrelReorder);
            Assert.Null(m_elements.Find("SquirrelSpyingWindow"));
            Assert.Equal(0, m_deckCount);
        }

        [Fact]
        public void HarpoonHuntingSendsTheOtherCardsInSlotOrderAndDiscardsTheNightmares()
        {
            // After the swap the slots read BlueMoon, Nightmare1, GreenKey, Nightmare2, RedSun.
            // The nightmares are left out of the order and discarded, leaving BlueMoon, GreenKey,
            // RedSun; deck and nightmare counts each fall by 2.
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
            // The null-conditional keeps the wait going while the window does not exist yet; one
            // more frame follows before positions are read.
            RunUntil(() => m_elements.Find(windowName)?.GetComponentInChildren<TDraggable>() != null);
            Step();
            Transform window = m_elements.Find(windowName);
            Transform doors = window.Find("Doors");
            // The doors are placed 150 units apart down a column so each has a distinct height and
            // the drop can be level with exactly one.
            for (int i = 0; i < doors.childCount; i++)
            {
                doors.GetChild(i).localPosition = new Vector3(0, -150 * i, 0);
            }
            // For "Doors" the x is 10 right of the door column; for any other target it is 10 left
            // of that element. The y is always that of the chosen door.
            float x = target == "Doors" ? doors.position.x + 10 : window.Find(target).position.x - 10;
            PointerEventData pointer = new PointerEventData { position = new Vector2(x, doors.GetChild(doorIndex).position.y) };
            TDraggable draggable = window.GetComponentInChildren<TDraggable>();
            // The same pointer data is used to begin and to end the drag, with one frame between
            // them, so the drop lands where it is set.
            draggable.OnBeginDrag(pointer);
            Step();
            draggable.OnEndDrag(pointer);
            RunUntilIdle();
            Assert.Null(m_elements.Find(windowName));
        }

        [Fact]
        public void CrossroadsChoiceIsTheNearestDoorOrARejection()
        {
            // The series has a Crossroads sun between a red moon and a red key, and Red and Blue
            // are offered. Dropping level with door 1 records "confirm Blue", the second colour;
            // dropping near Cancel records "reject".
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
            // A green series with Brown as the only chromatic colour. Dropping on the Oniverse
            // element records "oniverse Crossroad Green"; dropping level with door 1 records
            // "oniverse Brown Green".
            List<CardId> series = new List<CardId> { new CardId(CardColor.Green, CardType.Moon), new CardId(CardColor.Green, CardType.Sun), new CardId(CardColor.Green, CardType.Key) };
            List<CardColor> chromatic = new List<CardColor> { CardColor.Brown };

            GameEventManager.DispatchChooseToUnlockWithDeckOniverse(series, CardColor.Green, chromatic);
            DropChoiceCard<UnlockChoiceWithDeckOniverseDraggable>("UnlockWithDeckOniverseWindow", "Oniverse");
            GameEventManager.DispatchChooseToUnlockWithDeckOniverse(series, CardColor.Green, chromatic);
            DropChoiceCard<UnlockChoiceWithDeckOniverseDraggable>("UnlockWithDeckOniverseWindow", "Doors", 1);

            Assert.Equal(new List<string> { "oniverse Crossroad Green", "oniverse Brown Green" }, m_choices);
        }

        /// <summary>
        /// The discard window's prefabs: the window with its digit sprites and its grid of cells, a
        /// cell per symbol whose second child shows the count, and the back arrow. Returns the digits.
        /// </summary>
        private static Sprite[] DiscardWindowPrefabs()
        {
            // Digits are loaded in index order, so digits[n] is the sprite shown for a count of n.
            Sprite[] digits = Enumerable.Range(0, 10).Select(i => Resources.Load<Sprite>("Sprites/Digit" + i)).ToArray();
            GameObject window = Resources.Load<GameObject>("Prefabs/DiscardWindow");
            window.AddComponent<CanvasRenderer>();
            window.AddComponent<NumbersSprites>().Numbers = digits;
            Transform cells = Child("Cells", window.transform);
            cells.gameObject.AddComponent<CanvasGroup>();
            cells.gameObject.AddComponent<GridLayoutGroup>();
            // Each cell prefab gets Symbol as its first child and Count as its second, which the
            // test reads through GetChild(1).
            foreach (CardType type in new[] { CardType.Sun, CardType.Moon, CardType.Key })
            {
                GameObject cell = Resources.Load<GameObject>("Prefabs/DiscardCell" + type);
                cell.AddComponent<Image>();
                Child("Symbol", cell.transform).gameObject.AddComponent<Image>();
                Child("Count", cell.transform).gameObject.AddComponent<Image>();
            }
            GameObject back = Resources.Load<GameObject>("Prefabs/BackArrow");
            back.AddComponent<CanvasGroup>();
            back.AddComponent<Button>();
            return digits;
        }

        [Fact]
        public void ClickedDiscardPileShowsHowManyCardsOfEachKindTheMatchDiscardedUntilBackIsClicked()
        {
            Sprite[] digits = DiscardWindowPrefabs();
            List<CardId> shown = null;
            Listen(a => GameEventManager.OnShowDiscardPile += a, a => GameEventManager.OnShowDiscardPile -= a, (Action<List<CardId>>)(ids => shown = ids));
            GameState state = StartMatch();
            // The first two location cards are moved to the top of the deck, so each refill draw
            // after the two discards takes a location.
            foreach (Card location in state.Deck.cardList.FindAll(c => c.IsLocation()).Take(2).ToList())
            {
                state.Deck.cardList.Remove(location);
                state.Deck.AddTop(location);
            }
            List<CardId> discarded = new List<CardId>();
            for (int i = 0; i < 2; i++)
            {
                // Not a key, which would open the reveal of the top five.
                CardIdentity card = m_handSlots.GetComponentsInChildren<CardIdentity>().First(c => c.Identity.Type != CardType.Key);
                discarded.Add(card.Identity);
                DragTo(card.transform, m_discardZone);
                RunUntilIdle();
            }
            // A card of type None is left out of the window.
            state.DiscardPile.Add(new Card(CardColor.None, CardType.None));

            // A tap on the discard zone opens the window; the wait ends once its CanvasRenderer
            // alpha reaches 1, after the fade-in.
            m_discardZone.OnPointerClick(new PointerEventData());
            RunUntil(() => m_elements.Find("DiscardWindow")?.GetComponent<CanvasRenderer>().GetAlpha() == 1f);

            // The ids sent with OnShowDiscardPile are the two discards in order; the card of type
            // None is not among them.
            Assert.Equal(discarded, shown);
            Transform cells = m_elements.Find("DiscardWindow/Cells");
            // Twelve cells, four colours by three types, each named colour + type + "Cell". Each
            // count image shows digits[count]; for example a kind never discarded shows digits[0].
            Assert.Equal(12, cells.childCount);
            foreach (CardColor color in new[] { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown })
            {
                foreach (CardType type in new[] { CardType.Sun, CardType.Moon, CardType.Key })
                {
                    int count = discarded.Count(id => id.Color == color && id.Type == type);
                    Assert.Same(digits[count], cells.Find(color.ToString() + type + "Cell").GetChild(1).GetComponent<Image>().sprite);
                }
            }

            // The back button closes the window, and the window is removed from the elements.
            m_elements.Find("DiscardWindow/Back").GetComponent<Button>().OnPointerClick(new PointerEventData());
            RunUntilIdle();

            Assert.Null(m_elements.Find("DiscardWindow"));
        }

        /// <summary>
        /// The in-game menu object the end windows find by name, with its black screen, and the
        /// music they fade out.
        /// </summary>
        private static GameMenuController InGameMenu()
        {
            // A MusicManager is created and initialised on an object named "Music".
            new GameObject("Music").AddComponent<MusicManager>().Init();
            GameObject menuObject = new GameObject("GameMenuController");
            // The menu object is kept inactive so Awake of GameMenuController only runs after Set
            // has filled its panel, its panel parent and its fader.
            menuObject.SetActive(false);
            GameMenuController menu = menuObject.AddComponent<GameMenuController>();
            Transform panel = Child("UIMenuPanel", menuObject.transform);
            Child("Window", panel);
            Set(menu, "m_UIMenuPanel", panel);
            Set(menu, "m_panelParent", Child("PanelParent", menuObject.transform));
            GameObject blackScreen = Child("BlackScreen", menuObject.transform).gameObject;
            blackScreen.AddComponent<Image>();
            Set(menu, "m_blackScreen", blackScreen.AddComponent<SceneFader>());
            menuObject.SetActive(true);
            return menu;
        }

        private static Transform Shown(Transform window)
        {
            // Returns the window only when it exists, is active and has finished fading in (alpha
            // 1). Otherwise it returns null, so RunUntil can wait on a single null check.
            return window != null && window.gameObject.activeSelf && window.GetComponent<CanvasRenderer>().GetAlpha() == 1f ? window : null;
        }

        [Fact]
        public void ScoreAttackVictoryShowsTheScoreBreakdownAndItsRestartStartsANewMatch()
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/VictoryWindowScore");
            prefab.AddComponent<CanvasRenderer>();
            VictoryWindow victoryWindow = prefab.AddComponent<VictoryWindow>();
            // Each label gets a Text and an AnimatedIncreaseCounter, and the counter is put into
            // the window's member of the same name.
            foreach (string label in new[] { "baseScoreLabel", "timeLabel", "timeBonusLabel", "cardsBonusLabel", "finalScoreLabel", "bestScoreLabel" })
            {
                Transform text = Child(label, prefab.transform);
                text.gameObject.AddComponent<Text>();
                Set(victoryWindow, label, text.gameObject.AddComponent<AnimatedIncreaseCounter>());
            }
            Set(victoryWindow, "bestScoreSection", Child("BestScore", prefab.transform).gameObject);
            Set(victoryWindow, "finalScoreFrame", Child("FinalScoreFrame", prefab.transform).gameObject.AddComponent<Image>());
            foreach (string title in new[] { "finalScoreTitle", "bestScoreTitle" })
            {
                Transform text = Child(title, prefab.transform);
                Set(victoryWindow, title, text.gameObject.AddComponent<Text>());
                text.gameObject.AddComponent<LocalizeText>();
            }
            foreach (string button in new[] { "nextButton", "restartButton", "quitButton" })
            {
                Set(victoryWindow, button, Child(button, prefab.transform).gameObject.AddComponent<Button>());
            }
            // StarsParticles gets a ParticleSystem; the victory shows it under DarkBackground.
            Resources.Load<GameObject>("Prefabs/StarsParticles").AddComponent<ParticleSystem>();
            InGameMenu();
            // Ten red suns are put on the table, with a score of 2400 and a time of 200 seconds.
            // The expected texts are 2400, then 00:03:20 (200 s is 3 min 20 s), a time bonus of
            // 500, a cards bonus of 1000 and a final score of 3900 (2400 + 500 + 1000). With a
            // best score of 0, the title reads as a new high score and the frame turns yellow.
            GameSettings.Instance.IsScoreAttack = true;
            GameState state = Table.EmptyMatch();
            for (int i = 0; i < 10; i++)
            {
                Table.OnTop(state, Table.New(CardColor.Red, CardType.Sun));
            }
            state.IncreaseScore(2400);
            state.IncreaseTime(200);
            // The match id is kept so the restart can be shown to create a new one.
            string match = GameSettings.Instance.MatchID;

            GameEventManager.DispatchVictory(state, 0);
            RunUntil(() => Shown(m_elements.Find("VictoryWindowScore")) != null);
            Transform window = m_elements.Find("VictoryWindowScore");
            // 140 frames let the animated counters reach their final values.
            Step(140);

            Assert.NotNull(m_elements.Find("DarkBackground/StarsParticles"));
            Assert.False(m_controller.GetUserInput());
            Assert.Equal(new[] { "2400", "00:03:20", "500", "1000", "3900", "0" },
                new[] { "baseScoreLabel", "timeLabel", "timeBonusLabel", "cardsBonusLabel", "finalScoreLabel", "bestScoreLabel" }.Select(label => window.Find(label).GetComponent<Text>().text));
            Assert.Equal(LocalizationManager.Instance.GetString("ResultsNewHighscoreId"), window.Find("finalScoreTitle").GetComponent<Text>().text);
            Assert.Equal(Color.yellow, window.Find("FinalScoreFrame").GetComponent<Image>().color);
            Assert.True(window.Find("nextButton").gameObject.activeSelf);

            window.Find("restartButton").GetComponent<Button>().OnPointerClick(new PointerEventData());
            // A destroyed Unity object compares equal to null, so this waits until the game scene
            // has unloaded; the reloaded scene's name ends with the device orientation.
            RunUntil(() => m_controller == null);

            Assert.Equal("Game" + DeviceInfo.Instance.Orientation, SceneManager.GetActiveScene().name);
            Assert.NotEqual(match, GameSettings.Instance.MatchID);
        }

        [Fact]
        public void DefeatWindowTellsTheMatchIsLostAndItsQuitGoesBackToTheMainMenu()
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/DefeatWindow");
            prefab.AddComponent<CanvasRenderer>();
            // The defeat prefab gets Restart and Quit buttons and a Message text.
            foreach (string button in new[] { "Restart", "Quit" })
            {
                Child(button, prefab.transform).gameObject.AddComponent<Button>();
            }
            Child("Message", prefab.transform).gameObject.AddComponent<Text>();
            InGameMenu();

            // The defeat window shows the localized lost message over the dark background, and
            // input stays blocked while it is open.
            GameEventManager.DispatchDefeat();
            RunUntil(() => Shown(m_elements.Find("DefeatWindow")) != null);
            Transform window = m_elements.Find("DefeatWindow");

            Assert.Equal(LocalizationManager.Instance.GetString("YouLostId"), window.Find("Message").GetComponent<Text>().text);
            Assert.NotNull(m_elements.Find("DarkBackground"));
            Assert.False(m_controller.GetUserInput());

            // Quit unloads the game scene and makes MainMenu the active scene.
            window.Find("Quit").GetComponent<Button>().OnPointerClick(new PointerEventData());
            RunUntil(() => m_controller == null);

            Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        }
    }
}
