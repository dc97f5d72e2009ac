/*
 * Turns logic events from GameEventManager into a queue of scene jobs that play one at a time.
 * Awake subscribes a callback for each event, and most callbacks only enqueue a GameSceneEvent
 * with its payload. Update takes one entry per frame while no job is running, builds the matching
 * EventHandler and feeds it frames until it calls back OnEventHandled. While the queue is busy,
 * input on the hand, discard, escape button and denizen panel is switched off, and it comes back
 * once the queue drains. The class also sets drop rules for dragged cards and rebuilds the board
 * from a saved GameState when a game resumes.
 */
namespace Game.Controllers
{
    using System.Collections;
    using System.Collections.Generic;
    using Common;
    using Common.Sound;
    using DG.Tweening;
    using Game.EventHandlers;
    using Game.GameCommon;
    using Logic;
    using ResourceManagement;
    using UnityEngine;
    using UnityEngine.UI;

    /// <summary>
    /// Unity calls Awake, then Start, then Update every frame. Subscriptions exist from Awake on,
    /// so events that only enqueue wait in the queue until Update starts draining it.
    /// </summary>
    public class GameSceneController : MonoBehaviour
    {
        private const int DOOR_COUNT = 8;
        private const int GLYPH_DOOR_COUNT = 4;
        /// <summary>
        /// Created only in tutorial games, by Start. SetUserInput reads it only on its tutorial
        /// branch, so it stays null in other modes.
        /// </summary>
        private GameObject m_tutorialPreviousMessageButton;

        /// <summary>
        /// Kinds of work held in m_eventQueue. Each entry carries an object payload whose type
        /// depends on the kind: a CardId, a List&lt;CardId&gt;, a bool, a nullable, or a Pair or
        /// Trio. Update casts the payload back to that exact type, so each enqueuer and its switch
        /// case must agree on the shape.
        /// </summary>
        private enum GameSceneEvent
        {
            None = -1,
            Draw,
            DrawHand,
            DrawToDiscard,
            DrawToLimbo,
            DiscardHand,
            DiscardCard,
            DiscardDoorToLimbo,
            UnlockDoorFromDeck,
            UnlockDoorFromKey,
            Prophecy,
            SendCardToLimbo,
            AddLimboInDeck,
            NightmarePopup,
            UnlockPopup,
            ShuffleDeck,
            ShowDiscardPile,
            ShowCyclobotPile,
            Victory,
            Defeat,
            /// <summary>
            /// Starts no animation. When dequeued it only raises m_isLastCardOfDeck, and the next
            /// handler that draws from the deck takes the flag and clears it, so this entry must be
            /// queued before the draw it applies to.
            /// </summary>
            IsLastCardOfDeck,
            TutorialMessage,
            ShowGlow,
            HideGlow,
            EnableCardsMovement,
            EnableLabyrinth,
            EnableDiscardPile,
            EnableDiscardPileClick,
            AttachMessageToCard,
            DetachMessageFromCard,
            TutorialIsDone,
            Incantation,
            UnlockDoorFromIncantation,
            UnlockWithCrossroadsPopup,
            UnlockWithDeckOniversePopup,
            RallyPopup,
            RallyCard,
            ShowRalliedDenizens,
            RemoveCardsFromLabyrinth,
            DismissDenizen,
            FocusDenizen,
            DefocusDenizen,
            SquirrelSpying,
            HarpoonHunting,
            DrawFromDiscard,
            DrawFromHand,
            ShowDenizensFromDeck
        };

        /// <summary>
        /// Its first child is the popup root. Code below searches it for the DoorToUnlock card and
        /// the DiscardWindow popup, and parents the tutorial button to it.
        /// </summary>
        [SerializeField]
        public Canvas m_canvas;
        /// <summary>
        /// Pile where discarded cards land. The DropZone that accepts drops and clicks sits on its
        /// parent, not on this transform (see Start).
        /// </summary>
        [SerializeField]
        private Transform m_discard;
        [SerializeField]
        private Transform m_deck;
        /// <summary>
        /// Its children are treated as slots, and each slot's children as cards; the hand loops
        /// below walk both levels.
        /// </summary>
        [SerializeField]
        private Transform m_hand;
        /// <summary>
        /// Slot bookkeeping for the same hand: it hands out empty Standard or Treasure slots, finds
        /// cards by id and is resized through Init.
        /// </summary>
        [SerializeField]
        private HandSlots m_handSlots;
        [SerializeField]
        private Transform m_limbo;
        /// <summary>
        /// Played cards are children in play order, followed by one child that is kept last. The
        /// newest card therefore sits at childCount - 2, which OnBeginDrag and
        /// OnMoveCardsFromHandToLabyrinth read.
        /// </summary>
        [SerializeField]
        private Transform m_labyrinth;
        [SerializeField]
        private Button m_escapeButton;
        /// <summary>
        /// Each slot carries a CardIdentity naming its door, and lookups compare that identity, not
        /// the array index.
        /// </summary>
        [SerializeField]
        private Transform[] m_doorSlots = new Transform[12];
        /// <summary>
        /// Toggled by ShowExpansionsSpecificUI: oniverse objects show only in oniverse games, glyph
        /// objects only in glyph games, and non-glyph objects only outside them.
        /// </summary>
        [SerializeField]
        private Transform[] m_oniverseSpecificObjects;
        [SerializeField]
        private Transform[] m_glyphSpecificObjects;
        [SerializeField]
        private Transform[] m_nonGlyphSpecificObjects;
        [SerializeField]
        private DenizenPanelController m_denizenPanel;
        [SerializeField]
        private SceneFader m_blackScreen;
        [SerializeField]
        private GameMenuController m_gameMenuController;
        [SerializeField]
        private GameObject m_scoreCounter;

        /// <summary>
        /// Cached in Start. The drag callbacks and the Enable events flip their CanDropCard and
        /// CanClickZone flags.
        /// </summary>
        private DropZone m_discardDropZone;
        private DropZone m_labyrinthDropZone;
        /// <summary>
        /// Holds the last value passed to SetUserInput, so Update turns input back on once per
        /// drain rather than on every idle frame.
        /// </summary>
        private bool m_userInput;
        /// <summary>
        /// Pending scene work in arrival order. The event callbacks fill it, and Update takes at
        /// most one entry per frame while m_eventHandler is null.
        /// </summary>
        private Queue<KeyValuePair<GameSceneEvent, object>> m_eventQueue = new Queue<KeyValuePair<GameSceneEvent, object>>();
        /// <summary>
        /// The running job, or null when idle. A non-null value blocks the queue: Update forwards
        /// frames to the job until OnEventHandled disposes it and clears this field.
        /// </summary>
        private EventHandler m_eventHandler;
        /// <summary>
        /// False means hand cards may currently be locked. Update then re-checks CanPlayerMoveCard
        /// on each idle frame and applies the result until it returns true.
        /// </summary>
        private bool m_canPlayerMoveCard = true;
        /// <summary>
        /// Tutorial gate for labyrinth drops. The EnableLabyrinth event sets it, and OnBeginDrag
        /// reads it.
        /// </summary>
        private bool m_isLabyrinthEnable = true;
        /// <summary>
        /// Raised by the IsLastCardOfDeck event and handed once to the next handler that draws from
        /// the deck. That handler's Handle method then resets it to false.
        /// </summary>
        private bool m_isLastCardOfDeck = false;

        /// <summary>
        /// Subscribes every callback before the first frame, so events raised during scene setup
        /// are caught. OnDestroy removes the same callbacks, so a destroyed controller stops
        /// receiving them.
        /// </summary>
        private void Awake()
        {
            GameEventManager.OnDraw += OnDraw;
            GameEventManager.OnDrawFromDiscard += OnDrawFromDiscard;
            GameEventManager.OnDrawFromHand += OnDrawFromHand;
            GameEventManager.OnDrawHand += OnDrawHand;
            GameEventManager.OnKillWithHand += OnDiscardHand;
            GameEventManager.OnEscape += OnEscape;
            GameEventManager.OnUnlockFromDeck += OnUnlockDoorFromDeck;
            GameEventManager.OnUnlockFromIncantation += OnUnlockDoorFromIncantation;
            GameEventManager.OnProphecy += OnProphecy;
            GameEventManager.OnIncantation += OnIncantation;
            GameEventManager.OnSquirrelSpying += OnSquirrelSpying;
            GameEventManager.OnHarpoonHunting += OnHarpoonHunting;
            GameEventManager.OnSendCardToLimbo += OnSendCardToLimbo;
            GameEventManager.OnAddLimboInDeck += OnAddLimboInDeck;
            GameEventManager.OnBeginDrag += OnBeginDrag;
            GameEventManager.OnEndDrag += OnEndDrag;
            GameEventManager.OnNightmareDrawn += OnNightmareDrawn;
            GameEventManager.OnDenizenDrawn += OnDenizenDrawn;
            GameEventManager.OnDenizenFocused += OnDenizenFocused;
            GameEventManager.OnDenizenDefocused += OnDenizenDefocused;
            GameEventManager.OnChooseToUnlock += OnChooseToUnlock;
            GameEventManager.OnChooseToUnlockWithCrossroads += OnChooseToUnlockWithCrossroads;
            GameEventManager.OnChooseToUnlockWithDeckOniverse += OnChooseToUnlockWithDeckOniverse;
            GameEventManager.OnUnlockFromKey += OnUnlockFromKey;
            GameEventManager.OnDiscardCard += OnDiscardCard;
            GameEventManager.OnRallyCard += OnRallyCard;
            GameEventManager.OnRemoveCardsFromLabyrinth += OnRemoveCardsFromLabyrinth;
            GameEventManager.OnMoveCardsFromHandToLabyrinth += OnMoveCardsFromHandToLabyrinth;
            GameEventManager.OnDismissDenizen += OnDismissDenizen;
            // Two callbacks on one event run in subscription order, so a dismissal queues
            // DismissDenizen first and DefocusDenizen right behind it.
            GameEventManager.OnDismissDenizen += OnDenizenDismissedAndDefocused;
            GameEventManager.OnDrawToDiscard += OnDrawToDiscard;
            GameEventManager.OnDrawToLimbo += OnDrawToLimbo;
            GameEventManager.OnDiscardDoorToLimbo += OnDiscardDoorToLimbo;
            GameEventManager.OnShuffleDeck += OnShuffleDeck;
            GameEventManager.OnShowDiscardPile += OnShowDiscardPile;
            GameEventManager.OnShowCyclobotPile += OnShowCyclobotPile;
            GameEventManager.OnShowRalliedDenizens += OnShowRalliedDenizens;
            GameEventManager.OnVictory += OnVictory;
            GameEventManager.OnDefeat += OnDefeat;
            GameEventManager.IsLastCardOfDeck += IsLastCardOfDeck;
            GameEventManager.OnResumeGame += OnResumeGame;
            GameEventManager.OnCrossroadsMorphed += OnCrossroadsMorphed;
            GameEventManager.OnRecalculateHandSlots += OnRecalculateHandSlots;
            GameEventManager.OnShowDenizensFromDeck += OnShowDenizensFromDeck;

            //Tutorial
            GameEventManager.OnTutorialMessage += OnTutorialMessage;
            GameEventManager.OnShowGlow += OnShowGlow;
            GameEventManager.OnHideGlow += OnHideGlow;
            GameEventManager.OnEnableCardsMovement += OnEnableCardsMovement;
            GameEventManager.OnEnableDiscardPile += OnEnableDiscardPile;
            GameEventManager.OnEnableDiscardPileClick += OnEnableDiscardPileClick;
            GameEventManager.OnEnableLabyrinth += OnEnableLabyrinth;
            GameEventManager.OnAttachMessageToCard += OnAttachMessageToCard;
            GameEventManager.OnDetachMessageFromCard += OnDetachMessageFromCard;
            GameEventManager.OnTutorialIsDone += OnTutorialIsDone;

            // Loads resources when the scene opens without them, so later prefab lookups such as
            // CreateTutorialPreviousMessageButton can find what they need.
            if (!ResourcesManager.Instance.hasDoneLoading)
                ResourcesManager.Instance.LoadEverythingDebug();

            //android canvasscaler resolution
            if (DeviceInfo.Instance.Orientation == Orientation.Portrait)
                SetCanvasScalersResolution();

            m_blackScreen.FadeIn();

            //disable multitouch to avoid cards just stopping in there limbo
            Input.multiTouchEnabled = false;
        }

