using System.Collections;
using System.Collections.Generic;
using Common.MultiResolution;
using Game.GameCommon;
using ResourceManagement;
using UnityEngine;
using UnityEngine.UI;

namespace Game.EventHandlers {
    /// <summary>
    /// Lets the player choose which door a series opens from the deck: the last card of the series
    /// is dragged onto the Door to the Oniverse, onto the door of the series colour, or onto a door
    /// that only Chromatic Chaos allows; the rallied Chromatic Chaos cards glow while such a door is
    /// offered. The chosen door and the series colour go to the game. The event ends once the
    /// window is closed.
    /// </summary>
    public class UnlockWithDeckOniverseHandler : WindowEventHandler {
        private const float POPUP_FADING_TIME = 0.3f;

        private DenizenPanelController m_denizenPanel;
        private Transform m_gameElements;
        private Transform m_window;
        private Transform m_card;
        private List<Transform> m_chromaticChaosCards;
        private bool m_hasChromaticDoors;

        public UnlockWithDeckOniverseHandler(Canvas canvas,
                                                DenizenPanelController denizenPanel,
                                                List<CardId> topThree,
                                                CardColor seriesColor,
                                                List<CardColor> chromaticColors,
                                                StartCoroutineDelegate startCoroutine)
                                                    : base(startCoroutine) {
            this.m_canvas = canvas;
            this.m_denizenPanel = denizenPanel;
            this.m_gameElements = canvas.transform.GetChild(0);

            this.m_chromaticChaosCards = this.m_denizenPanel.GetCardTransformsOfType(CardType.ChromaticChaos);
            this.m_denizenPanel.Defocus();

            this.CreateWindow(topThree, seriesColor, chromaticColors);

            GameEventManager.OnChoseWithDeckOniverseUnlock += this.OnChoseWithDeckOniverseUnlock;
        }

        public override void Dispose() {
            GameEventManager.OnChoseWithDeckOniverseUnlock -= this.OnChoseWithDeckOniverseUnlock;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate) {
            this.EventHandled = eventHandledDelegate;

            this.StartCoroutine(this.ShowWindow());
        }

        public override void Update() {
            if (this.m_window == null) {
                if (this.EventHandled != null) {
                    GameEventManager.DispatchWindowAnimationDone();
                    this.EventHandled();
                    this.EventHandled = null;
                }
            }
        }

        /// <summary>
        /// The window's door element is the door of the series colour, and stays among the doors;
        /// each chromatic colour gets a clone of it. The Oniverse element stands for the Door to
        /// the Oniverse. The window starts hidden.
        /// </summary>
        private void CreateWindow(List<CardId> topThree, CardColor seriesColor, List<CardColor> chromaticColors) {
            this.m_window = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("UnlockWithDeckOniverseWindow")).transform;
            this.m_window.name = "UnlockWithDeckOniverseWindow";
            this.m_window.SetParent(this.m_gameElements);
            this.m_window.localScale = new Vector3(1f, 1f, 1f);

            RectTransform rectTransform = this.m_window.GetComponent<RectTransform>();
            rectTransform.anchorMin = new Vector2(0.1f, 0.1f);
            rectTransform.anchorMax = new Vector2(0.9f, 0.9f);
            rectTransform.offsetMax = new Vector2(0, 0);
            rectTransform.offsetMin = new Vector2(0, 0);

            UnlockWithDeckOniverseWindow window = this.m_window.GetComponent<UnlockWithDeckOniverseWindow>();
            window.leftArrow.gameObject.SetActive(false);
            window.rightArrow.gameObject.SetActive(false);

            window.oniverseElement.gameObject.AddComponent<CardIdentity>().Identity = new CardId(CardColor.Crossroad, CardType.Door, CardExpansion.Oniverse);

            window.doorsElement.gameObject.AddComponent<CardIdentity>();
            this.SetDoor(window, window.doorsElement, seriesColor);
            foreach (CardColor color in chromaticColors) {
                GameObject door = Object.Instantiate(window.doorsElement.gameObject);
                door.transform.SetParent(window.doorsParent);
                door.transform.localScale = Vector3.one;
                this.SetDoor(window, door.transform, color);
            }
            this.m_hasChromaticDoors = chromaticColors.Count > 0;

            window.cardElement.GetComponent<RectTransform>().sizeDelta = MultiResolutionConstants.LargeCardSize;
            this.m_card = CardSpawner.Spawn(topThree[topThree.Count - 1], window.cardElement);
            Object.Destroy(this.m_card.GetComponent<HandDraggable>());
            this.m_card.GetComponent<CanvasGroup>().blocksRaycasts = true;

            this.m_window.GetComponent<CanvasGroup>().alpha = 0f;
            this.m_window.gameObject.SetActive(false);
        }

        private void SetDoor(UnlockWithDeckOniverseWindow window, Transform door, CardColor color) {
            door.GetComponent<Image>().sprite = window.doorSprites[(int)color];
            door.GetComponent<Image>().color = CardHelper.CardColorToBGColor(color);
            door.GetComponent<CardIdentity>().Identity = new CardId(color, CardType.Door);
        }

        /// <summary>
        /// The card can be dragged only once the window has faded in.
        /// </summary>
        private IEnumerator ShowWindow() {
            this.StartCoroutine(this.ShowDarkbackground(this.m_gameElements));
            this.m_window.SetAsLastSibling();
            this.m_window.gameObject.SetActive(true);
            yield return this.StartCoroutine(this.ShowPopup(this.m_window, POPUP_FADING_TIME));

            UnlockWithDeckOniverseWindow window = this.m_window.GetComponent<UnlockWithDeckOniverseWindow>();
            window.leftArrow.gameObject.SetActive(true);
            window.rightArrow.gameObject.SetActive(true);
            window.leftArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);
            window.rightArrow.GetComponent<CanvasRenderer>().SetAlpha(0f);

            if (this.m_hasChromaticDoors) {
                this.m_denizenPanel.Show();
                foreach (Transform chromaticChaos in this.m_chromaticChaosCards) {
                    Glower.Spawn(chromaticChaos, GlowerType.DenizenChromaticChaos);
                }
            }

            GameEventManager.DispatchWindowAnimationDone();
            this.m_card.gameObject.AddComponent<UnlockChoiceWithDeckOniverseDraggable>();
        }

        /// <summary>
        /// The dropped card is put back into the window, so it fades and goes with it.
        /// </summary>
        private void OnChoseWithDeckOniverseUnlock(CardColor unlockColor, CardColor matchColor) {
            Glower.ClearGlowers();

            GameEventManager.DispatchUnlockWithDeckOniverseConfirm(unlockColor, matchColor);

            UnlockWithDeckOniverseWindow window = this.m_window.GetComponent<UnlockWithDeckOniverseWindow>();
            window.leftArrow.gameObject.SetActive(false);
            window.rightArrow.gameObject.SetActive(false);
            Object.Destroy(this.m_card.GetComponent<UnlockChoiceWithDeckOniverseDraggable>());
            this.m_card.SetParent(this.m_window);

            this.StartCoroutine(this.ClosePopup(this.m_window, 0.6f));
            this.StartCoroutine(this.HideDarkbackground(0.3f));
        }
    }
}
