/*
 * Shows a popup of the given cards over a darkened background and closes it when its back arrow is
 * pressed. The constructor builds everything at once: it dims the background, puts the popup under
 * the canvas's first child, sizes its grid, sorts the cards and spawns one per card, then
 * subscribes to the back event and prepares the arrow. Execute stores the completion callback and
 * fades in the popup and arrow. A click dispatches the back event, OnBack fades both out, and
 * Update calls the callback once both fields compare equal to null.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using ResourceManagement;
using Game.GameCommon;

namespace Game.EventHandlers
{
    public class ShowDenizensFromDeckHandler : WindowEventHandler
    {
        private Transform m_popup;
        private Transform m_backButton;
        private List<Transform> m_denizens;
        private bool m_onBackClicked;

        public ShowDenizensFromDeckHandler(Canvas canvas, List<CardId> cards, StartCoroutineDelegate startCoroutine) : base(startCoroutine)
        {
            m_canvas = canvas;
            // The dark background is started as its own coroutine here, so it begins before the
            // popup exists and before Execute is called.
            StartCoroutine(ShowDarkbackground(m_canvas.transform.GetChild(0).transform));
            m_popup = Object.Instantiate(ResourcesManager.Instance.GetPrefabByName("DenizensFromDeckPopup")).transform;
            m_popup.SetParent(m_canvas.transform.GetChild(0), false);
            var baseSize = Common.MultiResolution.MultiResolutionConstants.DenizensFromDeckSize;
            var newSize = baseSize;
            var rect = m_popup.GetComponent<RectTransform>();
            // Both anchors sit at the horizontal centre and 55% of the parent's height, and the
            // offsets are zero, so sizeDelta alone sets the popup's size around that point.
            rect.anchorMin = new Vector2(.5f, .55f);
            rect.anchorMax = new Vector2(.5f, .55f);
            rect.offsetMax = new Vector2(0, 0);
            rect.offsetMin = new Vector2(0, 0); 
            rect.sizeDelta = newSize;
            var cardRootTransform = m_popup.Find("CardsGrid");
			// Cells are square at 20% of the base width, with spacing of 1.6%; a base width of
			// 1000 gives 200x200 cells 16 apart.
			cardRootTransform.GetComponent<GridLayoutGroup>().cellSize = new Vector2(baseSize.x, baseSize.x) * .2f;
			cardRootTransform.GetComponent<GridLayoutGroup>().spacing = new Vector2(baseSize.x, baseSize.x) * .016f;


            // Sorting changes the caller's list in place; cards are ordered by ordinal-free string
            // comparison of their prefab names, so the grid shows them in that name order.
            cards.Sort((CardId card1, CardId card2)=>{
                return CardSpawner.GetPrefabName(card1).CompareTo(CardSpawner.GetPrefabName(card2));
            });

			m_denizens = new List<Transform>();
            foreach(var card in cards)
            {
				m_denizens.Add(CardSpawner.Spawn(card, cardRootTransform));
            }

            // This subscription stays active until Dispose removes it.
            GameEventManager.OnBackDenizensFromDeck += OnBack;

            CreateBackButton();
        }

        public override void Dispose()
        {
            GameEventManager.OnBackDenizensFromDeck -= OnBack;
        }

        public override void Execute(EventHandledDelegate eventHandledDelegate)
        {
            EventHandled = eventHandledDelegate;
            StartCoroutine(ShowPopup(m_popup, FADING_ANIMATION_TIME));
            StartCoroutine(ShowPopup(m_backButton, FADING_ANIMATION_TIME));
        }

        public override void Update()
        {
            if (m_backButton == null && m_popup == null)
            {
                if (EventHandled != null)
                {
                    EventHandled();
                }
            }
        }

        private void CreateBackButton()
        {
            // The arrow is a child of the popup prefab, found by name; alpha 0 keeps it invisible
            // until Execute fades it in.
            m_backButton = m_popup.transform.Find("BackArrow");
            m_backButton.localScale = new Vector3(1f, 1f, 1f);
            m_backButton.GetComponent<CanvasGroup>().alpha = 0f;

            // The click only dispatches the event, so OnBack runs through the subscription made in
            // the constructor.
            m_backButton.GetComponent<Button>().onClick.AddListener(() =>
                                                                    {
                                                                        GameEventManager.DispatchBackDenizensFromDeck();
                                                                    });
        }

        private void OnBack()
        {
            // The guard ignores repeated presses once closing has begun, and presses while the
            // popup's alpha is below 0.95, that is, while it is still fading in.
            if (!m_onBackClicked && m_popup != null && m_popup.GetComponent<CanvasRenderer>() != null && m_popup.GetComponent<CanvasRenderer>().GetAlpha() >= 0.95f)
            {
                StartCoroutine(ClosePopup(m_backButton, FADING_ANIMATION_TIME));
                StartCoroutine(ClosePopup(m_popup, FADING_ANIMATION_TIME));
                StartCoroutine(HideDarkbackground(FADING_ANIMATION_TIME));
                m_onBackClicked = true;
            }
        }
    }
}
