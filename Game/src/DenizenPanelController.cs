/*
 * Manages a slide-out panel of rallied denizen cards and a fading description box for the focused
 * denizen. Awake stores the first instance in the static Instance and snaps the panel to its
 * hidden pivots. Init then fills empty slot holders with spawned cards, turns them into buttons
 * and subscribes to draw and escape events, which OnDestroy removes. Show and Hide slide the panel
 * by tweening pivots under one shared DOTween id. Drawing a card or escaping defocuses the focused
 * denizen and fades the description out.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game;
using Game.GameCommon;
using DG.Tweening;
using Common;
using Common.Sound;

// NOTE: controls the denizen panel of the gameplay screen

[RequireComponent(typeof(RectTransform))]
public class DenizenPanelController : MonoBehaviour {
    #region Constants
    /// <summary>
    /// Duration in seconds of each slide, used by both Show and Hide.
    /// </summary>
    const float PANEL_TRANSITION_TIME = 0.25f;

    /// <summary>
    /// Background pivot X values: with the position fixed, moving the pivot from 1 to 0 shifts the
    /// rect right by its full width, which is how it slides without changing anchoredPosition.
    /// </summary>
    const float BACKGROUND_PIVOT_SHOW = 0.0f;
    const float BACKGROUND_PIVOT_HIDE = 1.0f;

    /// <summary>
    /// The slots move by only 60% of their width between shown (0) and hidden (0.6).
    /// </summary>
    const float DENIZEN_SLOTS_PIVOT_SHOW = 0.0f;
    const float DENIZEN_SLOTS_PIVOT_HIDE = 0.6f;

    /// <summary>
    /// Shared tween id, so that DOTween.Kill stops every slide in progress at once.
    /// </summary>
    const string DOTWEEN_SLIDE_LABEL = "denizen_tab_slide";

    /// <summary>
    /// Fade durations in seconds; each fade takes the full time even when it starts from a partial
    /// alpha.
    /// </summary>
    const float DENIZEN_DESCRIPTION_SHOW_TIME = 0.5f;
    const float DENIZEN_DESCRIPTION_HIDE_TIME = 0.5f;
    const string DOTWEEN_DENIZEN_DESCRIPTION_LABEL = "denizen_show_description";
    #endregion

    #region Serialized Member Fields

    /// <summary>
    /// Each child is a slot whose child at index 0 holds at most one card; GetFreeSlot and
    /// GetCardTransformsOfType rely on that layout.
    /// </summary>
    [SerializeField] RectTransform m_denizensSlots;
    [SerializeField] RectTransform m_background;
    [SerializeField] GameObject m_showButton;

    [SerializeField] GameObject m_denizenDescriptionObject;
    [SerializeField] Text m_denizenDescriptionText;
    [SerializeField] Transform m_denizenFocusPoint;

    [SerializeField] CanvasGroup m_canvasGroup;

    #endregion

    #region Member Fields
    /// <summary>
    /// Set only by Show and Hide; it stops them from replaying their sound or restarting a slide
    /// already headed the same way.
    /// </summary>
    [HideInInspector] public bool Shown;

    /// <summary>
    /// The first instance to wake is kept; later instances do not replace it.
    /// </summary>
    public static DenizenPanelController Instance;
    #endregion

    #region Public Properties

    /// <summary>
    /// World position of the focus point, not a local one.
    /// </summary>
    public Vector3 DenizenFocusPointPosition {
        get { return m_denizenFocusPoint.position; }
    }

    #endregion

    #region Lifecycle Methods
    void Awake() {
        if (Instance == null) {
            Instance = this;
        }

        // Sets the hidden pivots at once, with no tween, so the panel starts closed.
        ResetPosition();
    }
    #endregion

    #region Public Methods
    /// <summary>
    /// Each id takes the first empty holder. Cards beyond the number of free slots are skipped
    /// without a warning, because GetFreeSlot then returns null.
    /// </summary>
    public void Init(List<CardId> cardIds) {
        for (int i = 0; i < cardIds.Count; i++) {
            // create a card in each slot
            Transform slot = GetFreeSlot();

            if (slot != null) {
                // Spawned into the holder, so the next GetFreeSlot call moves past this slot.
                Transform spawnedCard = CardSpawner.Spawn(cardIds[i], slot);

                // set the card to the right type
                ButtonifyDenizenCard(spawnedCard, cardIds[i].Type);

                // set the size
                spawnedCard.GetComponent<RectTransform>().sizeDelta = slot.GetComponent<RectTransform>().sizeDelta;
                
                // set it to have a standard rotation
                spawnedCard.localEulerAngles = Vector3.zero;
            }
        }

        // register for the nightmare/denizen card drawn events
        GameEventManager.OnNightmareDrawn += OnNightmareDrawn;
        // These handlers are removed in OnDestroy, so Init is expected to run once per instance.
        GameEventManager.OnDenizenDrawn += OnDenizenDrawn;
        GameEventManager.OnEscape += Defocus;
    }

    // start with the panel hidden
    private void ResetPosition() {
        // The show button is visible exactly while the panel is hidden.
        m_showButton.SetActive(true);
        m_background.pivot = new Vector2(BACKGROUND_PIVOT_HIDE, m_background.pivot.y);
        m_denizensSlots.pivot = new Vector2(DENIZEN_SLOTS_PIVOT_HIDE, m_denizensSlots.pivot.y);
    }

    public void Show() {
        if (!Shown) {
            // Killing the slide id first means a half-finished Hide stops pulling back. DOPivotX
            // then runs from the current pivot for the full 0.25 s.
            SoundManager.Instance.PlaySound(SoundId.UIMenuButtonPull);

            // kill any transitions in process
            DOTween.Kill(DOTWEEN_SLIDE_LABEL);

            m_background.DOPivotX(BACKGROUND_PIVOT_SHOW, PANEL_TRANSITION_TIME).SetId(DOTWEEN_SLIDE_LABEL);
            m_denizensSlots.DOPivotX(DENIZEN_SLOTS_PIVOT_SHOW, PANEL_TRANSITION_TIME).SetId(DOTWEEN_SLIDE_LABEL);

            m_showButton.SetActive(false);

            Shown = true;
        }
    }

    /// <summary>
    /// Mirror of Show. It is reached through OnOutsideClicked, so a click outside closes the panel.
    /// </summary>
    private void Hide() {
        if (Shown) {
            SoundManager.Instance.PlaySound(SoundId.UIMenuButtonPush);

            // kill any transitions in progress
            DOTween.Kill(DOTWEEN_SLIDE_LABEL);
            m_background.DOPivotX(BACKGROUND_PIVOT_HIDE, PANEL_TRANSITION_TIME).SetId(DOTWEEN_SLIDE_LABEL);
            m_denizensSlots.DOPivotX(DENIZEN_SLOTS_PIVOT_HIDE, PANEL_TRANSITION_TIME).SetId(DOTWEEN_SLIDE_LABEL);

            m_showButton.SetActive(true);

            Shown = false;
        }
    }

    /// <summary>
    /// A focused denizen is deactivated before the panel closes. The description is not faded here.
    /// </summary>
    public void OnOutsideClicked() {
        if (RalliedDenizen.currentlyFocusedDenizen != null) {
            // deactivate the denizen ability and hide the panel
            RalliedDenizen.currentlyFocusedDenizen.Deactivate();
            Hide();
        } else {
            // hide the panel
            Hide();
        }
    }

    // defocus any currently focused denizen on the denizen panel if you do something else
    public void Defocus() {
        // The description is faded only when a denizen is focused. The draw handlers below fade it
        // again even when nothing is focused.
        if (RalliedDenizen.currentlyFocusedDenizen != null) {
            RalliedDenizen.currentlyFocusedDenizen.Deactivate();
            HideDenizenDescription();
        }
    }

    // if you draw a card, defocus the clicked panel
    private void OnNightmareDrawn(CardId cardId, List<bool> conditions, bool isOniverseGame) {
        // Both draw events end the same way: any focus is dropped and the description fades.
        Defocus();
        HideDenizenDescription();
    }

    private void OnDenizenDrawn(CardId cardId, bool hasLocation) {
        Defocus();
        HideDenizenDescription();
    }

    // get the first slot whose child at index 0 (the card holder) is empty
    public Transform GetFreeSlot() {
        // Every slot must have at least one child, or GetChild(0) throws.
        for (int i = 0; i < m_denizensSlots.childCount; i++) {
            if (m_denizensSlots.GetChild(i).GetChild(0).childCount == 0) {
                return m_denizensSlots.GetChild(i).GetChild(0);
            }
        }

        return null;
    }

    public List<Transform> GetCardTransformsOfType(CardType type) {
        List<Transform> cardTransforms = new List<Transform>();

        for (int i = 0; i < m_denizensSlots.childCount; i++) {
            if (m_denizensSlots.GetChild(i).GetChild(0).childCount != 0) {
                // Searches the whole slot, starting with the slot itself, and takes only the first
                // CardIdentity found. A slot that holds a card without one is skipped.
                CardIdentity cardIdentity = m_denizensSlots.GetChild(i).GetComponentInChildren<CardIdentity>();

                if (cardIdentity != null) {
                    if (cardIdentity.Identity.Type == type) {
                        cardTransforms.Add(cardIdentity.transform);
                    }
                }
            }
        }

        return cardTransforms;
    }

    /// <summary>
    /// Unity's Destroy takes effect at the end of the frame, so the removed components still exist
    /// during the rest of this call.
    /// </summary>
    public void ButtonifyDenizenCard(Transform card, CardType type) {
        // remove the draggable and sorting group components
        if (card.GetComponent<CanvasGroup>() != null) {
            Destroy(card.GetComponent<CanvasGroup>());
        }

        if (card.GetComponent<HandDraggable>() != null) {
            Destroy(card.GetComponent<HandDraggable>());
        }

        // give every denizen card a button component and a RalliedDenizen script
        Button button = card.gameObject.AddComponent<Button>();
        RalliedDenizen ralliedDenizen = card.gameObject.AddComponent<RalliedDenizen>();
        // Clicks are sent to this RalliedDenizen's OnClicked, one listener per card.
        ralliedDenizen.Init(type);

        button.onClick.AddListener(ralliedDenizen.OnClicked);
    }

    /// <summary>
    /// A null type, or one with no case here, leaves the key as string.Empty.
    /// </summary>
    public void ShowDenizenDescription(DenizenType? type) {
        string description = string.Empty;

        switch (type) {
            case DenizenType.Architect:         description = "DenizenArchitectShortInfo"; break;
            case DenizenType.Cyclobot:          description = "DenizenCyclobotShortInfo"; break;
            case DenizenType.SquirrelSpies:     description = "DenizenSquirrelSpiesShirtInfo"; break;
            case DenizenType.HarpoonHunter:     description = "DenizenHarpoonHunterInfoShort"; break;
            case DenizenType.HammerBird:        description = "DenizenHammerbirdShortInfo"; break;
            case DenizenType.ChromaticChaos:    description = "DenizenChromaticChaosShortInfo"; break;
            case DenizenType.Mirror:            description = "DenizenMirrorShortInfo"; break;
            case DenizenType.TreasureKeeper:    description = "DenizenTreasureKeeperShortInfo"; break;
        }

        // The key is set first, then Refresh re-reads it so the text updates right away.
        m_denizenDescriptionText.GetComponent<LocalizeText>().LocalizationKey = description;
        m_denizenDescriptionText.GetComponent<LocalizeText>().Refresh();

        m_denizenDescriptionObject.SetActive(true);
        CanvasGroup canvasGroup = m_denizenDescriptionObject.GetComponent<CanvasGroup>();

        // Killing the description id first stops a running fade-out. The fade-in resumes from the
        // current alpha: for example, from 0.4 it rises to 1 over the full 0.5 s.
        DOTween.Kill(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
        DOTween.To(() => canvasGroup.alpha, a => {
            canvasGroup.alpha = a;
        }, 1.0f, DENIZEN_DESCRIPTION_SHOW_TIME).SetId(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
    }

    public void HideDenizenDescription() {
        // The object stays active; only its CanvasGroup alpha goes to 0.
        DOTween.Kill(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);

        CanvasGroup canvasGroup = m_denizenDescriptionObject.GetComponent<CanvasGroup>();
        DOTween.To(() => canvasGroup.alpha, a => {
            canvasGroup.alpha = a;
        }, 0.0f, DENIZEN_DESCRIPTION_HIDE_TIME).SetId(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
    }

    // block interactions with the panel
    public void BlockInteractions(bool block = true) {
        // Passing true turns raycast blocking off, so the panel stops receiving clicks. Passing
        // false restores it.
        m_canvasGroup.blocksRaycasts = !block;
    }

    /// <summary>
    /// Removes the same three handlers that Init added.
    /// </summary>
    void OnDestroy() {
        GameEventManager.OnNightmareDrawn -= OnNightmareDrawn;
        GameEventManager.OnDenizenDrawn -= OnDenizenDrawn;
        GameEventManager.OnEscape -= Defocus;
    }
    #endregion
}