        /// <summary>
        /// Changes the reference width of every CanvasScaler found, keeping each scaler's reference
        /// height, from ScreenRatio.y divided by ScreenRatio.x. The width shrinks as the ratio
        /// grows. A ratio of 2.0 gives 1227 × (3.45 − 2.0) = 1779.15, and a ratio of 2.5 gives 1227
        /// × 0.95 = 1165.65.
        /// </summary>
        private void SetCanvasScalersResolution()
        {
            float screenRatioY = DeviceInfo.Instance.ScreenRatio.y / DeviceInfo.Instance.ScreenRatio.x;
            float adjustedReferenceResolutionX = 1227.0f * (3.45f - screenRatioY);

            CanvasScaler canvasScaler;
            // FindObjectsOfType returns only the active scalers at the moment Awake runs, so
            // canvases activated later keep their own reference width.
            Object[] canvasScalers = FindObjectsOfType(typeof(CanvasScaler));
            for (int i = 0; i < canvasScalers.Length; i++)
            {
                canvasScaler = canvasScalers[i] as CanvasScaler;
                canvasScaler.referenceResolution = new Vector2(adjustedReferenceResolutionX, canvasScaler.referenceResolution.y);
            }
        }

        /// <summary>
        /// Removes every subscription that Awake added. It then disposes any job still running when
        /// the scene unloads and clears all glows.
        /// </summary>
        private void OnDestroy()
        {
            GameEventManager.OnDraw -= OnDraw;
            GameEventManager.OnDrawHand -= OnDrawHand;
            GameEventManager.OnDrawFromDiscard -= OnDrawFromDiscard;
            GameEventManager.OnDrawFromHand -= OnDrawFromHand;
            GameEventManager.OnKillWithHand -= OnDiscardHand;
            GameEventManager.OnEscape -= OnEscape;
            GameEventManager.OnUnlockFromDeck -= OnUnlockDoorFromDeck;
            GameEventManager.OnUnlockFromIncantation -= OnUnlockDoorFromIncantation;
            GameEventManager.OnProphecy -= OnProphecy;
            GameEventManager.OnIncantation -= OnIncantation;
            GameEventManager.OnSquirrelSpying -= OnSquirrelSpying;
            GameEventManager.OnHarpoonHunting -= OnHarpoonHunting;
            GameEventManager.OnSendCardToLimbo -= OnSendCardToLimbo;
            GameEventManager.OnAddLimboInDeck -= OnAddLimboInDeck;
            GameEventManager.OnBeginDrag -= OnBeginDrag;
            GameEventManager.OnEndDrag -= OnEndDrag;
            GameEventManager.OnNightmareDrawn -= OnNightmareDrawn;
            GameEventManager.OnDenizenDrawn -= OnDenizenDrawn;
            GameEventManager.OnDenizenFocused -= OnDenizenFocused;
            GameEventManager.OnDenizenDefocused -= OnDenizenDefocused;
            GameEventManager.OnChooseToUnlock -= OnChooseToUnlock;
            GameEventManager.OnChooseToUnlockWithCrossroads -= OnChooseToUnlockWithCrossroads;
            GameEventManager.OnChooseToUnlockWithDeckOniverse -= OnChooseToUnlockWithDeckOniverse;
            GameEventManager.OnUnlockFromKey -= OnUnlockFromKey;
            GameEventManager.OnDiscardCard -= OnDiscardCard;
            GameEventManager.OnRallyCard -= OnRallyCard;
            GameEventManager.OnRemoveCardsFromLabyrinth -= OnRemoveCardsFromLabyrinth;
            GameEventManager.OnMoveCardsFromHandToLabyrinth -= OnMoveCardsFromHandToLabyrinth;
            GameEventManager.OnDismissDenizen -= OnDismissDenizen;
            GameEventManager.OnDismissDenizen -= OnDenizenDismissedAndDefocused;
            GameEventManager.OnDrawToDiscard -= OnDrawToDiscard;
            GameEventManager.OnDrawToLimbo -= OnDrawToLimbo;
            GameEventManager.OnDiscardDoorToLimbo -= OnDiscardDoorToLimbo;
            GameEventManager.OnShuffleDeck -= OnShuffleDeck;
            GameEventManager.OnShowDiscardPile -= OnShowDiscardPile;
            GameEventManager.OnShowCyclobotPile -= OnShowCyclobotPile;
            GameEventManager.OnShowRalliedDenizens -= OnShowRalliedDenizens;
            GameEventManager.OnVictory -= OnVictory;
            GameEventManager.OnDefeat -= OnDefeat;
            GameEventManager.IsLastCardOfDeck -= IsLastCardOfDeck;
            GameEventManager.OnResumeGame -= OnResumeGame;
            GameEventManager.OnCrossroadsMorphed -= OnCrossroadsMorphed;
            GameEventManager.OnRecalculateHandSlots -= OnRecalculateHandSlots;

            //Tutorial
            GameEventManager.OnTutorialMessage -= OnTutorialMessage;
            GameEventManager.OnShowGlow -= OnShowGlow;
            GameEventManager.OnHideGlow -= OnHideGlow;
            GameEventManager.OnEnableCardsMovement -= OnEnableCardsMovement;
            GameEventManager.OnEnableDiscardPile -= OnEnableDiscardPile;
            GameEventManager.OnEnableDiscardPileClick -= OnEnableDiscardPileClick;
            GameEventManager.OnEnableLabyrinth -= OnEnableLabyrinth;
            GameEventManager.OnAttachMessageToCard -= OnAttachMessageToCard;
            GameEventManager.OnDetachMessageFromCard -= OnDetachMessageFromCard;
            GameEventManager.OnTutorialIsDone -= OnTutorialIsDone;
            GameEventManager.OnShowDenizensFromDeck -= OnShowDenizensFromDeck;

            if (m_eventHandler != null) m_eventHandler.Dispose();
            Glower.Reset();
        }

        // Use this for initialization
        void Start()
        {
            // Runs after Awake. It resets the last-card flag, caches the two drop zones, locks
            // drops on hand slots, sets up the mode-specific UI and starts the mask coroutine.
            m_isLastCardOfDeck = false;
            // The discard's DropZone is on the pile's parent, while the labyrinth's DropZone is on
            // the labyrinth itself.
            m_discardDropZone = m_discard.parent.GetComponent<DropZone>();
            m_labyrinthDropZone = m_labyrinth.GetComponent<DropZone>();

            //prettify Freeplay box cards display
            m_labyrinth.GetComponent<LayoutElement>().minWidth = m_labyrinth.parent.GetComponent<RectTransform>().rect.size.x;

            // Discard clicks are allowed from the start. Outside the tutorial, SetUserInput later
            // toggles clicks together with drops.
            m_discardDropZone.CanClickZone = true;

            //Every card AND labyrinth can't be move at start
            foreach (DropZone dropZone in m_handSlots.Slots)
            {
                // Hand slots never accept drops in this class. Only their CanMoveCards flag
                // changes later, through SetUserInput.
                dropZone.CanDropCard = false;
            }

            // The button must exist before the first Update, because SetUserInput reads it on the
            // tutorial branch as soon as events flow.
            if (GameSettings.Instance.IsTutorial)
                CreateTutorialPreviousMessageButton();
            
            //Can't escape when in classic or tutorial gameplay
            m_escapeButton.gameObject.SetActive(GameSettings.Instance.IsCrossroadsGame);

            // Both calls read GameSettings once, at scene start.
            ShowExpansionsSpecificUI(GameSettings.Instance.IsGlyphGame, GameSettings.Instance.IsOniverseGame);
            ShowModeSpecificUI(GameSettings.Instance.IsScoreAttack);

            // Run as a coroutine so that the mask is applied at the end of the frame; see
            // ApplyMaskToCardsInLabyrinth.
            StartCoroutine(ApplyMaskToCardsInLabyrinth());
        }

