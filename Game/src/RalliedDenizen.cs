/*
 * Handles clicks on a rallied denizen card. A click focuses it, moving it and a glow to a shared
 * focus point, and arms its power; another click, or a click on a different denizen, puts it back
 * and disarms the power. Arming disables dragging of hand cards, spawns clickable glows on the
 * cards that power can target according to DenizenType, and subscribes OnDenizenUsed to that
 * power's use event. When the power is used, the handler destroys the glows, unsubscribes and
 * re-enables hand dragging. The static currentlyFocusedDenizen lets a click on one denizen first
 * deactivate whichever other denizen is focused.
 */
using System.Collections.Generic;
using DG.Tweening;
using Common.Sound;
using Game;
using Game.GameCommon;
using Logic;
using UnityEngine;

public class RalliedDenizen : MonoBehaviour
{
    private const float FOCUS_SCALE_FACTOR = 1.5f;
    private const float FOCUS_TRANSITION_TIME = 0.25f;
    /// <summary>
    /// Prefix for tween ids. Adding GetInstanceID gives each denizen its own id, so killing one
    /// denizen's tweens leaves other denizens' tweens running.
    /// </summary>
    private const string DOTWEEN_FOCUS_LABEL = "denizen_focus";

    /// <summary>
    /// Shared by every denizen. Focus sets it, and Defocus clears it only if it still points to
    /// this instance.
    /// </summary>
    public static RalliedDenizen currentlyFocusedDenizen;

    private bool focused;
    public DenizenType type;

    private GameObject m_glow;
    /// <summary>
    /// Glows spawned by the armed power, tracked here so DisableAction can destroy them.
    /// </summary>
    private List<GameObject> m_activatorGlows = new List<GameObject>();

    public void Init(CardType cardType)
    {
        type = cardType.ToDenizenType();
    }

    public void OnClicked()
    {
        // Clicks are ignored during the nightmare and rally flow states.
        if (GameManager.Instance.GameState.Flow == FlowState.NightmareState || GameManager.Instance.GameState.Flow == FlowState.RallyState)
        {
            return;
        }

        // Deactivates the previously focused denizen first, so its glows, tweens and event
        // subscription do not linger beside the new one.
        if (currentlyFocusedDenizen != null && currentlyFocusedDenizen != this)
        {
            currentlyFocusedDenizen.Deactivate();
        }

        if (focused)
        {
            Deactivate();
        }
        else
        {
            Activate();
        }
    }

    private void Activate()
    {
        Focus();
        EnableAction();
    }

    public void Deactivate()
    {
        Defocus();
        DisableAction();
    }

    private void Focus()
    {
        SoundManager.Instance.PlaySound(SoundId.CardPickUp);

        currentlyFocusedDenizen = this;
        focused = true;

        m_glow = Glower.Spawn(transform, GlowerType.Denizen, ClickableGlowType.None);

        // Kills any running focus or defocus tweens for this denizen, so a quick second click does
        // not leave old tweens fighting the new ones.
        DOTween.Kill(DOTWEEN_FOCUS_LABEL + GetInstanceID(), false);

        transform.DOMove(DenizenPanelController.Instance.DenizenFocusPointPosition, FOCUS_TRANSITION_TIME, false).SetId(DOTWEEN_FOCUS_LABEL+GetInstanceID());
        transform.DOScale(Vector3.one * FOCUS_SCALE_FACTOR, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());
        // Rotating locally by the negated parent angles counters the parent's rotation. For
        // example, a parent tilted 10 degrees on z is offset by -10, leaving the card upright.
        Vector3 rotation = transform.parent.rotation.eulerAngles;
        transform.DOLocalRotate(rotation * -1, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());

        // The glow gets the same move, scale and rotation under the same id, so one Kill stops
        // both.
        m_glow.transform.DOMove(DenizenPanelController.Instance.DenizenFocusPointPosition, FOCUS_TRANSITION_TIME, false).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());
        m_glow.transform.DOScale(Vector3.one * FOCUS_SCALE_FACTOR, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());
        m_glow.transform.DOLocalRotate(rotation * -1, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());

