/*
 * Lets a player tap a denizen card to show a short localized description, with a glow on the card.
 * A press records the card's parent. A release under that same parent, with no glow present,
 * counts as a click: it spawns the glow, unclicks the card held in the static CurrentlyClicked,
 * and fades the description in. Pressing a glowing card unclicks it, and so does Update when it
 * sees the card under a different parent, as a drag does; unclicking clears the glow and fades the
 * description out. Init must run before any click, because it supplies the description object, its
 * Text and the denizen type.
 */
using DG.Tweening;
using Game;
using Game.GameCommon;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DenizenDescriptionClicker : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
    private const float DRAG_TIME_THRESHOLD = 0.4f;
    private Transform m_originalParent = null;
    private GameObject m_glow = null;
    private DenizenType m_denizenType;
    private Transform m_description = null;
    private Text m_descriptionText = null;
    /// <summary>
    /// Shared by all instances and holds at most one clicked card; OnClicked uses it to unclick the
    /// previous card.
    /// </summary>
    public static DenizenDescriptionClicker CurrentlyClicked = null;

    private void Update() {
        // Catches a drag while the card glows: once the card's parent differs from the one
        // recorded at the press, the click is undone.
        if (this.m_glow != null && this.m_originalParent != null
            && this.transform.parent.gameObject != this.m_originalParent.gameObject) {
            this.OnUnclicked();
        }
    }

    public void Init(Transform description) {
        this.m_description = description;
        this.m_descriptionText = this.m_description.GetComponentInChildren<Text>();
        // The denizen type comes from the CardIdentity on the same object, so that component must
        // be present.
        this.m_denizenType = this.GetComponent<Game.CardIdentity>().Identity.Type.ToDenizenType();
    }

    const string DOTWEEN_DENIZEN_DESCRIPTION_LABEL = "denizen_show_description";
    const float DENIZEN_DESCRIPTION_SHOW_TIME = 0.5f;
    const float DENIZEN_DESCRIPTION_HIDE_TIME = 0.5f;
    public void OnPointerDown(PointerEventData eventData) {
        // A press on a glowing card turns it off. Otherwise the current parent is stored for the
        // check on release.
        if (this.m_glow != null) {
            this.OnUnclicked();
        } else {
            this.m_originalParent = this.transform.parent;
        }
    }
    public void OnPointerUp(PointerEventData eventData) {
        // This is null after a press that unclicked the card, so a press and release on a glowing
        // card turns it off instead of opening it again.
        if (this.m_originalParent == null) {
            return;
        }
        // A release only counts as a click if the card is still under the parent it had at the
        // press; a card dragged elsewhere shows nothing.
        if (this.m_originalParent == this.transform.parent && this.m_glow == null) {
            this.OnClicked();
        }
    }

    public void OnClicked() {
        this.m_glow = Glower.Spawn(this.transform, GlowerType.CardKeepRaycast, ClickableGlowType.None);
        // The glow is moved three levels up and made the first sibling, so it is drawn before, and
        // therefore behind, the other children of that ancestor.
        this.m_glow.transform.SetParent(this.transform.parent.parent.parent);
        this.m_glow.transform.SetAsFirstSibling();

        // The previous card hides the description here, but the Kill on the shared tween id in
        // ShowDenizenDescription cancels that hide and fades it back in.
        if(CurrentlyClicked != null && CurrentlyClicked != this) {
            CurrentlyClicked.OnUnclicked();
        }

        CurrentlyClicked = this;
        ShowDenizenDescription(m_denizenType);
    }

    public void OnUnclicked() {
        Glower.ClearSpecificGlower(this.m_glow);
        this.m_glow = null;
        this.m_originalParent = null;

        // Only the current card hides the description, so unclicking an older card never hides the
        // description shown for a newer one.
        if(CurrentlyClicked == this) {
            CurrentlyClicked = null;
            HideDenizenDescription();
        }
    }

    public void ShowDenizenDescription(Game.GameCommon.DenizenType? type) {
        string description = string.Empty;
        string name = string.Empty;
        // For a null type, or a type with no case below, both keys stay empty and are still passed
        // to GetString.
        if (type.HasValue) {
            switch (type.Value) {
                case DenizenType.Architect:
                    description = "DenizenArchitectShortInfo";
                    name = "DenizenArchitectName";
                    break;
                case DenizenType.Cyclobot:
                    description = "DenizenCyclobotShortInfo";
                    name = "DenizenCyclobotName";
                    break;
                case DenizenType.SquirrelSpies:
                    description = "DenizenSquirrelSpiesShirtInfo";
                    name = "DenizenSquirrelSpiesName";
                    break;
                case DenizenType.HarpoonHunter:
                    description = "DenizenHarpoonHunterInfoShort";
                    name = "DenizenHarpoonHunterName";
                    break;
                case DenizenType.HammerBird:
                    description = "DenizenHammerbirdShortInfo";
                    name = "DenizenHammerbirdName";
                    break;
                case DenizenType.ChromaticChaos:
                    description = "DenizenChromaticChaosShortInfo";
                    name = "DenizenChromaticChaosName";
                    break;
                case DenizenType.Mirror:
                    description = "DenizenMirrorShortInfo";
                    name = "DenizenMirrorName";
                    break;
                case DenizenType.TreasureKeeper:
                    description = "DenizenTreasureKeeperShortInfo";
                    name = "DenizenTreasureKeeperName";
                    break;
            }
        }

        // The text is the localized name and description joined as "name: description".
        this.m_descriptionText.text = string.Format("{0}: {1}",
                                                    Localization.LocalizationManager.Instance.GetString(name),
                                                    Localization.LocalizationManager.Instance.GetString(description));

        this.m_description.gameObject.SetActive(true);
        var canvasGroup = this.m_description.GetComponent<CanvasGroup>();

        // The label is one constant shared by every instance, so this stops any show or hide fade
        // in progress, including another card's; the new fade then starts from the current alpha.
        DOTween.Kill(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
        DOTween.To(
                    () => canvasGroup.alpha,
                    a => canvasGroup.alpha = a,
                    1,
                    DENIZEN_DESCRIPTION_SHOW_TIME
                )
                .SetId(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
    }

    /// <summary>
    /// The description object stays active after the fade to alpha 0; only the CanvasGroup alpha
    /// changes.
    /// </summary>
    public void HideDenizenDescription() {
        DOTween.Kill(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
        var canvasGroup = this.m_description.GetComponent<CanvasGroup>();
        DOTween.To(
                    () => canvasGroup.alpha,
                    a => canvasGroup.alpha = a,
                    0,
                    DENIZEN_DESCRIPTION_HIDE_TIME
                )
                .SetId(DOTWEEN_DENIZEN_DESCRIPTION_LABEL);
    }
}