        // Update is called once per frame
        void Update()
        {
            // Update has two states. When idle, it starts at most one queued entry per frame, or
            // turns input back on when nothing is queued. When busy, it only forwards the frame to
            // the running job. For example, three queued Draw entries become three DrawHandlers
            // that run in turn, each started on the first idle frame after the previous one ends.
            if (m_eventHandler == null) //Lock events debuging if we aren't done animating
            {
                if (m_eventQueue.Count > 0)
                {
                    // Input is locked before any handler starts. It stays locked across entries
                    // until the queue is empty and no job is running.
                    SetUserInput(false);

                    KeyValuePair<GameSceneEvent, object> pair = m_eventQueue.Dequeue();
                    switch (pair.Key)
                    {
                        case GameSceneEvent.Draw:
                            HandleDraw(pair.Value as CardId);
                            break;

                        case GameSceneEvent.DrawFromDiscard:
                            HandleDrawFromDiscard(pair.Value as CardId);
                            break;

                        case GameSceneEvent.DrawFromHand:
                            HandleDrawFromHand(pair.Value as CardId);
                            break;

                        case GameSceneEvent.DrawToDiscard:
                            HandleDrawToDiscard(pair.Value as CardId);
                            break;

                        case GameSceneEvent.DrawToLimbo:
                            HandleDrawToLimbo(pair.Value as CardId);
                            break;

                        case GameSceneEvent.DiscardHand:
                            HandleDiscardHand();
                            break;

                        case GameSceneEvent.DiscardCard:
                            HandleDiscardCard(pair.Value as CardId);
                            break;

                        case GameSceneEvent.RallyCard:
                            HandleRallyCard(pair.Value as CardId);
                            break;

                        case GameSceneEvent.RemoveCardsFromLabyrinth:
                            // Nullable payloads are cast with as, so a payload of the wrong type
                            // arrives as null instead of throwing here.
                            HandleRemoveCardsFromLabyrinth(pair.Value as int?);
                            break;

                        case GameSceneEvent.DismissDenizen:
                            HandleDismissDenizen(pair.Value as CardId);
                            break;

                        case GameSceneEvent.FocusDenizen:
                            HandleFocusDenizen(pair.Value as DenizenType?);
                            break;

                        case GameSceneEvent.DefocusDenizen:
                            HandleDefocusDenizen();
                            break;

                        case GameSceneEvent.DiscardDoorToLimbo:
                            HandleDiscardDoorToLimbo(pair.Value as CardId);
                            break;

                        case GameSceneEvent.UnlockDoorFromDeck:
                            HandleUnlockDoorFromDeck(pair.Value as CardId);
                            break;

                        case GameSceneEvent.ShowDenizensFromDeck:
                            HandleShowDenizensFromDeck(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.UnlockDoorFromKey:
                            HandleUnlockDoorFromKey(pair.Value as CardId);
                            break;

                        case GameSceneEvent.UnlockDoorFromIncantation:
                            HandleUnlockDoorFromIncantation(pair.Value as CardId);
                            break;

                        case GameSceneEvent.Prophecy:
                            HandleProphecy(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.Incantation:
                            HandleIncantation(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.SquirrelSpying:
                            HandleSquirrelSpying(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.HarpoonHunting:
                            HandleHarpoonHunting(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.NightmarePopup:
                            // Composite payloads are unpacked in First, Second, Third order, the
                            // same order the enqueuers use to build them.
                            var nightmarePopup = pair.Value as Trio<CardId, List<bool>, bool>;
                            HandleNightmarePopup(nightmarePopup.First, nightmarePopup.Second, nightmarePopup.Third);
                            break;

                        case GameSceneEvent.RallyPopup:
                            var rallyPopup = pair.Value as Pair<CardId, List<bool>>;
                            HandleRallyPopup(rallyPopup.First, rallyPopup.Second);
                            break;

                        case GameSceneEvent.SendCardToLimbo:
                            HandleSendCardToLimbo(pair.Value as CardId);
                            break;

                        case GameSceneEvent.AddLimboInDeck:
                            HandleAddLimboInDeck();
                            break;

                        case GameSceneEvent.UnlockPopup:
                            var unlockPopup = pair.Value as Pair<CardId, UnlockChoiceColors>;
                            HandleUnlockPopup(unlockPopup.First, unlockPopup.Second);
                            break;

                        case GameSceneEvent.UnlockWithCrossroadsPopup:
                            var crossroadsPopup = pair.Value as Pair<List<CardId>, List<CardColor>>;
                            HandleUnlockWithCrossroadPopup(crossroadsPopup.First, crossroadsPopup.Second);
                            break;
                        case GameSceneEvent.UnlockWithDeckOniversePopup:
                            var oniversePopup = pair.Value as Trio<List<CardId>, CardColor, List<CardColor>>;
                            HandleUnlockWithDeckOniversePopup(oniversePopup.First, oniversePopup.Second, oniversePopup.Third);
                            break;

                        case GameSceneEvent.ShuffleDeck:
                            HandleShuffleDeck();
                            break;

                        case GameSceneEvent.ShowDiscardPile:
                            HandleShowDiscardPile(pair.Value as List<CardId>);
                            break;

                        case GameSceneEvent.ShowCyclobotPile:
                            var cyclobotPile = pair.Value as Trio<CardId, CardId, List<CardId>>;
                            HandleShowCyclobotPile(cyclobotPile.First, cyclobotPile.Second, cyclobotPile.Third);
                            break;

                        case GameSceneEvent.Victory:
                            var victory = pair.Value as Pair<GameState, int>;
                            HandleVictory(victory.First, victory.Second);
                            break;

                        case GameSceneEvent.Defeat:
                            HandleDefeat();
                            break;

                        case GameSceneEvent.IsLastCardOfDeck:
                            m_isLastCardOfDeck = true;
                            break;

                        case GameSceneEvent.TutorialMessage:
                            Pair<string, bool> tutorialMessage = pair.Value as Pair<string, bool>;
                            HandleTutorialMessage(tutorialMessage.First, tutorialMessage.Second);
                            break;

                        case GameSceneEvent.ShowGlow:
                            Pair<GlowerType, int?> showGlow = pair.Value as Pair<GlowerType, int?>;
                            HandleShowGlow(showGlow.First, showGlow.Second);
                            break;

                        case GameSceneEvent.HideGlow:
                            HandleHideGlow();
                            break;

                        case GameSceneEvent.EnableCardsMovement:
                            Pair<bool, List<CardId>> cardsMovement = pair.Value as Pair<bool, List<CardId>>;
                            HandleEnableCardsMovement(cardsMovement.First, cardsMovement.Second);
                            break;

                        case GameSceneEvent.EnableLabyrinth:
                            // Bool payloads are unboxed with a direct cast, so these entries must
                            // be queued with a bool.
                            HandleEnableLabyrinth((bool)pair.Value);
                            break;

                        case GameSceneEvent.EnableDiscardPile:
                            HandleEnableDiscardPile((bool)pair.Value);
                            break;

                        case GameSceneEvent.EnableDiscardPileClick:
                            HandleEnableDiscardPileClick((bool)pair.Value);
                            break;

                        case GameSceneEvent.AttachMessageToCard:
                            Pair<CardId, string> cardMessage = pair.Value as Pair<CardId, string>;
                            HandleAttachMessageToCard(cardMessage.First, cardMessage.Second);
                            break;

                        case GameSceneEvent.DetachMessageFromCard:
                            HandleDetachMessageFromCard(pair.Value as CardId);
                            break;

                        case GameSceneEvent.TutorialIsDone:
                            HandleTutorialIsDone();
                            break;

                        default:
                            break;
                    }

                    // Some Handle methods create no job (a None draw, or a missing DoorToUnlock).
                    // Others finish at once through OnEventHandled. Either way the field is null
                    // here, and the next entry is taken on the next frame. Only a job that is
                    // still alive is executed, with OnEventHandled as its completion callback.
                    if (m_eventHandler != null)
                        m_eventHandler.Execute(OnEventHandled);
                }
                else if (!m_userInput)
                {
                    // Reached only when idle with an empty queue. The m_userInput check above
                    // makes this happen once per drain.
                    SetUserInput(true);
                }

                // Runs only while card movement is marked off. When CanPlayerMoveCard returns
                // true, the raycast targets are restored and the re-checks stop.
                if (!m_canPlayerMoveCard)
                {
                    m_canPlayerMoveCard = CanPlayerMoveCard();
                    SetPlayerCanMoveCard(m_canPlayerMoveCard);
                }
            }
            else
            {
                m_eventHandler.Update(); //It's animating, dont't do anything
            }
        }

        /// <summary>
        /// Completion callback given to every job, and also called directly by the instant Handle
        /// methods. It disposes the job, if there is one, and clears the field, which lets Update
        /// take the next entry.
        /// </summary>
        private void OnEventHandled()
        {
            if (m_eventHandler != null)
            {
                m_eventHandler.Dispose();
            }
            m_eventHandler = null;
        }


        /// <summary>
        /// Switches all player input in one place: dragging out of hand slots, the discard zone (or
        /// the tutorial's previous-message button instead), the escape button and the denizen
        /// panel. In the tutorial the discard flags are left alone, so values set by
        /// EnableDiscardPile and EnableDiscardPileClick survive input changes.
        /// </summary>
        public void SetUserInput(bool enable)
        {
            m_userInput = enable;

            foreach (DropZone dropZone in m_handSlots.Slots)
            {
                dropZone.CanMoveCards = enable;
            }

            // Can't discard in Tutorial
            if (!GameSettings.Instance.IsTutorial)
            {
                m_discardDropZone.CanDropCard = enable;
                m_discardDropZone.CanClickZone = enable;
            }
            else
            {
                m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = enable;
            }

            // Setting interactable does not make the button visible. Start shows it only in
            // crossroads games.
            m_escapeButton.interactable = enable;
            m_denizenPanel.BlockInteractions(!enable);
        }

        public bool GetUserInput()
        {
            return m_userInput;
        }

        /// <summary>
        /// Lets other scene code toggle discard clicks directly, outside the queue.
        /// </summary>
        public void SetCanDiscardClicked(bool value)
        {
            m_discardDropZone.CanClickZone = value;
        }

        public bool GetCanDiscardClicked()
        {
            return m_discardDropZone.CanClickZone;
        }

        private void OnDraw(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Draw, cardId));
        }

        private void OnDrawFromDiscard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawFromDiscard, cardId));
        }