        GameEventManager.DispatchDenizenFocused(type);
    }

    public void Defocus()
    {
        if (currentlyFocusedDenizen == this)
        {
            currentlyFocusedDenizen = null;
        }

        focused = false;

        if (m_glow != null)
        {
            Destroy(m_glow);
            m_glow = null;
        }

        DOTween.Kill(DOTWEEN_FOCUS_LABEL + GetInstanceID(), false);

        // Local zero position, unit scale and zero rotation put the card back in its place under
        // its parent.
        transform.DOLocalMove(Vector3.zero, FOCUS_TRANSITION_TIME, false).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());
        transform.DOScale(Vector3.one, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());
        transform.DOLocalRotate(Vector3.zero, FOCUS_TRANSITION_TIME).SetId(DOTWEEN_FOCUS_LABEL + GetInstanceID());

        GameEventManager.DispatchDenizenDefocused();
    }

    private void EnableAction()
    {
        // Hand dragging stays off while a power is armed and is turned back on in DisableAction.
        SetHandDraggable(false);
        // A type with no case here arms nothing beyond disabling hand dragging.
        switch (type)
        {
            case DenizenType.HammerBird:
                EnableHammerBird();
                break;
            case DenizenType.SquirrelSpies:
                EnableSquirrelSpies();
                break;
            case DenizenType.HarpoonHunter:
                EnableHarpoonHunter();
                break;
            case DenizenType.Architect:
                EnableArchitect();
                break;
            case DenizenType.Cyclobot:
                EnableCyclobot();
                break;
            case DenizenType.TreasureKeeper:
                EnableTreasureKeeper();
                break;
        }
    }

    private void DisableAction()
    {
        foreach (GameObject glow in m_activatorGlows)
        {
            Destroy(glow);
        }
        m_activatorGlows.Clear();
        Glower.ClearGlowers();
        SetHandDraggable(true);
        // Unsubscribes from all six use events regardless of which one was subscribed. Removing a
        // handler that is not attached does nothing in C#, so repeated calls have no extra effect.
        GameEventManager.OnUseDenizenHammerBird -= OnDenizenUsed;
        GameEventManager.OnUseDenizenSquirrelSpies -= OnDenizenUsed;
        GameEventManager.OnUseDenizenHarpoonHunter -= OnDenizenUsed;
        GameEventManager.OnUseDenizenArchitect -= OnDenizenUsed;
        GameEventManager.OnUseDenizenCyclobot -= OnDenizenUsed;
        GameEventManager.OnUseDenizenTreasureKeeper -= OnDenizenUsed;
    }

    /// <summary>
    /// Ends the armed power but leaves the denizen focused. The two overloads let one method name
    /// fit use events that pass either one or two transforms.
    /// </summary>
    public void OnDenizenUsed(Transform denizen)
    {
        DisableAction();
    }

    public void OnDenizenUsed(Transform denizen, Transform card)
    {
        DisableAction();
    }

    #region DenizenPowerHandlers
    private void EnableHammerBird()
    {
        // Glows the topmost run of same-coloured labyrinth cards and skips the labyrinth's last
        // child. With 6 children and a run of 3, children 4, 3 and 2 glow; a run of 0 arms
        // nothing.
        int sameColorSeqLength = GameManager.Instance.GameState.GetLastSameColorSequenceLength();
        if (sameColorSeqLength == 0) return;
        Transform labyrinth = GameObject.Find("Labyrinth").transform;
        int labyrinthChildCount = labyrinth.childCount;
        for (int i = 0; i < sameColorSeqLength; i++)
        {
            m_activatorGlows.Add(Glower.Spawn(labyrinth.GetChild(labyrinthChildCount - 2 - i), GlowerType.DenizenHammerBird, ClickableGlowType.DenizenHammerBird));
        }
        foreach(GameObject glow in m_activatorGlows)
        {
            // Each glow is placed at sibling index childCount - length - 1, which is 6 - 3 - 1 = 2
            // in the example above.
            glow.transform.SetSiblingIndex(labyrinthChildCount - sameColorSeqLength - 1);
        }
        GameEventManager.OnUseDenizenHammerBird += OnDenizenUsed;
    }

    private void EnableSquirrelSpies()
    {
        // With an empty deck, the power arms nothing and subscribes to no event.
        if (GameManager.Instance.GameState.Deck.Count() == 0) return;
        m_activatorGlows.Add(Glower.Spawn(GameObject.Find("Deck").transform, GlowerType.Deck, ClickableGlowType.DenizenSquirrelSpies));

        GameEventManager.OnUseDenizenSquirrelSpies += OnDenizenUsed;
    }

    private void EnableHarpoonHunter()
    {
        if (GameManager.Instance.GameState.Deck.Count() == 0) return;
        m_activatorGlows.Add(Glower.Spawn(GameObject.Find("Deck").transform, GlowerType.Deck, ClickableGlowType.DenizenHarpoonHunter));

        GameEventManager.OnUseDenizenHarpoonHunter += OnDenizenUsed;
    }

    private void EnableArchitect()
    {
        Transform labyrinth = GameObject.Find("Labyrinth").transform;
        int labyrinthChildCount = labyrinth.childCount;
        // Needs at least two children because the top card is read at childCount - 2, as in
        // EnableHammerBird.
        if (labyrinthChildCount <= 1) return;
        CardType labyrinthTopCardType = labyrinth.GetChild(labyrinthChildCount - 2).GetComponent<CardIdentity>().Identity.Type;

        GameObject cardInLabyrinthGlow = Glower.Spawn(labyrinth.GetChild(labyrinthChildCount - 2), GlowerType.DenizenArchitectLabyrinth, ClickableGlowType.DenizenArchitectLabyrinth);
        m_activatorGlows.Add(cardInLabyrinthGlow);
        cardInLabyrinthGlow.transform.SetSiblingIndex(labyrinthChildCount - 2);

        Transform hand = GameObject.Find("Hand").transform;
        CardIdentity[] cardsInHand = hand.GetComponentsInChildren<CardIdentity>();
       
        // Every hand card whose type matches the labyrinth top card's type also becomes a
        // clickable target.
        foreach(CardIdentity c in cardsInHand)
        {
            if (c.Identity.Type == labyrinthTopCardType)
            {
                m_activatorGlows.Add(Glower.Spawn(c.transform, GlowerType.CardKeepRaycast, ClickableGlowType.DenizenArchitectHand));
            }
        }

        GameEventManager.OnUseDenizenArchitect += OnDenizenUsed;
    }

    private void EnableCyclobot()
    {
        HandSlots handSlots = GameObject.Find("Hand").GetComponent<HandSlots>();
        // Checks only the standard hand slots, and only location cards that are not dead ends get
        // a glow. These glows are not added to m_activatorGlows.
        for (int i = 0; i < Hand.MAX_STANDARD_HAND_SIZE; ++i)
        {
            if (handSlots.Slots[i].transform.childCount > 0)
            {
                CardIdentity cidHand = handSlots.Slots[i].GetComponentInChildren<CardIdentity>();
                if (cidHand != null)
                {
                    if (CardHelper.IsLocation(cidHand.Identity) && !CardHelper.IsDeadEnd(cidHand.Identity))
                    {
                        Glower.Spawn(cidHand.transform, GlowerType.CardKeepRaycast, ClickableGlowType.CyclobotCardInHand, GetComponent<CardIdentity>().Identity);
                    }
                }
            }
        }

        GameEventManager.OnUseDenizenCyclobot += OnDenizenUsed;
    }

    private void EnableTreasureKeeper()
    {
        HandSlots handSlots = GameObject.Find("Hand").GetComponent<HandSlots>();
        for (int i = 0; i < Hand.MAX_TOTAL_HAND_SIZE; ++i)
        {
            if (handSlots.Slots[i].transform.childCount > 0)
            {
                CardIdentity cidHand = handSlots.Slots[i].GetComponentInChildren<CardIdentity>();
                if (cidHand != null)
                {
                    Transform cardInHand = cidHand.transform;
                    // Loops over all slots but glows only location cards in the standard slots.
                    if ((i < Hand.MAX_STANDARD_HAND_SIZE) && CardHelper.IsLocation(cardInHand))
                    {
                        Glower.Spawn(cardInHand, GlowerType.CardKeepRaycast, ClickableGlowType.TreasureKeeperCardInHand, GetComponent<CardIdentity>().Identity);
                    }
                }
            }
        }
        GameEventManager.OnUseDenizenTreasureKeeper += OnDenizenUsed;
    }
    #endregion

    private void SetHandDraggable(bool value)
    {
        HandSlots handSlots = GameObject.Find("Hand").GetComponent<HandSlots>();
        // Covers every slot up to the total hand size, so cards in extra slots are locked and
        // unlocked as well.
        for (int i = 0; i < Hand.MAX_TOTAL_HAND_SIZE; ++i)
        {
            if (handSlots.Slots[i].transform.childCount > 0)
            {
                CardIdentity cidHand = handSlots.Slots[i].GetComponentInChildren<CardIdentity>();
                if (cidHand != null)
                {
                    cidHand.GetComponent<HandDraggable>().enabled = value;
                }
            }
        }
    }
}
