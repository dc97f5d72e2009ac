/*
 * Builds and shows the discard-pile window: a grid with one cell per colour and card type, each
 * showing how many of the given cards match. In Oniverse games it adds a denizen cell that swaps
 * the grid for the discarded denizen cards. Game settings widen the grid: Glyph adds a type
 * column, Crossroads adds a Crossroad colour row, Oniverse adds the denizen row, and two extra
 * rows shrink the window. Cells holding at least one card are recorded so InitCyclobot can make
 * them clickable. The back event first leaves the denizen view, then closes the window; Update
 * signals completion once the window and button fields are null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ResourceManagement;
using Common;
using Game.GameCommon;
using Game.Controllers.Tutorial;
using Common.Sound;

namespace Game.EventHandlers
{
    public class ShowDiscardPileHandler : WindowEventHandler
    {
        /// <summary>
        /// Card types used for each colour's cells, in order. This is an instance list, so the
        /// Glyph insertion in the constructor affects only this handler.
        /// </summary>
        private List<CardType> NODISGUISE_SHIELD_TYPES = new List<CardType>() { CardType.Sun, CardType.Moon, CardType.Key };
        /// <summary>
        /// Colours used for the cell rows, in order; Crossroad may be appended in the constructor.
        /// </summary>
        private List<CardColor> COLOR_TYPES = new List<CardColor>() { CardColor.Red, CardColor.Blue, CardColor.Green, CardColor.Brown };

        private List<CardId> m_cardIds = new List<CardId>();
        private Transform m_discardWindow;
        private Transform m_backButton;
        private GameObject m_discardController;
        /// <summary>
        /// Filled by CreateDiscardCell with every cell whose count is above zero; InitCyclobot puts
        /// a glower on each of them.
        /// </summary>
        private List<Transform> m_cyclobotableCells = new List<Transform>();
        private bool m_onBackClicked;
        /// <summary>
        /// True while the Denizens panel replaces the Cells grid; OnBack checks it so the first
        /// back press returns to the grid instead of closing.
        /// </summary>
        private bool m_showingDenizens;
        private const float SMALL_SCALE = .8f;


        public ShowDiscardPileHandler(Canvas canvas, List<CardId> cardIds, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;
            m_cardIds = cardIds;
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0).transform));
            var extraColumns = 0;
            var extraRows = 0;
            if (GameSettings.Instance.IsGlyphGame)
            {
                // Glyph goes just before Key, so the type order becomes Sun, Moon, Glyph, Key.
                NODISGUISE_SHIELD_TYPES.Insert(NODISGUISE_SHIELD_TYPES.IndexOf(CardType.Key), CardType.Glyph);
                extraColumns++;
            }
            if (GameSettings.Instance.IsCrossroadsGame)
            {
                COLOR_TYPES.Add(CardColor.Crossroad);
                extraRows++;
            }
            if (GameSettings.Instance.IsOniverseGame)
            {
                Debug.Log("add denizen row");
                extraRows++;
            }
            // Must run after both lists are adjusted, because the window builds its cells by
            // iterating them.
            CreateDiscardWindow(extraColumns, extraRows);
			GameEventManager.OnBackDiscardPile += OnBack;
            if (GameSettings.Instance.IsTutorial)
            {
                CreateDiscardController();
            }
            // This holds only when Crossroads and Oniverse are both on (extraRows is 2); the
            // window is then scaled to 0.8 of its size.
            if (extraRows > 1)
            {
                m_discardWindow.localScale *= SMALL_SCALE;
            }
        }

        public void InitCyclobot(CardId denizenIdToDiscard, CardId cardIdToDiscard)
        {
            // Every recorded cell gets a glower carrying the same denizen and card pair, and
            // clicking any of them runs OnBack. The cells exist only after the constructor has
            // run.
            for (int i = 0; i < m_cyclobotableCells.Count; ++i)
            {
                var cardIds = new Pair<CardId, CardId>(denizenIdToDiscard, cardIdToDiscard);
                Glower.Spawn(m_cyclobotableCells[i], GlowerType.CyclobotDiscard, ClickableGlowType.CyclobotDiscard,
                             cardIds, () =>
                             {
                                 OnBack();
                             });
            }
        }

        public override void Dispose()
        {
            GameEventManager.OnBackDiscardPile -= OnBack;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(ShowPopup(m_discardWindow, FADING_ANIMATION_TIME));
            StartCoroutine(ShowPopup(m_backButton, FADING_ANIMATION_TIME));
            SoundManager.Instance.PlaySound(SoundId.DiscardWindowOpen);
            // The window-animation-done event is dispatched when the window opens and again in
            // Update when it has closed.
            GameEventManager.DispatchWindowAnimationDone();
        }

        public override void Update()
        {
            if (m_backButton == null && m_discardWindow == null)
            {
                if (EventHandled != null)
                {
                    GameEventManager.DispatchWindowAnimationDone();
                    EventHandled();
                }
            }
        }

        private void CreateDiscardController()
        {
            // Tutorial-only helper object, parented under the scene object named "Controllers";
            // OnBack destroys it when the window closes.
            m_discardController = new GameObject();
            m_discardController.name = "ProphecyController";
            m_discardController.transform.SetParent(GameObject.Find("Controllers").transform);
            m_discardController.AddComponent<DiscardPileController>().SetComponents(m_canvas, m_discardWindow);
        }

        private void CreateDiscardWindow(int extraColumns = 0, int extraRows = 0)
        {
            m_discardWindow = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DiscardWindow")).transform;
            m_discardWindow.name = "DiscardWindow";
            m_discardWindow.SetParent(m_canvas.transform.GetChild(0));
            m_discardWindow.localScale = new Vector3(1f, 1f, 1f);
            var baseSize = Common.MultiResolution.MultiResolutionConstants.DiscardWindowSize;
            var newSize = baseSize;
            // Width and height scale by (4 + extra) / 4. For example, one extra column and a base
            // width of 800 give 800 * 5 / 4 = 1000.
            newSize.x = newSize.x * (4f + extraColumns) / 4f;
            newSize.y = newSize.y * (4f + extraRows) / 4f;
            var rect = m_discardWindow.GetComponent<RectTransform>();
            rect.anchorMin = new Vector2(.5f, .5f);
            rect.anchorMax = new Vector2(.5f, .5f);
            rect.offsetMax = new Vector2(0, 0);
            rect.offsetMin = new Vector2(0, 0); 
            rect.sizeDelta = newSize;
            var cellsRoot = m_discardWindow.Find("Cells");
			cellsRoot.GetComponent<CanvasGroup>().alpha = 0f;
			// Cell size and spacing come from the base width only, 28% and 1.2%, so extra rows and
			// columns grow the window but not the cells.
			cellsRoot.GetComponent<GridLayoutGroup>().cellSize = new Vector2(baseSize.x, baseSize.x) * .28f;
			cellsRoot.GetComponent<GridLayoutGroup>().spacing = new Vector2(baseSize.x, baseSize.x) * .012f;
			// The grid's constraint count starts at 4 and grows by one for each extra row.
			cellsRoot.GetComponent<GridLayoutGroup>().constraintCount = 4 + extraRows;
            // One cell is created per colour and type pair. Four colours and three types give 12
            // cells; Crossroads with Glyph gives 5 x 4 = 20.
            foreach (var color in COLOR_TYPES)
            {
                foreach (var cardType in NODISGUISE_SHIELD_TYPES)
                {
                    CreateDiscardCell(cellsRoot, color, cardType);
                }
            }
            // The denizen cell is appended after all colour cells. The Denizens panel is sized and
            // filled only when at least one discarded card is a denizen, and it gets one spawned
            // card per denizen.
            if (GameSettings.Instance.IsOniverseGame)
            {
                CreateDenizenCell(cellsRoot);
                if (GetAmountForDenizens() > 0)
                {
                    var denizensRoot = m_discardWindow.Find("Denizens");
                    denizensRoot.GetComponent<GridLayoutGroup>().cellSize = new Vector2(baseSize.x, baseSize.x) * .32f;
                    denizensRoot.GetComponent<GridLayoutGroup>().spacing = new Vector2(baseSize.x, baseSize.x) * .02f;
                    denizensRoot.GetComponent<GridLayoutGroup>().constraintCount = 4;
                    for (int i = 0; i < m_cardIds.Count; ++i)
                    {
                        if (m_cardIds[i].IsDenizen())
                        {
                            CardSpawner.Spawn(m_cardIds[i], denizensRoot);
                        }
                    }
                }
            }
            // Forces pending canvas layout to be applied now instead of at the end of the frame,
            // so the grid is laid out before the back button is added.
            Canvas.ForceUpdateCanvases();
            CreateBackButton();
        }

        private void CreateDenizenCell(Transform parent)
        {
            var cell = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DiscardCellDenizen")).transform;
			cell.name = "DenizenCell";
			cell.SetParent(parent);
            cell.localScale = new Vector3(1f, 1f, 1f);
            var amount = GetAmountForDenizens();
            // The count indexes the window's number sprites, so it must be below the length of
            // that array.
            cell.GetChild(1).GetComponent<Image>().sprite = m_discardWindow.GetComponent<NumbersSprites>().Numbers[amount];
            cell.GetComponent<Button>().onClick.AddListener(() =>
                                                     {
                                                         ExpandDenizens();
                                                     });
            // With no denizens, both the button and its expand arrow are turned off, so the empty
            // denizen view can't be opened.
            cell.GetComponent<Button>().enabled = amount > 0;
            var expandArrow = cell.Find("ExpandArrow");
            expandArrow.gameObject.SetActive(amount > 0);
        }

        private void CreateDiscardCell(Transform parent, CardColor color, CardType cardType)
		{
            
			// Prefab name comes from the type, with "Rainbow" added for the Crossroad colour; for
			// example, Sun becomes "DiscardCellSun" or "DiscardCellSunRainbow".
			var name = "DiscardCell" + cardType;
            if (color == CardColor.Crossroad)
            {
                name += "Rainbow";
            }
			var cell = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName(name)).transform;
			cell.name = color + cardType.ToString() + "Cell";
			cell.SetParent(parent);
			cell.localScale = new Vector3(1f, 1f, 1f);
			cell.GetComponent<Image>().color = GetCellColor(color, cardType);
			var amount = GetAmountForCell(color, cardType);
			cell.GetChild(1).GetComponent<Image>().sprite = m_discardWindow.GetComponent<NumbersSprites>().Numbers[amount];

            // Only cells with cards get a CardIdentity, built from the colour, the type and the
            // twin index of the first matching card. Only these cells are registered for
            // InitCyclobot.
            if (amount > 0)
            {
                var cardIdentity = cell.gameObject.AddComponent<CardIdentity>();
                cardIdentity.Identity = new CardId(color, cardType, GetFirstTwinIndexForCell(color, cardType));
                m_cyclobotableCells.Add(cell);
            }
		}

        /// <summary>
        /// Maps a colour to its cell tint. The Crossroad row is white for Sun, Moon and Key and
        /// transparent for any other type, such as Glyph; unknown colours fall back to white.
        /// </summary>
        private Color GetCellColor(CardColor color, CardType cardType)
        {
            Color retVal = Color.white;
            switch (color)
            {
                case CardColor.Red:
                    retVal = CardHelper.Colors.Red;
                    break;
                case CardColor.Blue:
                    retVal = CardHelper.Colors.Blue;
                    break;
                case CardColor.Green:
                    retVal = CardHelper.Colors.Green;
                    break;
                case CardColor.Brown:
                    retVal = CardHelper.Colors.Brown;
                    break;
                case CardColor.Crossroad:
                    if (cardType != CardType.Sun && cardType != CardType.Moon && cardType != CardType.Key)
                    {
                        retVal = CardHelper.Colors.Transparent;
                    }
                    else
                    {
                        retVal = Color.white;
                    }
                    break;
                default:
                    retVal = Color.white;
                    break;
            }
            return retVal;
        }

        /// <summary>
        /// Counts cards whose colour and type both match; an empty list gives 0.
        /// </summary>
        private int GetAmountForCell(CardColor color, CardType cardType)
        {
            int retVal = 0;
            for (int i = 0; i < m_cardIds.Count; ++i)
            {
                if (m_cardIds[i].Color == color && m_cardIds[i].Type == cardType)
                {
                    retVal++;
                }
            }
            return retVal;
        }

        private int GetAmountForDenizens()
        {
            int retVal = 0;
            for (int i = 0; i < m_cardIds.Count; ++i)
            {
                if (m_cardIds[i].IsDenizen())
                {
                    retVal++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns the TwinIndex of the first match in list order, or 0 when none matches; it is
        /// called only for cells whose count is above zero.
        /// </summary>
        private int GetFirstTwinIndexForCell(CardColor color, CardType cardType)
        {
            for (int i = 0; i < m_cardIds.Count; ++i)
            {
                if (m_cardIds[i].Color == color && m_cardIds[i].Type == cardType)
                {
                    return m_cardIds[i].TwinIndex;
                }
            }
            return 0;
        }

        private void CreateBackButton()
        {
            // The back button is created as a child of the window, so it fades and scales with it.
            // Alpha 0 hides it until Execute fades it in.
            m_backButton = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("BackArrow")).transform;
            m_backButton.name = "Back";
            m_backButton.SetParent(m_discardWindow);
            m_backButton.localScale = new Vector3(1f, 1f, 1f);
            m_backButton.GetComponent<CanvasGroup>().alpha = 0f;

            var rect = m_backButton.GetComponent<RectTransform>();
            rect.offsetMax = new Vector2(0, 0);
            rect.offsetMin = new Vector2(0, 0); 

            m_backButton.GetComponent<Button>().onClick.AddListener(() =>
            {
                                                                        GameEventManager.DispatchBackDiscardPile();
            });
        }

        /// <summary>
        /// Handles back presses in two steps: in the denizen view it only swaps back to the grid;
        /// otherwise it closes the window once it is fully shown.
        /// </summary>
        private void OnBack()
        {
            if (m_showingDenizens)
            {
                var cellsRoot = m_discardWindow.Find("Cells");
                cellsRoot.gameObject.SetActive(true);
                var denizensRoot = m_discardWindow.Find("Denizens");
                denizensRoot.gameObject.SetActive(false);
                m_showingDenizens = false;
            }
            else if (!m_onBackClicked && m_discardWindow != null && m_discardWindow.GetComponent<CanvasRenderer>() != null && m_discardWindow.GetComponent<CanvasRenderer>().GetAlpha() >= 0.95f)
            {
                // Same guard as opening: closing starts once, and only after the window's alpha
                // has reached 0.95.
                StartCoroutine(ClosePopup(m_backButton, FADING_ANIMATION_TIME));
                StartCoroutine(ClosePopup(m_discardWindow, FADING_ANIMATION_TIME));
                StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
                m_onBackClicked = true;
                if (GameSettings.Instance.IsTutorial)
                {
                    Object.Destroy(m_discardController);
                }
            }
        }

        /// <summary>
        /// Hides the cell grid and shows the denizen panel; the flag set here makes the next back
        /// press undo this.
        /// </summary>
        private void ExpandDenizens()
        {
            var cellsRoot = m_discardWindow.Find("Cells");
            cellsRoot.gameObject.SetActive(false);
            var denizensRoot = m_discardWindow.Find("Denizens");
            denizensRoot.gameObject.SetActive(true);
            m_showingDenizens = true;
        }
    }
}