        private void OnDrawFromHand(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawFromHand, cardId));
        }

        /// <summary>
        /// Splits a hand into one Draw entry per card, so the cards animate into slots one at a
        /// time, in list order.
        /// </summary>
        private void OnDrawHand(List<CardId> cards)
        {
            foreach (CardId cardId in cards)
            {
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Draw, cardId));
            }
        }

        private void OnDiscardHand()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardHand, null));
        }

        /// <summary>
        /// Escaping queues the same DiscardHand entry as killing with the hand, so both play the
        /// same discard animation.
        /// </summary>
        private void OnEscape()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardHand, null));
        }

        private void OnDiscardCard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardCard, cardId));
        }

        private void OnRallyCard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.RallyCard, cardId));
        }

        private void OnRemoveCardsFromLabyrinth(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.RallyCard, cardId));
        }

        private void OnUnlockDoorFromDeck(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockDoorFromDeck, cardId));
        }

        private void OnShowDenizensFromDeck(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowDenizensFromDeck, cardIds));
        }

        private void OnUnlockDoorFromIncantation(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockDoorFromIncantation, cardId));
        }

        private void OnProphecy(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Prophecy, cardIds));
        }

        private void OnIncantation(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Incantation, cardIds));
        }

        private void OnSquirrelSpying(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.SquirrelSpying, cardIds));
        }

        private void OnHarpoonHunting(List<CardId> cardIds)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.HarpoonHunting, cardIds));
        }

        private void OnSendCardToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.SendCardToLimbo, cardId));
        }

        private void OnAddLimboInDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.AddLimboInDeck, null));
        }

        /// <summary>
        /// Decides, when a drag starts, where the card may be dropped. During prophecy,
        /// incantation, squirrel-spying, harpoon-hunting or unlock-choice jobs, neither the
        /// labyrinth nor the discard accepts the card. Otherwise the labyrinth type rule, the
        /// crossroad rule, the dead-end rule and the tutorial gate below decide.
        /// </summary>
        private void OnBeginDrag(CardId cardId)
        {
            SoundManager.Instance.PlaySound(SoundId.CardPickUp);
            if (m_eventHandler is ProphecyHandler || m_eventHandler is IncantationHandler
                || m_eventHandler is SquirrelSpyingHandler || m_eventHandler is HarpoonHuntingHandler
                || m_eventHandler is UnlockChoiceHandler)
            {
                m_labyrinthDropZone.CanDropCard = false;
                m_discardDropZone.CanDropCard = false;
            }
            else
            {
                // The labyrinth always keeps one trailing child, so more than one child means at
                // least one card has been played. For example, with 3 children the compared card
                // is at index 1. Dragging a card of the same Type gives false, a different Type
                // gives true, and a dead end gives false.
                int labyrinthChildCount = m_labyrinth.childCount;
                bool labyrinthCondition = false;

                if (labyrinthChildCount > 1)
                {
                    if (cardId.IsDeadEnd())
                    {
                        labyrinthCondition = false;
                    }
                    else
                    {
                        CardId lastCardId = m_labyrinth.GetChild(labyrinthChildCount - 2).GetComponent<CardIdentity>().Identity;
                        labyrinthCondition = lastCardId.Type != cardId.Type;
                    }
                }
                else
                {
                    // An empty labyrinth accepts any card, dead ends included.
                    labyrinthCondition = true;
                }

                // A crossroad that passes the type rule must also pass the game state's
                // CanPutCrossroadInLabirynth check.
                if (labyrinthCondition && cardId.Color == CardColor.Crossroad)
                {
                    labyrinthCondition = labyrinthCondition && GameManager.Instance.GameState.CanPutCrossroadInLabirynth();
                }

                m_labyrinthDropZone.CanDropCard = labyrinthCondition;
                // Tutorial can't discard any card
                if (!GameSettings.Instance.IsTutorial)
                {
                    m_discardDropZone.CanDropCard = true;
                }

                // Dead ends can never be dropped on the discard, whatever the mode.
                if (cardId.IsDeadEnd())
                {
                    m_discardDropZone.CanDropCard = false;
                }

                // Tutorial doesn't want to put a card into the labyrinth when it is not the good time
                if (GameSettings.Instance.IsTutorial && !m_isLabyrinthEnable)
                {
                    // This check runs last, so it overrides the type and crossroad results.
                    m_labyrinthDropZone.CanDropCard = m_isLabyrinthEnable;
                }
            }
        }

        /// <summary>
        /// Re-checks whether hand cards may move, and Update keeps polling while the answer is
        /// false. It also closes the labyrinth drop zone until the next OnBeginDrag opens it again.
        /// </summary>
        private void OnEndDrag(CardId cardId)
        {
            m_canPlayerMoveCard = CanPlayerMoveCard();

            m_labyrinthDropZone.CanDropCard = false;
        }

        public void OnPlay(CardId cardId)
        {
            GameEventManager.DispatchPlay(cardId);
        }

        /// <summary>
        /// Reports the discard to the logic first, then plays the key-discard sound only when the
        /// card is a key.
        /// </summary>
        public void OnDiscard(CardId cardId)
        {
            GameEventManager.DispatchDiscard(cardId);
            if (CardHelper.IsKey(cardId)) //a key can be discarded for any reason
                SoundManager.Instance.PlaySound(SoundId.KeyDiscard);
        }

        /// <summary>
        /// When the discard carries a ClickableGlow, the click is passed to that glow instead of
        /// requesting the pile.
        /// </summary>
        public void OnDiscardClicked()
        {
            ClickableGlow glow = m_discard.GetComponent<ClickableGlow>();
            if (glow != null)
            {
                glow.OnPointerClick(null);
            }
            else
            {
                // Requests the pile only when no DiscardWindow exists under the popup root, so
                // repeated clicks do not open a second window.
                Transform popup = m_canvas.transform.GetChild(0).Find("DiscardWindow");
                if (popup == null)
                    GameEventManager.DispatchGetDiscardPile();
            }
        }

        public void OnEscapeClicked()
        {
            GameEventManager.DispatchEscape();
        }

        /// <summary>
        /// The payload is a Trio of card, condition flags and oniverse flag. OnResumeGame builds
        /// the same shape with five flags.
        /// </summary>
        public void OnNightmareDrawn(CardId cardId, List<bool> conditions, bool isOniverseGame)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.NightmarePopup, new Trio<CardId, List<bool>, bool>(cardId, conditions, isOniverseGame)));
        }

        /// <summary>
        /// The first condition is always true, and only the second comes from the caller.
        /// OnResumeGame builds the same two-item list for a resumed rally.
        /// </summary>
        public void OnDenizenDrawn(CardId cardId, bool hasLocation)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.RallyPopup, new Pair<CardId, List<bool>>(cardId, new List<bool>() { true, hasLocation })));
        }

        public void OnDenizenFocused(DenizenType type)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.FocusDenizen, type));
        }

        /// <summary>
        /// Unlike OnDenizenFocused, which waits in the queue, this shows the description at once,
        /// even while a job is running. OnDenizenDetailsDismissed below hides it the same way.
        /// </summary>
        public void OnDenizenDetailsRequested(DenizenType type)
        {
            HandleFocusDenizen(type);
        }

        public void OnDenizenDefocused()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DefocusDenizen, null));
        }

        public void OnDenizenDetailsDismissed()
        {
            HandleDefocusDenizen();
        }

        /// <summary>
        /// Runs on the dismiss event right after OnDismissDenizen. It queues a defocus behind the
        /// dismissal, so the description closes after the denizen has left.
        /// </summary>
        public void OnDenizenDismissedAndDefocused(CardId card)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DefocusDenizen, null));
        }

        public void OnDiscardDoorToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DiscardDoorToLimbo, cardId));
        }

        public void OnChooseToUnlock(CardId cardId, UnlockChoiceColors unlockChoiceColors)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockPopup, new Pair<CardId, UnlockChoiceColors>(cardId, unlockChoiceColors)));
        }

        public void OnChooseToUnlockWithCrossroads(List<CardId> cardIds, List<CardColor> availableColors)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockWithCrossroadsPopup,
                new Pair<List<CardId>, List<CardColor>>(cardIds, availableColors)));
        }

        public void OnChooseToUnlockWithDeckOniverse(List<CardId> cardIds, CardColor availableColor, List<CardColor> chromaticColors)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockWithDeckOniversePopup,
                new Trio<List<CardId>, CardColor, List<CardColor>>(cardIds, availableColor, chromaticColors)));
        }

        public void OnUnlockFromKey(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockDoorFromKey, cardId));
        }

        private void OnDrawToDiscard(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawToDiscard, cardId));
        }

        private void OnDrawToLimbo(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DrawToLimbo, cardId));
        }

        private void OnShuffleDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShuffleDeck, null));
        }

        /// <summary>
        /// The check runs when the event arrives, so a request made while a modal job is open is
        /// dropped, not delayed.
        /// </summary>
        private void OnShowDiscardPile(List<CardId> cardIds)
        {
            if (!IsInSubEvent())
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowDiscardPile, cardIds));
        }

        private void OnShowCyclobotPile(CardId denizenId, CardId cardId, List<CardId> cardIds)
        {
            if (!IsInSubEvent())
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowCyclobotPile, new Trio<CardId, CardId, List<CardId>>(denizenId, cardId, cardIds)));
        }

        /// <summary>
        /// Not queued. The denizen panel is filled at once, even during a running job.
        /// </summary>
        private void OnShowRalliedDenizens(List<CardId> cardIds)
        {
            HandleShowRalliedDenizens(cardIds);
        }

        private void OnVictory(GameState gameState, int previousBest)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Victory, new Pair<GameState, int>(gameState, previousBest)));
        }


        private void OnDefeat()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Defeat, null));
        }

        private void IsLastCardOfDeck()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.IsLastCardOfDeck, null));
        }

        /// <summary>
        /// Like ShowGlow and HideGlow below, a tutorial message that arrives while IsInSubEvent is
        /// true is dropped, not delayed.
        /// </summary>
        private void OnTutorialMessage(string message, bool isPreviousMessage)
        {
            if (!IsInSubEvent())
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.TutorialMessage, new Pair<string, bool>(message, isPreviousMessage)));
        }

        private void OnShowGlow(GlowerType glow, int? index)
        {
            if (!IsInSubEvent())
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.ShowGlow, new Pair<GlowerType, int?>(glow, index)));
        }

        private void OnHideGlow()
        {
            if (!IsInSubEvent())
                m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.HideGlow, null));
        }

        private void OnEnableCardsMovement(bool enable, List<CardId> ids)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(
                GameSceneEvent.EnableCardsMovement, new Pair<bool, List<CardId>>(enable, ids)));
        }

        private void OnEnableLabyrinth(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(
                GameSceneEvent.EnableLabyrinth, enable));
        }

        private void OnEnableDiscardPile(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(
                GameSceneEvent.EnableDiscardPile, enable));
        }

        private void OnEnableDiscardPileClick(bool enable)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(
                GameSceneEvent.EnableDiscardPileClick, enable));
        }

        private void OnAttachMessageToCard(CardId id, string msg)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.AttachMessageToCard, new Pair<CardId, string>(id, msg)));
        }

        private void OnDetachMessageFromCard(CardId id)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DetachMessageFromCard, id));
        }

        private void OnTutorialIsDone()
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.TutorialIsDone, null));
        }

        /// <summary>
        /// A None id creates no job, so Update moves to the next entry. Otherwise a new card is
        /// spawned on the deck and sent to an empty Standard slot. The last-card flag travels with
        /// it and is then cleared.
        /// </summary>
        private void HandleDraw(CardId cardId)
        {
            if (cardId == CardId.None())
                return;

            m_eventHandler = new DrawHandler(CardSpawner.Spawn(cardId, m_deck), m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard), m_isLastCardOfDeck, StartCoroutine, true);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// Reuses DrawHandler for a card taken back from the discard pile. The card is spawned at
        /// the discard zone instead of the deck and flies into an empty Standard slot.
        /// </summary>
        private void HandleDrawFromDiscard(CardId cardId)
        {
            Transform slot = m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard);
            m_eventHandler = new DrawHandler(CardSpawner.SpawnFromDiscard(cardId, m_discardDropZone.transform, slot), slot, m_isLastCardOfDeck, StartCoroutine,false);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// No card is spawned. The existing hand card moves into an empty Treasure slot, so the id
        /// must still be in the hand.
        /// </summary>
        private void HandleDrawFromHand(CardId cardId)
        {
            Transform handCard = m_handSlots.GetCard(cardId);
            Transform handSlot = m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Treasure);
            m_eventHandler = new DrawHandler(handCard, handSlot, m_isLastCardOfDeck, StartCoroutine, false);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// Same deck spawn as HandleDraw, but the card flies to a pile transform instead of a slot.
        /// HandleDrawToLimbo below does the same with limbo.
        /// </summary>
        private void HandleDrawToDiscard(CardId cardId)
        {
            m_eventHandler = new DrawToPileHandler(CardSpawner.Spawn(cardId, m_deck), m_discard, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleDrawToLimbo(CardId cardId)
        {
            m_eventHandler = new DrawToPileHandler(CardSpawner.Spawn(cardId, m_deck), m_limbo, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// Moves the cards under the whole hand transform to the discard. Both kill-with-hand and
        /// escape end up here.
        /// </summary>
        private void HandleDiscardHand()
        {
            m_eventHandler = new DiscardHandHandler(m_hand, m_discard, StartCoroutine);
        }

        private void HandleDiscardCard(CardId cardId)
        {
            m_eventHandler = new DiscardCardHandler(GetCardFromHand(cardId), m_discard, StartCoroutine);
        }

        /// <summary>
        /// Rallying moves the hand card into the denizen panel. The panel is shown, the card is
        /// turned into a button for its denizen type, and DiscardCardHandler carries it to the
        /// panel's free slot instead of the discard.
        /// </summary>
        private void HandleRallyCard(CardId cardId)
        {
            Transform cardToRally = GetCardFromHand(cardId);
            m_denizenPanel.Show();
            m_denizenPanel.ButtonifyDenizenCard(cardToRally, cardId.Type);
            m_eventHandler = new DiscardCardHandler(cardToRally, m_denizenPanel.GetFreeSlot(), StartCoroutine);
        }

        /// <summary>
        /// The door is spawned on the deck and flies to the slot whose identity matches the door
        /// and that has no children yet.
        /// </summary>
        private void HandleUnlockDoorFromDeck(CardId cardId)
        {
            m_eventHandler = new UnlockDoorHandler(CardSpawner.Spawn(cardId, m_deck), GetEmptyDoorSlot(cardId), m_deck, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleShowDenizensFromDeck(List<CardId> cards)
        {
            m_eventHandler = new ShowDenizensFromDeckHandler(m_canvas, cards, StartCoroutine);
        }

        /// <summary>
        /// Uses the DoorToUnlock card already shown under the popup root instead of spawning one.
        /// If the canvas or that card is missing, no job starts and the queue moves on.
        /// HandleUnlockDoorFromIncantation below follows the same path.
        /// </summary>
        private void HandleUnlockDoorFromKey(CardId cardId)
        {
            if (m_canvas != null && m_canvas.transform.childCount > 0)
            {
                Transform door = m_canvas.transform.GetChild(0).Find("DoorToUnlock");
                if (door != null)
                {
                    m_eventHandler = new UnlockDoorHandler(door, GetEmptyDoorSlot(cardId), m_deck, false, StartCoroutine);
                }
            }
        }

        private void HandleUnlockDoorFromIncantation(CardId cardId)
        {
            if (m_canvas != null && m_canvas.transform.childCount > 0)
            {
                Transform door = m_canvas.transform.GetChild(0).Find("DoorToUnlock");
                if (door != null)
                {
                    m_eventHandler = new UnlockDoorHandler(door, GetEmptyDoorSlot(cardId), m_deck, false, StartCoroutine);
                }
            }
        }

        /// <summary>
        /// The prophecy, incantation, squirrel-spying and harpoon-hunting jobs take the same scene
        /// pieces plus the pending card list, and each one consumes the last-card flag. OnBeginDrag
        /// blocks drops while any of them is running.
        /// </summary>
        private void HandleProphecy(List<CardId> cards)
        {
            m_eventHandler = new ProphecyHandler(m_canvas, m_deck, m_discard, m_hand, cards, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleIncantation(List<CardId> cards)
        {
            m_eventHandler = new IncantationHandler(m_canvas, m_deck, m_discard, m_hand, cards, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleSquirrelSpying(List<CardId> cards)
        {
            m_eventHandler = new SquirrelSpyingHandler(m_canvas, m_deck, m_discard, m_hand, cards, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleHarpoonHunting(List<CardId> cards)
        {
            m_eventHandler = new HarpoonHuntingHandler(m_canvas, m_deck, m_discard, m_hand, cards, m_isLastCardOfDeck, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// Finds the door slot whose identity matches, spawns a copy of the door there and sends
        /// that copy to limbo. If several slots match, the last one in the array wins.
        /// </summary>
        private void HandleDiscardDoorToLimbo(CardId cardId)
        {
            Transform doorSlot = null;
            foreach (Transform door in m_doorSlots)
            {
                if (door.GetComponent<CardIdentity>().Identity == cardId)
                {
                    doorSlot = door;
                }
            }
            m_eventHandler = new SendCardToLimboHandler(CardSpawner.Spawn(cardId, doorSlot), m_limbo, true, StartCoroutine);
        }

        /// <summary>
        /// Looks in the hand first. If the card is not there, a door is taken from the DoorToUnlock
        /// popup card and a nightmare is recreated. Any other card type missing from the hand
        /// creates no job.
        /// </summary>
        private void HandleSendCardToLimbo(CardId cardId)
        {
            Transform cardToDiscard = GetCardFromHand(cardId);
            if (cardToDiscard != null)
            {
                m_eventHandler = new SendCardToLimboHandler(cardToDiscard, m_limbo, false, StartCoroutine);
            }
            else
            {
                if (cardId.Type == CardType.Door)
                {
                    cardToDiscard = m_canvas.transform.GetChild(0).Find("DoorToUnlock");
                    if (cardToDiscard != null)
                    {
                        m_eventHandler = new SendCardToLimboHandler(cardToDiscard, m_limbo, false, StartCoroutine);
                    }
                    else
                    {
                        Debug.LogError(string.Format("Missing card from hand : {0}", cardId));
                    }
                }
                else if (cardId.Type == CardType.Nightmare)
                {
                    // The nightmare is rebuilt with no color and the same twin index. It is placed
                    // last in the hand at the anchor origin with zero scale, then sent to limbo by
                    // the same handler.
                    cardToDiscard = CardSpawner.Spawn(new CardId(CardColor.None, CardType.Nightmare, cardId.TwinIndex), m_hand);
                    cardToDiscard.SetAsLastSibling();
                    cardToDiscard.GetComponent<RectTransform>().anchoredPosition3D = Vector3.zero;
                    cardToDiscard.GetComponent<RectTransform>().localScale = Vector3.zero;
                    m_eventHandler = new SendCardToLimboHandler(cardToDiscard, m_limbo, false, StartCoroutine);
                }
            }
        }

        private void HandleAddLimboInDeck()
        {
            m_eventHandler = new AddLimboInDeckHandler(m_limbo, m_deck, StartCoroutine);
        }

        /// <summary>
        /// Hand cards are made clickable before the popup opens. m_canPlayerMoveCard is set true to
        /// match, so Update does not start re-checking because of an earlier false.
        /// </summary>
        private void HandleNightmarePopup(CardId id, List<bool> conditions, bool isOniverseGame)
        {
            m_canPlayerMoveCard = true;
            SetPlayerCanMoveCard(true);
            m_eventHandler = new NightmareHandler(m_canvas, GetCardFromHand(id), m_hand, m_deck, m_discard, m_doorSlots, m_denizenPanel, conditions, isOniverseGame, StartCoroutine);
        }

        /// <summary>
        /// Same input preparation as the nightmare popup, here for a denizen rally choice.
        /// </summary>
        private void HandleRallyPopup(CardId id, List<bool> conditions)
        {
            m_canPlayerMoveCard = true;
            SetPlayerCanMoveCard(true);
            m_eventHandler = new RallyHandler(m_canvas, GetCardFromHand(id), m_hand, m_deck, m_discard, m_doorSlots, conditions, StartCoroutine);
        }

        /// <summary>
        /// The choice job receives the hand, deck, discard, limbo and denizen panel, plus the key
        /// colors able to unlock the door. It consumes the last-card flag.
        /// </summary>
        private void HandleUnlockPopup(CardId cardId, UnlockChoiceColors unlockableChoiceColors)
        {
            m_eventHandler = new UnlockChoiceHandler(m_canvas, m_denizenPanel, m_hand, m_deck, m_discard, m_limbo, cardId, m_isLastCardOfDeck, unlockableChoiceColors, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        /// <summary>
        /// Clears the last-card flag without passing it to the job.
        /// HandleUnlockWithDeckOniversePopup below does the same.
        /// </summary>
        private void HandleUnlockWithCrossroadPopup(List<CardId> cardIds, List<CardColor> unlockableColors)
        {
            m_eventHandler = new UnlockWithCrossroadHandler(m_canvas, cardIds, unlockableColors, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleUnlockWithDeckOniversePopup(List<CardId> cardIds, CardColor unlockableColor, List<CardColor> chromaticColors)
        {
            m_eventHandler = new UnlockWithDeckOniverseHandler(m_canvas, m_denizenPanel, cardIds, unlockableColor, chromaticColors, StartCoroutine);
            m_isLastCardOfDeck = false;
        }

        private void HandleShuffleDeck()
        {
            m_eventHandler = new ShuffleDeckHandler(m_deck, StartCoroutine);
        }

        private void HandleShowDiscardPile(List<CardId> cardIds)
        {
            m_eventHandler = new ShowDiscardPileHandler(m_canvas, cardIds, StartCoroutine);
        }

        /// <summary>
        /// A cyclobot pile reuses the discard-pile viewer, and InitCyclobot then adds the denizen
        /// and card ids. Because the result is a ShowDiscardPileHandler, IsInSubEvent also treats
        /// it as modal.
        /// </summary>
        private void HandleShowCyclobotPile(CardId denizenId, CardId cardId, List<CardId> cardIds)
        {
            m_eventHandler = new ShowDiscardPileHandler(m_canvas, cardIds, StartCoroutine);
            (m_eventHandler as ShowDiscardPileHandler).InitCyclobot(denizenId, cardId);
        }

        private void HandleShowRalliedDenizens(List<CardId> cardIds)
        {
            m_denizenPanel.Init(cardIds);
        }

        private void HandleVictory(GameState gameState, int previousBest)
        {
            m_eventHandler = new VictoryHandler(gameState, previousBest, m_canvas, StartCoroutine);
        }

        private void HandleDefeat()
        {
            m_eventHandler = new DefeatHandler(m_canvas, StartCoroutine);
        }

        private void HandleTutorialMessage(string message, bool isPreviousMessage)
        {
            m_eventHandler = new TutorialMessageHandler(m_canvas, message, isPreviousMessage, m_tutorialPreviousMessageButton, StartCoroutine, false);
        }

        /// <summary>
        /// Maps the glow type to a scene object and spawns a glow on it, then finishes at once
        /// without a job. For example, with index 2, Card looks up CardSlot2 and glows the card
        /// inside it, while CardSlot glows CardSlot2 itself.
        /// </summary>
        private void HandleShowGlow(GlowerType glowType, int? index)
        {
            string objectName = null;
            Transform glowedObject = null;

            switch (glowType)
            {
                case GlowerType.Hand:
                    objectName = "Hand";
                    break;
                case GlowerType.Card:
                    glowedObject = GameObject.Find(string.Format("CardSlot{0}", index)).transform.GetChild(0); //Card objects must be a child of a cardslot
                    break;
                case GlowerType.CardSlot:
                    objectName = string.Format("CardSlot{0}", index);
                    break;
                case GlowerType.Deck:
                    objectName = "Deck";
                    break;
                case GlowerType.Labyrinth:
                    objectName = "Labyrinth";
                    break;
                case GlowerType.AllDoors:
                    objectName = "OpenedDoors";
                    break;
                case GlowerType.Discard:
                    objectName = "Discard";
                    break;
                case GlowerType.NightmareCounter:
                    objectName = "NightmareCounter";
                    break;
                default:
                    break;
            }
            // Every type except Card is looked up by the name chosen above. GameObject.Find
            // searches only active objects.
            if (glowedObject == null)
                glowedObject = GameObject.Find(objectName).transform;

            Glower.Spawn(glowedObject, glowType);

            // No job was created, so this only confirms the field is null, and Update takes the
            // next entry on the next frame.
            OnEventHandled();
        }

        private void HandleHideGlow()
        {
            Glower.ClearGlowers();

            OnEventHandled();
        }

        /// <summary>
        /// Turns HandDraggable on or off for hand cards. When ids is null it applies to all cards;
        /// otherwise it applies only to cards whose identity is in ids. Empty slots, and slots with
        /// no CardIdentity below them, are skipped.
        /// </summary>
        private void HandleEnableCardsMovement(bool enable, List<CardId> ids)
        {
            foreach (Transform slot in m_hand)
            {
                if (slot.transform.childCount > 0)
                {
                    CardIdentity identity = slot.GetComponentInChildren<CardIdentity>();
                    if (identity != null)
                    {
                        Transform card = identity.transform;
                        if (ids == null)
                        {
                            card.GetComponent<HandDraggable>().enabled = enable;
                        }
                        else
                        {
                            foreach (CardId id in ids)
                            {
                                if (card.GetComponent<CardIdentity>().Identity == id)
                                {
                                    card.GetComponent<HandDraggable>().enabled = enable;
                                }
                            }   
                        }
                    }
                }
            }

            OnEventHandled();
        }

        /// <summary>
        /// Only stores the flag. OnBeginDrag applies it on the next drag in tutorial games.
        /// </summary>
        private void HandleEnableLabyrinth(bool enable)
        {
            m_isLabyrinthEnable = enable;

            OnEventHandled();
        }

        /// <summary>
        /// Set directly. In the tutorial SetUserInput leaves this flag alone, so the value lasts
        /// until the next such event; the click handler below works the same way.
        /// </summary>
        private void HandleEnableDiscardPile(bool enable)
        {
            m_discardDropZone.CanDropCard = enable;

            OnEventHandled();
        }

        private void HandleEnableDiscardPileClick(bool enable)
        {
            m_discardDropZone.CanClickZone = enable;

            OnEventHandled();
        }

        /// <summary>
        /// A CardId whose Type is None means every hand card, so the first child of each non-empty
        /// slot gets a CardClickInfo carrying msg. Otherwise only the matching hand card gets one,
        /// and that card must be in the hand because the loop uses it directly.
        /// </summary>
        private void HandleAttachMessageToCard(CardId id, string msg)
        {
            List<Transform> cardsFromHand = new List<Transform>();
            
            // If we want to attach a message on every cards
            if (id.Type == CardType.None)
            {
                cardsFromHand = GetCardsFromHand();
            }
            else
            {
                cardsFromHand.Add(GetCardFromHand(id));
            }

            foreach (Transform card in cardsFromHand)
            {
                // Attach a message to the previously get cardIdentity object
                card.gameObject.AddComponent<CardClickInfo>().SetMessage(msg);
            }

            OnEventHandled();
        }

        /// <summary>
        /// Selects cards the same way as HandleAttachMessageToCard, but destroys each card's
        /// CardClickInfo instead of adding one. Destroy takes effect at the end of the frame.
        /// </summary>
        private void HandleDetachMessageFromCard(CardId id)
        {
            List<Transform> cardsFromHand = new List<Transform>();

            // If we want to detach the message from every cards
            if (id.Type == CardType.None)
            {
                cardsFromHand = GetCardsFromHand();
            }
            else
            {
                cardsFromHand.Add(GetCardFromHand(id));
            }

            foreach (Transform card in cardsFromHand)
            {
                // Remove the message from the card
                Destroy(card.GetComponent<CardClickInfo>());
            }

            OnEventHandled();
        }

        private void HandleTutorialIsDone()
        {
        }

        /// <summary>
        /// Searches every child of every slot, matching by exact CardId equality. Returns null when
        /// no card with an identity matches.
        /// </summary>
        private Transform GetCardFromHand(CardId cardId)
        {
            foreach (Transform slot in m_hand)
            {
                foreach (Transform card in slot)
                {
                    if (card.GetComponent<CardIdentity>() != null && card.GetComponent<CardIdentity>().Identity == cardId) //assure to spot card not destroyed yet
                        return card;
                }
            }

            return null;
        }

        /// <summary>
        /// Unlike GetCardFromHand, this takes only the first child of each non-empty slot and does
        /// not check for a CardIdentity.
        /// </summary>
        private List<Transform> GetCardsFromHand()
        {
            List<Transform> cards = new List<Transform>();

            foreach (Transform slot in m_hand)
            {
                if (slot.childCount > 0)
                {
                    cards.Add(slot.GetChild(0));
                }
            } 

            return cards;
        }

        /// <summary>
        /// Returns the first slot whose identity equals doorId and that has no children. Returns
        /// null when every matching slot is occupied or when none matches.
        /// </summary>
        private Transform GetEmptyDoorSlot(CardId doorId)
        {
            foreach (Transform slot in m_doorSlots)
            {
                if (slot.GetComponent<CardIdentity>().Identity == doorId
                    && slot.childCount <= 0) /*assure that no card is stuck on it*/
                    return slot;
            }
            return null;
        }

        /// <summary>
        /// Lists the job types treated as modal. While one of them runs, OnShowDiscardPile,
        /// OnShowCyclobotPile, OnTutorialMessage, OnShowGlow and OnHideGlow drop their events
        /// instead of queuing them.
        /// </summary>
        private bool IsInSubEvent()
        {
            return m_eventHandler is NightmareHandler || m_eventHandler is RallyHandler || m_eventHandler is ProphecyHandler
                || m_eventHandler is IncantationHandler || m_eventHandler is SquirrelSpyingHandler || m_eventHandler is HarpoonHuntingHandler
                || m_eventHandler is UnlockChoiceHandler || m_eventHandler is ShowDiscardPileHandler || m_eventHandler is TutorialMessageHandler;
        }

        /// <summary>
        /// Movement is allowed only when the hand holds at least five cards with an identity and no
        /// draggable card is moving. For example, four cards gives false at once. Five cards with
        /// one still moving also gives false, and Update keeps polling until the card settles.
        /// </summary>
        private bool CanPlayerMoveCard()
        {
            bool canMove = false;
            int nbrOfCardsDrawn = 0;
            foreach(Transform slot in m_hand)
            {
                foreach(Transform card in slot)
                {
                    if (card.GetComponent<CardIdentity>() != null)
                        ++nbrOfCardsDrawn;
                }
            }

            if (nbrOfCardsDrawn >= 5)
            {
                canMove = true;
                foreach (Transform slot in m_hand)
                {
                    foreach (Transform card in slot)
                    {
                        if (card.GetComponent<HandDraggable>() != null)
                            canMove &= !card.GetComponent<HandDraggable>().IsCardMoving() ;
                    }
                }
            }
            return canMove;
        }

        /// <summary>
        /// Allows or blocks pointer input on hand cards by toggling the raycastTarget of each
        /// draggable card's Image. Children without HandDraggable are left untouched.
        /// </summary>
        private void SetPlayerCanMoveCard(bool canMove)
        {
            foreach (Transform slot in m_hand)
            {
                foreach (Transform card in slot)
                {
                    if (card.GetComponent<HandDraggable>() != null)
                    {
                        card.GetComponent<Image>().raycastTarget = canMove;
                    }
                }
            }
        }

        /// <summary>
        /// Instantiates the prefab under the popup root. SetParent with false keeps the prefab's
        /// local layout, and the scale is then forced to one.
        /// </summary>
        private void CreateTutorialPreviousMessageButton()
        {
            m_tutorialPreviousMessageButton = Instantiate(ResourcesManager.Instance.GetPrefabByName("TutorialPreviousMessageButton"));
            m_tutorialPreviousMessageButton.name = "TutorialPreviousMessageButton";
            m_tutorialPreviousMessageButton.transform.SetParent(m_canvas.transform.GetChild(0), false);
            m_tutorialPreviousMessageButton.transform.localScale = new Vector3(1, 1, 1);
            m_tutorialPreviousMessageButton.GetComponent<Button>().interactable = true;
        }

        /// <summary>
        /// Shows exactly one of the glyph and non-glyph sets, and shows the oniverse set only in
        /// oniverse games. In an oniverse game it also dispatches a request for the rallied
        /// denizens.
        /// </summary>
        private void ShowExpansionsSpecificUI(bool glyph, bool oniverse)
        {
            for (int i = 0; i < m_glyphSpecificObjects.Length; ++i)
            {
                m_glyphSpecificObjects[i].gameObject.SetActive(glyph);
            }

            for (int i = 0; i < m_nonGlyphSpecificObjects.Length; ++i)
            {
                m_nonGlyphSpecificObjects[i].gameObject.SetActive(!glyph);
            }

            for (int i = 0; i < m_oniverseSpecificObjects.Length; ++i)
            {
                m_oniverseSpecificObjects[i].gameObject.SetActive(oniverse);
            }

            if (oniverse)
            {
                GameEventManager.DispatchGetRalliedDenizens();
            }
        }

        private void ShowModeSpecificUI(bool isScoreAttack)
        {
            m_scoreCounter.SetActive(isScoreAttack);
        }

        /// <summary>
        /// Rebuilds the board from a saved GameState. The hand, labyrinth, opened doors, limbo and
        /// top discard are placed directly without animation. The interrupted flow (a popup, a
        /// choice, victory or defeat) is then queued again, so play resumes where it stopped.
        /// During the tutorial-to-free-play handover, only the flag is cleared and the board is
        /// left as it is.
        /// </summary>
        private void OnResumeGame(object gameState)
        {
            GameState resumedGameState = (GameState)gameState;

            if (GameSettings.Instance.TutorialToFreePlayTransition)
            {
                GameSettings.Instance.TutorialToFreePlayTransition = false;
            }
            else 
            {
                //Loop through our hand and get the cards we already have
                foreach (CardId cardId in resumedGameState.Hand.GetCardIds(HandSlots.SlotType.Standard))
                {
                    // Only location and dream cards are respawned here; other ids in the saved
                    // hand are skipped. Each card is snapped to its slot and set to block raycasts
                    // so it can receive pointer input.
                    if (CardHelper.IsLocation(cardId) || CardHelper.IsDream(cardId))
                    {
                        Transform slot = m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Standard);
                        Transform drawnCard = CardSpawner.Spawn(cardId, slot);
                        drawnCard.position = slot.position;
                        drawnCard.rotation = slot.rotation;
                        drawnCard.GetComponent<CanvasGroup>().blocksRaycasts = true;
                    }
                }

                // Treasure slots are refilled by the same rule.
                foreach (CardId cardId in resumedGameState.Hand.GetCardIds(HandSlots.SlotType.Treasure))
                {
                    if (CardHelper.IsLocation(cardId) || CardHelper.IsDream(cardId))
                    {
                        Transform slot = m_handSlots.GetEmptyHandSlot(HandSlots.SlotType.Treasure);
                        Transform drawnCard = CardSpawner.Spawn(cardId, slot);
                        drawnCard.position = slot.position;
                        drawnCard.rotation = slot.rotation;
                        drawnCard.GetComponent<CanvasGroup>().blocksRaycasts = true;
                    }
                }

                // The state lists labyrinth cards in play order, so spawning them one after
                // another rebuilds the sequence.
                foreach (Card labyrinthCard in resumedGameState.Labyrinth)
                {
                    CardId cardId = labyrinthCard.ID;
                    //we get ordered cards straight from state to put them in here in the right order
                    Transform card = CardSpawner.Spawn(labyrinthCard, m_labyrinth);
                    card.SetParent(m_labyrinth);
                    // Moves the new card in front of the trailing child, which stays last. With
                    // only the trailing child present, the first restored card lands at index 0
                    // and the trailing child moves to index 1.
                    card.SetSiblingIndex(card.GetSiblingIndex() - 1);
                    // Copies the preferred size from the labyrinth's first child, so every
                    // restored card gets that size.
                    card.GetComponent<LayoutElement>().preferredWidth = m_labyrinth.GetChild(0).GetComponent<LayoutElement>().preferredWidth;
                    card.GetComponent<LayoutElement>().preferredHeight = m_labyrinth.GetChild(0).GetComponent<LayoutElement>().preferredHeight;

                    //freeze replacements in labyrinth until we add the card
                    card.gameObject.isStatic = true;
                }

                //Get the opened doors
                foreach (Card openedDoor in resumedGameState.OpenedDoors)
                {
                    CardId cardId = openedDoor.ID;

                    // An opened door is shown by tinting its matching slot white; no card is
                    // spawned for it.
                    foreach (Transform slot in m_doorSlots)
                    {
                        if (cardId == slot.GetComponent<CardIdentity>().Identity) //color is redundant since it's declared in the cardId, but CardHelper won't do conversion
                        {
                            slot.GetComponent<Image>().color = Color.white;
                        }
                    }
                }

                //Get cards in limbo
                foreach (Card limboCard in resumedGameState.Limbo)
                {
                    CardId cardId = limboCard.ID;

                    // Each limbo card is placed on the limbo transform and sized to its rect, so
                    // the cards stack on top of each other.
                    Transform card = CardSpawner.Spawn(cardId, m_limbo);
                    card.position = m_limbo.position;
                    card.rotation = m_limbo.rotation;
                    card.localScale = m_limbo.localScale;
                    card.GetComponent<RectTransform>().sizeDelta = m_limbo.GetComponent<RectTransform>().rect.size;
                    card.SetParent(m_limbo);
                }

                // Only the top of the pile, the last element of the list, is spawned. An empty
                // pile spawns nothing.
                if (resumedGameState.DiscardPile.Count > 0)
                {
                    CardId cardId = resumedGameState.DiscardPile[resumedGameState.DiscardPile.Count - 1].ID;
                    Transform card = CardSpawner.Spawn(cardId, m_discard);
                    card.position = m_discard.position;
                    card.rotation = m_discard.rotation;
                    card.SetParent(m_discard);
                    card.GetComponent<RectTransform>().sizeDelta = m_discard.GetComponent<RectTransform>().rect.size;
                }

                // Each flow below re-queues the event the logic raises live, with the same payload
                // shape. Update then reopens the matching job after the rebuild.
                if (resumedGameState.Flow == FlowState.NightmareState)
                {
                    // The five flags are, in order: the hand has a key, at least one door is open,
                    // the deck holds five or more cards, the hand is not empty, and a mirror is
                    // rallied.
                    CardId invalidCard = resumedGameState.Hand.GetInvalidCard().ID;
                    bool hasKey = resumedGameState.Hand.HasKey();
                    bool hasOpenedDoor = resumedGameState.OpenedDoors.Count > 0;
                    bool isDeckBigEnough = resumedGameState.Deck.Count() >= 5;
                    bool hasCardsInHand = !resumedGameState.Hand.IsEmpty(true, true);
                    bool hasMirror = resumedGameState.HasMirrorRallied();
                    bool oniverseGame = resumedGameState.IsOniverseGame;
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.NightmarePopup, new Trio<CardId, List<bool>, bool>(invalidCard, new List<bool>() { hasKey, hasOpenedDoor, isDeckBigEnough, hasCardsInHand, hasMirror }, oniverseGame)));
                }

                else if (resumedGameState.Flow == FlowState.RallyState)
                {
                    CardId invalidCard = resumedGameState.Hand.GetInvalidCard().ID;
                    bool hasLocation = resumedGameState.Hand.HasSacrificableLocation();

                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.RallyPopup, new Pair<CardId, List<bool>>(invalidCard, new List<bool>() { true, hasLocation })));
                }

                else if (resumedGameState.Flow == FlowState.DefeatState)
                {
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Defeat, null));
                }

                else if (resumedGameState.Flow == FlowState.VictoryState)
                {
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Victory, new Pair<GameState, int>(resumedGameState, UserStatistics.GetBestScore())));
                }

                else if (resumedGameState.Flow == FlowState.ProphecyState)
                {
                    // Prophecy, incantation, squirrel spying and harpoon hunting all read their
                    // pending cards from the state's Prophecy list.
                    List<CardId> ids = new List<CardId>();
                    foreach (Card card in resumedGameState.Prophecy)
                    {
                        ids.Add(card.ID);
                    }
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Prophecy, ids));
                }

                else if (resumedGameState.Flow == FlowState.IncantationState)
                {
                    List<CardId> ids = new List<CardId>();
                    foreach (Card card in resumedGameState.Prophecy)
                    {
                        ids.Add(card.ID);
                    }
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.Incantation, ids));
                }

                else if (resumedGameState.Flow == FlowState.SquirrelSpyingState)
                {
                    List<CardId> ids = new List<CardId>();
                    foreach (Card card in resumedGameState.Prophecy)
                    {
                        ids.Add(card.ID);
                    }
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.SquirrelSpying, ids));
                }

                else if (resumedGameState.Flow == FlowState.HarpoonHuntingState)
                {
                    List<CardId> ids = new List<CardId>();
                    foreach (Card card in resumedGameState.Prophecy)
                    {
                        ids.Add(card.ID);
                    }
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.HarpoonHunting, ids));
                }

                else if (resumedGameState.Flow == FlowState.UnlockDoorState)
                {
                    // The choice is rebuilt from four queries, for Standard and Treasure slots,
                    // each with the last argument false and then true. They are stored as
                    // unlockable, treasured, chromatic and treasured-chromatic colors.
                    CardId invalidCard = resumedGameState.Hand.GetInvalidCard().ID;
                    UnlockChoiceColors unlockChoiceColors = new UnlockChoiceColors();
                    unlockChoiceColors.unlockableColors = resumedGameState.GetColorsOfKeysThatCanUnlockDoor(invalidCard, HandSlots.SlotType.Standard, false);
                    unlockChoiceColors.treasuredColors = resumedGameState.GetColorsOfKeysThatCanUnlockDoor(invalidCard, HandSlots.SlotType.Treasure, false);
                    unlockChoiceColors.chromaticColors = resumedGameState.GetColorsOfKeysThatCanUnlockDoor(invalidCard, HandSlots.SlotType.Standard, true);
                    unlockChoiceColors.treasuredChromaticColors = resumedGameState.GetColorsOfKeysThatCanUnlockDoor(invalidCard, HandSlots.SlotType.Treasure, true);
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockPopup, new Pair<CardId, UnlockChoiceColors>(invalidCard, unlockChoiceColors)));
                }

                else if (resumedGameState.Flow == FlowState.UnlockDoorWithCrossroadsState)
                {
                    // The crossroads choice gets the top three deck cards and the matching colors.
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockWithCrossroadsPopup,
                        new Pair<List<CardId>, List<CardColor>>(resumedGameState.GetThreeCardsFromTheTop(), resumedGameState.GetMatchColors())));
                }
                else if (resumedGameState.Flow == FlowState.UnlockDoorWithDeckOniverseState)
                {
                    // Takes the first match color as the drawn color, so GetMatchColors must
                    // return at least one color here. That color is paired with its chromatic
                    // buddies.
                    CardColor drawnColor = resumedGameState.GetMatchColors()[0];
                    m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.UnlockWithDeckOniversePopup,
                        new Trio<List<CardId>, CardColor, List<CardColor>>(resumedGameState.GetThreeCardsFromTheTop(), drawnColor, resumedGameState.GetChromaticColorBuddies(drawnColor))));
                }
                m_handSlots.Init(resumedGameState.Hand.CountMax());
            }
        }

        /// <summary>
        /// Searches under the hand's parent rather than the hand alone, and morphs each card whose
        /// id is in ids to the given color.
        /// </summary>
        private void OnCrossroadsMorphed(List<CardId> ids, CardColor color)
        {
            CardIdentity[] identifications = m_hand.parent.GetComponentsInChildren<CardIdentity>();
            //go through all cards of the game
            for (int i = 0; i < identifications.Length; i++)
            {
                if (ids.Contains(identifications[i].Identity))
                {
                    identifications[i].GetComponent<CrossroadMorph>().Morph(color);
                }
            }
        }

        private void OnRecalculateHandSlots(int amount)
        {
            m_handSlots.Init(amount);
        }

        /// <summary>
        /// Waits until the end of the current frame, after that frame's rendering, before the mask
        /// is applied to the labyrinth's children.
        /// </summary>
        IEnumerator ApplyMaskToCardsInLabyrinth()
        {
            //Wait for other UI applications to finish applications. See LabyrinthMask in scene hierarchy.
            yield return new WaitForEndOfFrame();
            m_labyrinth.parent.Find("Mask").GetComponent<MaskWrapper>().ApplyMaskToChildren();
        }

        /// <summary>
        /// The payload is a nullable count that HandleRemoveCardsFromLabyrinth reads with .Value,
        /// so it must hold a value by the time the entry is dequeued.
        /// </summary>
        public void OnRemoveCardsFromLabyrinth(int? cardsToRemain)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.RemoveCardsFromLabyrinth, cardsToRemain));
        }

        /// <summary>
        /// Places a hand card in the labyrinth without a real drag, at once and outside the queue.
        /// The newest labyrinth card at childCount - 2 is marked IgnoreType, the drop zone is
        /// opened, and the drop and end-drag callbacks are invoked directly.
        /// </summary>
        public void OnMoveCardsFromHandToLabyrinth(Transform card)
        {
            m_labyrinth.GetChild(m_labyrinth.childCount - 2).GetComponent<CardIdentity>().Identity.IgnoreType = true;
            m_labyrinth.GetComponent<DropZone>().CanDropCard = true;

            m_labyrinth.GetComponent<DropZone>().OnDrop(card.gameObject);
            card.GetComponent<HandDraggable>().OnEndDrag(null);
        }

        public void OnDismissDenizen(CardId cardId)
        {
            m_eventQueue.Enqueue(new KeyValuePair<GameSceneEvent, object>(GameSceneEvent.DismissDenizen, cardId));
        }

        public void HandleRemoveCardsFromLabyrinth(int? cardsToRemain)
        {
            m_eventHandler = new RemoveCardsFromLabyrinthHandler(m_labyrinth, m_discard, cardsToRemain.Value, StartCoroutine);
        }

        /// <summary>
        /// Finds the rallied denizen in the panel, first by full id and then by type alone. Its
        /// Button and HandDraggable are removed at once, so it cannot be clicked or dragged while
        /// it moves. A job then carries it to the discard. DestroyImmediate is used because Destroy
        /// would leave both components in place until the frame ends.
        /// </summary>
        public void HandleDismissDenizen(CardId cardId)
        {
            Transform card = null;
            foreach (CardIdentity identity in m_denizenPanel.GetComponentsInChildren<CardIdentity>())
            {
                if (identity.Identity == cardId)
                {
                    card = identity.transform;
                    break;
                }
            }

            // If the denizen wasn't found by its id, Nightmare eventually sent the wrong number of the denizen
            // Let's fallback to only find the denizen type then
            if (card == null)
            {
                foreach (CardIdentity identity in m_denizenPanel.GetComponentsInChildren<CardIdentity>())
                {
                    if (identity.Identity.Type == cardId.Type)
                    {
                        card = identity.transform;
                        break;
                    }
                }
            }

            if (card.GetComponent<Button>() != null)
                DestroyImmediate(card.GetComponent<Button>());
            if (card.GetComponent<HandDraggable>() != null)
                DestroyImmediate(card.GetComponent<HandDraggable>());

            m_eventHandler = new DismissDenizenHandler(m_discard, card, StartCoroutine);
        }

        /// <summary>
        /// Also called directly by OnDenizenDetailsRequested, and the nullable type is passed on
        /// unchanged.
        /// </summary>
        public void HandleFocusDenizen(DenizenType? type)
        {
            m_denizenPanel.ShowDenizenDescription(type);
        }

        public void HandleDefocusDenizen()
        {
            m_denizenPanel.HideDenizenDescription();
        }
    }
}
