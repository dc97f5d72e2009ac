/*
 * Base for view tests. It builds a minimal game scene in code and runs a real GameSceneController
 * against it through PlayerLoop. The constructor first subscribes recorders for what the view
 * sends back, then creates the managers and prefabs, the canvas hierarchy and the controller.
 * Private fields are wired by reflection through Set. The panel and controller objects stay
 * inactive while their fields are set, then the drop zones' events are pointed at the controller,
 * and the constructor waits until the controller takes input. Subclasses advance time with Step,
 * RunUntil and RunUntilIdle.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Common;
using Common.Sound;
using Game.Controllers;
using Game.GameCommon;
using Game.Tests.Logic;
using Localization;
using Logic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.View
{
    /// <summary>
    /// A hand-built game scene run by a real GameSceneController: deck, discard pile, the seven
    /// hand slots, limbo, labyrinth, eight door slots, denizen panel and the prefabs its handlers
    /// instantiate. Records what the view sends back to the game. StartMatch adds the scene's
    /// GameManager.
    /// </summary>
    public abstract class GameSceneTest : RulesTest
    {
        protected readonly GameSceneController m_controller;
        protected readonly Transform m_elements;
        protected readonly Transform m_deck;
        protected readonly Transform m_discard;
        protected readonly DropZone m_discardZone;
        protected readonly Transform m_labyrinth;
        protected readonly HandSlots m_handSlots;
        /// <summary>
        /// Two slots per color in the order red, blue, green, brown, with twins 1 and 2 for each.
        /// </summary>
        protected readonly Transform[] m_doorSlots = new Transform[8];

        /// <summary>
        /// Net deck change from the increment events. One card drawn gives -1.
        /// </summary>
        protected int m_deckCount;
        protected int m_nightmareCount;
        /// <summary>
        /// The last list passed to each reorder event, or null until one arrives.
        /// </summary>
        protected List<CardId> m_squirrelReorder;
        protected List<CardId> m_harpoonReorder;
        /// <summary>
        /// Door-choice answers as text, such as "confirm Red", "reject" or "oniverse Red Blue".
        /// </summary>
        protected readonly List<string> m_choices = new List<string>();
        protected readonly List<CardId> m_discarded = new List<CardId>();
        protected readonly List<CardId> m_played = new List<CardId>();
        private readonly List<Action> m_unsubscribe = new List<Action>();

        protected GameSceneTest()
        {
            // Subscriptions are made first, so events raised while the scene is built are also
            // recorded.
            Listen(a => GameEventManager.OnIncrementDeckCount += a, a => GameEventManager.OnIncrementDeckCount -= a, (Action<bool>)(up => m_deckCount += up ? 1 : -1));
            Listen(a => GameEventManager.OnIncrementNightmareCount += a, a => GameEventManager.OnIncrementNightmareCount -= a, (Action<bool>)(up => m_nightmareCount += up ? 1 : -1));
            Listen(a => GameEventManager.OnSquirrelSpyingReorder += a, a => GameEventManager.OnSquirrelSpyingReorder -= a, (Action<List<CardId>>)(ids => m_squirrelReorder = ids));
            Listen(a => GameEventManager.OnHarpoonHuntingReorder += a, a => GameEventManager.OnHarpoonHuntingReorder -= a, (Action<List<CardId>>)(ids => m_harpoonReorder = ids));
            Listen(a => GameEventManager.OnUnlockWithCrossroadConfirm += a, a => GameEventManager.OnUnlockWithCrossroadConfirm -= a, (Action<CardColor>)(c => m_choices.Add("confirm " + c)));
            Listen(a => GameEventManager.OnUnlockWithCrossroadReject += a, a => GameEventManager.OnUnlockWithCrossroadReject -= a, (Action)(() => m_choices.Add("reject")));
            Listen(a => GameEventManager.OnUnlockWithDeckOniverseConfirm += a, a => GameEventManager.OnUnlockWithDeckOniverseConfirm -= a, (Action<CardColor, CardColor>)((u, m) => m_choices.Add("oniverse " + u + " " + m)));
            Listen(a => GameEventManager.OnDiscard += a, a => GameEventManager.OnDiscard -= a, (Action<CardId>)m_discarded.Add);
            Listen(a => GameEventManager.OnPlay += a, a => GameEventManager.OnPlay -= a, (Action<CardId>)m_played.Add);

            new GameObject("Sound").AddComponent<SoundManager>().Init();
            new GameObject("Localization").AddComponent<LocalizationManager>().Init();
            MakePrefabs();

            Canvas canvas = new GameObject("Canvas").AddComponent<Canvas>();
            m_elements = Child("GameElements", canvas.transform);
            Transform deckArea = Child("DeckArea", m_elements);
            m_deck = Child("Deck", deckArea);
            m_deck.gameObject.AddComponent<Image>();
            Child("UnderDeck", deckArea);
            Transform discardArea = Child("DiscardZone", m_elements);
            m_discardZone = discardArea.gameObject.AddComponent<DropZone>();
            m_discardZone.dropZoneType = DropZoneType.Discard;
            m_discard = Child("Discard", discardArea);
            Transform hand = Child("Hand", m_elements);
            m_handSlots = hand.gameObject.AddComponent<HandSlots>();
            // Seven hand slots 100 units apart at y = -400, each 90 by 140. Example: slot 3 sits
            // at x = 300.
            for (int i = 0; i < 7; i++)
            {
                Transform slot = Child("CardSlot" + i, hand);
                slot.gameObject.AddComponent<DropZone>().dropZoneType = DropZoneType.HandSlot;
                slot.position = new Vector3(i * 100, -400, 0);
                ((RectTransform)slot).sizeDelta = new Vector2(90, 140);
            }
            Transform limbo = Child("Limbo", m_elements);
            Transform labyrinthArea = Child("LabyrinthArea", m_elements);
            m_labyrinth = Child("Labyrinth", labyrinthArea);
            m_labyrinth.gameObject.AddComponent<DropZone>().dropZoneType = DropZoneType.Labyrinth;
            m_labyrinth.gameObject.AddComponent<LayoutElement>();
            m_labyrinth.gameObject.AddComponent<HorizontalLayoutGroup>();
            Child("End", m_labyrinth);
            Child("Mask", labyrinthArea).gameObject.AddComponent<MaskWrapper>();
            Button escape = Child("Escape", m_elements).gameObject.AddComponent<Button>();
            // k is post-incremented before the name is built, so m_doorSlots[0] is named
            // DoorSlot1, and the slots run Red 1, Red 2, Blue 1 … Brown 2.
            int k = 0;
            foreach (CardColor color in new[] { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown })
            {
                for (int twin = 1; twin <= 2; twin++)
                {
                    Transform door = m_doorSlots[k++] = Child("DoorSlot" + k, m_elements);
                    // Half-transparent white, so a lit door's full white can be told apart.
                    door.gameObject.AddComponent<Image>().color = new Color(1, 1, 1, 0.5f);
                    door.gameObject.AddComponent<CardIdentity>().Identity = new CardId(color, CardType.Door, twin);
                }
            }
            GameObject panelObject = new GameObject("DenizenPanel");
            // The panel stays inactive until its fields are set, so Unity defers Awake and
            // OnEnable of its components until activation.
            panelObject.SetActive(false);
            panelObject.transform.SetParent(m_elements);
            DenizenPanelController panel = panelObject.AddComponent<DenizenPanelController>();
            Transform denizenSlots = Child("Slots", panelObject.transform);
            for (int i = 0; i < 2; i++)
            {
                // Two denizen slots, each with a Holder child.
                Child("Holder", Child("Slot" + i, denizenSlots));
            }
            Set(panel, "m_denizensSlots", denizenSlots);
            Set(panel, "m_denizenFocusPoint", Child("FocusPoint", panelObject.transform));
            Set(panel, "m_background", Child("Background", panelObject.transform));
            Set(panel, "m_showButton", Child("Show", panelObject.transform).gameObject);
            GameObject description = Child("Description", panelObject.transform).gameObject;
            // The description starts invisible.
            description.AddComponent<CanvasGroup>().alpha = 0f;
            Transform descriptionText = Child("Text", description.transform);
            Set(panel, "m_denizenDescriptionText", descriptionText.gameObject.AddComponent<Text>());
            descriptionText.gameObject.AddComponent<LocalizeText>();
            Set(panel, "m_denizenDescriptionObject", description);
            Set(panel, "m_canvasGroup", panelObject.AddComponent<CanvasGroup>());
            panelObject.SetActive(true);
            GameObject blackScreen = Child("BlackScreen", m_elements).gameObject;
            blackScreen.AddComponent<Image>();

            GameObject controllerObject = new GameObject("GameSceneController");
            // The controller is likewise kept inactive until every field below is set.
            controllerObject.SetActive(false);
            m_controller = controllerObject.AddComponent<GameSceneController>();
            m_controller.m_canvas = canvas;
            Set(m_controller, "m_discard", m_discard);
            Set(m_controller, "m_deck", m_deck);
            Set(m_controller, "m_hand", hand);
            Set(m_controller, "m_handSlots", m_handSlots);
            Set(m_controller, "m_limbo", limbo);
            Set(m_controller, "m_labyrinth", m_labyrinth);
            Set(m_controller, "m_escapeButton", escape);
            Set(m_controller, "m_doorSlots", m_doorSlots);
            // Empty arrays, so the controller has no mode-specific objects to show or hide.
            Set(m_controller, "m_oniverseSpecificObjects", new Transform[0]);
            Set(m_controller, "m_glyphSpecificObjects", new Transform[0]);
            Set(m_controller, "m_nonGlyphSpecificObjects", new Transform[0]);
            Set(m_controller, "m_denizenPanel", panel);
            Set(m_controller, "m_blackScreen", blackScreen.AddComponent<SceneFader>());
            Set(m_controller, "m_scoreCounter", new GameObject("Score"));
            controllerObject.SetActive(true);
            // Dropping on the discard zone calls OnDiscard, dropping on the labyrinth calls
            // OnPlay, and clicking the discard zone calls OnDiscardClicked.
            CardEvent onDiscard = new CardEvent();
            onDiscard.AddListener(m_controller.OnDiscard);
            Set(m_discardZone, "OnDropCard", onDiscard);
            CardEvent onPlay = new CardEvent();
            onPlay.AddListener(m_controller.OnPlay);
            Set(m_labyrinth.GetComponent<DropZone>(), "OnDropCard", onPlay);
            UnityEvent onDiscardClicked = new UnityEvent();
            onDiscardClicked.AddListener(m_controller.OnDiscardClicked);
            Set(m_discardZone, "OnClick", onDiscardClicked);
            RunUntilIdle();
        }

        /// <summary>
        /// Adds the game scene's GameManager, which deals a new match into this view (or resumes
        /// the saved one), and runs until the view has shown it.
        /// </summary>
        protected GameState StartMatch()
        {
            // The GameManager is added only here, so tests that skip StartMatch drive the view by
            // dispatching events directly.
            new GameObject("GameManager").AddComponent<GameManager>();
            RunUntilIdle();
            return GameManager.Instance.GameState;
        }

        public override void Dispose()
        {
            // Handlers are removed before base.Dispose tears the world down.
            m_unsubscribe.ForEach(unsubscribe => unsubscribe());
            base.Dispose();
        }

        protected void Listen<T>(Action<T> subscribe, Action<T> unsubscribe, T listener)
        {
            subscribe(listener);
            m_unsubscribe.Add(() => unsubscribe(listener));
        }

        protected static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                // Each frame advances a fixed 0.05 s, so Step(40) covers 2 s of scene time.
                PlayerLoop.Step(0.05f);
            }
        }

        protected static void RunUntil(Func<bool> done, int maxFrames = 400)
        {
            // The condition is checked before every frame, so a condition that is already true
            // runs no frames. The default 400 frames is 20 s of scene time.
            for (int i = 0; i < maxFrames && !done(); i++)
            {
                Step();
            }
            Assert.True(done(), "the scene did not get there in " + maxFrames + " frames");
        }

        /// <summary>
        /// Runs until the controller has handled every queued event and hands input back.
        /// </summary>
        protected void RunUntilIdle()
        {
            // One frame always runs before GetUserInput is first checked.
            Step();
            RunUntil(m_controller.GetUserInput);
        }

        protected Transform Slot(int index)
        {
            return m_handSlots.Slots[index].transform;
        }

        protected Transform DoorSlot(CardId door)
        {
            // Matches by the CardIdentity set in the constructor, and returns null if no slot
            // holds that door.
            return Array.Find(m_doorSlots, slot => slot.GetComponent<CardIdentity>().Identity == door);
        }

        /// <summary>
        /// Picks the card up, drops it on the zone and lets go, as the pointer would.
        /// </summary>
        protected static void DragTo(Transform card, DropZone zone)
        {
            HandDraggable draggable = card.GetComponent<HandDraggable>();
            // The pointer carries only the dragged object, with no screen position.
            PointerEventData pointer = new PointerEventData { pointerDrag = card.gameObject };
            draggable.OnBeginDrag(pointer);
            zone.OnDrop(pointer);
            draggable.OnEndDrag(pointer);
            // Waits until the card has finished moving to wherever the drop sent it.
            RunUntil(() => !draggable.IsCardMoving());
        }

        protected static Transform Child(string name, Transform parent)
        {
            Transform child = new GameObject(name).transform;
            child.SetParent(parent);
            return child;
        }

        protected static void Set(object target, string field, object value)
        {
            // Finds public or private instance fields by name. A misspelled name makes GetField
            // return null, and the call then throws.
            target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).SetValue(target, value);
        }

        private static void MakePrefabs()
        {
            // Sixteen card prefabs named color then type, such as "RedSun".
            foreach (CardColor color in new[] { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown })
            {
                foreach (CardType type in new[] { CardType.Sun, CardType.Moon, CardType.Key, CardType.Door })
                {
                    CardPrefab(color.ToString() + type);
                }
            }
            CardPrefab("Nightmare");
            CardPrefab("CrossroadsSun");
            CardPrefab("CrossroadsDeadEnd");

            // Components are added to the loaded prefab assets themselves, so objects the handlers
            // instantiate from them carry these components.
            Resources.Load<GameObject>("Prefabs/DarkBackground").AddComponent<CanvasRenderer>();
            GameObject glower = Resources.Load<GameObject>("Prefabs/RectangleGlower");
            glower.AddComponent<CanvasRenderer>();
            glower.AddComponent<Image>();
            glower.AddComponent<Glowable>();
            GameObject prophecySlot = Resources.Load<GameObject>("Prefabs/ProphecySlot");
            prophecySlot.AddComponent<LayoutElement>();
            prophecySlot.AddComponent<DropZone>();
            foreach (string name in new[] { "SquirrelSpyingWindow", "HarpoonHuntingWindow" })
            {
                GameObject window = Resources.Load<GameObject>("Prefabs/" + name);
                window.AddComponent<CanvasRenderer>();
                window.AddComponent<CanvasGroup>();
                Transform slots = Child("Slots", window.transform);
                slots.gameObject.AddComponent<HorizontalLayoutGroup>();
                slots.gameObject.AddComponent<ProphecySwapper>();
            }

            List<Sprite> doorSprites = new List<Sprite>();
            // Six door sprites, Door0 to Door5, shared by both choice windows.
            for (int i = 0; i < 6; i++)
            {
                doorSprites.Add(Resources.Load<Sprite>("Sprites/Door" + i));
            }
            // The crossroad window's own element is "Cancel" in cancelElement, and the oniverse
            // window's is "Oniverse" in oniverseElement.
            UnlockWindow<UnlockWithCrossroadWindow>("cancelElement", "Cancel", doorSprites);
            UnlockWindow<UnlockWithDeckOniverseWindow>("oniverseElement", "Oniverse", doorSprites);
        }

        protected static void CardPrefab(string name)
        {
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + name);
            prefab.AddComponent<CanvasRenderer>();
            prefab.AddComponent<Image>();
            prefab.AddComponent<CanvasGroup>();
            prefab.AddComponent<LayoutElement>();
            prefab.AddComponent<HandDraggable>();
        }

        /// <summary>
        /// The prefab of a door-choice window: its own element on the left, the door row, the card
        /// and the arrows. The two windows have the same fields but no common type.
        /// </summary>
        private static void UnlockWindow<T>(string ownField, string ownElement, List<Sprite> doorSprites) where T : Component
        {
            // The prefab path is the window type's name.
            GameObject prefab = Resources.Load<GameObject>("Prefabs/" + typeof(T).Name);
            prefab.AddComponent<CanvasGroup>();
            T window = prefab.AddComponent<T>();
            // The own element sits at x = -500, the door row at 500, the card at 0 and the arrows
            // at -250 and 250.
            Set(window, ownField, WindowPart(ownElement, prefab.transform, -500));
            Transform doors = WindowPart("Doors", prefab.transform, 500);
            Set(window, "doorsParent", doors);
            // A single door child under the row, stored in doorsElement.
            Transform door = WindowPart("Door", doors, 0);
            door.gameObject.AddComponent<Image>();
            Set(window, "doorsElement", door);
            Set(window, "cardElement", WindowPart("Card", prefab.transform, 0));
            Set(window, "leftArrow", WindowPart("LeftArrow", prefab.transform, -250));
            Set(window, "rightArrow", WindowPart("RightArrow", prefab.transform, 250));
            Set(window, "doorSprites", doorSprites);
        }

        private static Transform WindowPart(string name, Transform parent, float x)
        {
            Transform part = Child(name, parent);
            part.gameObject.AddComponent<CanvasRenderer>();
            ((RectTransform)part).sizeDelta = new Vector2(100, 100);
            // Each part is placed by local x only, at y = 0.
            part.localPosition = new Vector3(x, 0, 0);
            return part;
        }
    }
}
