/*
 * Turns a pointer click on a glowing object into a game event. Unity calls OnPointerClick, and
 * ClickType decides which dispatcher call is made. The owning widget sets ClickType, and sets
 * AdditionalProperty when that click type needs extra data. In tutorial mode only the click type
 * that the current tutorial step expects sends its event, and a wrong click shows a hint or does
 * nothing. The optional Callback runs after every click in both modes.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace Game
{
    public class ClickableGlow : MonoBehaviour, IPointerClickHandler
    {
        /// <summary>
        /// Holds the enum's zero value until a widget assigns ClickType.
        /// </summary>
        private ClickableGlowType m_clickType;
        // different widget will use this to store different additional property objects that it cares for
        public object AdditionalProperty = null;
        /// <summary>
        /// Invoked at the end of every click, whether or not any event was dispatched.
        /// </summary>
        public System.Action Callback = null;
        public ClickableGlowType ClickType
        {
            get
            {
                return m_clickType;
            }
            set
            {
                m_clickType = value;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // Tutorial mode replaces the normal switch completely, so click types not listed for
            // the current step, such as Door, dispatch nothing.
            if (Common.GameSettings.Instance.IsTutorial)
            {
                int currentProgress = Common.GameSettings.Instance.TutorialFlowProgress;
                // Each step is matched by a pair of progress values, for example 18 or 19 for the
                // key step. Any other progress value leaves the click with no effect apart from
                // Callback.
                switch (currentProgress)
                {
                    // key phase
                    case 18:
                    case 19:
                        if (m_clickType == ClickableGlowType.Key)
                        {
                            // Needs a CardIdentity component on this same GameObject, and its
                            // Identity is sent with the event.
                            Game.GameCommon.GameEventManager.DispatchKillWithKey(GetComponent<CardIdentity>().Identity);
                        }
                        else
                        {
                            // A click on the wrong widget during the key step shows a hint instead
                            // of advancing the tutorial.
                            Common.Tutoral.TutorialSimplifier.ShowMessage("GuidedTutorial37Id", false);
                        }
                        break;
                    // deck phase
                    case 32:
                    case 33:
                        if (m_clickType == ClickableGlowType.Deck)
                        {
                            Game.GameCommon.GameEventManager.DispatchKillWithDeck();
                        }
                        else
                        {
                            Common.Tutoral.TutorialSimplifier.ShowMessage("GuidedTutorial56Id", false);
                        }
                        break;
                    // hand phase
                    case 35:
                    case 36:
                        if (m_clickType == ClickableGlowType.Hand)
                        {
                            Game.GameCommon.GameEventManager.DispatchKillWithHand();
                        }
                        else
                        {
                            Common.Tutoral.TutorialSimplifier.ShowMessage("GuidedTutorial63Id", false);
                        }
                        break;
                    // Prophecy phase
                    case 46:
                    case 47:
                        if (m_clickType == ClickableGlowType.Prophecy)
                        {
                            Game.GameCommon.GameEventManager.DispatchProphecyDone();
                        }
                        // The prophecy step has no else branch, so a click on any other type is
                        // silently ignored.
                        break;
                }
            }
            else
            {
                // Outside the tutorial, each click type maps to one dispatcher call, except
                // CyclobotDiscard and TreasureKeeperCardInHand, which send two events each.
                switch (m_clickType)
                {
                    case ClickableGlowType.Key:
                        Game.GameCommon.GameEventManager.DispatchKillWithKey(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.Door:
                        Game.GameCommon.GameEventManager.DispatchKillWithDoor(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.Hand:
                        Game.GameCommon.GameEventManager.DispatchKillWithHand();
                        break;
                    case ClickableGlowType.Deck:
                        Game.GameCommon.GameEventManager.DispatchKillWithDeck();
                        break;
                    case ClickableGlowType.Prophecy:
                        Game.GameCommon.GameEventManager.DispatchProphecyDone();
                        break;
                    case ClickableGlowType.Incantation:
                        Game.GameCommon.GameEventManager.DispatchIncantationDone();
                        break;
                    case ClickableGlowType.RallyDenizen:
                        Game.GameCommon.GameEventManager.DispatchRallyDenizenWithCard(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.DiscardDenizen:
                        Game.GameCommon.GameEventManager.DispatchDiscardDenizen();
                        break;
                    case ClickableGlowType.DenizenHammerBird:
                        // The denizen ability cases read the static
                        // RalliedDenizen.currentlyFocusedDenizen. It must refer to the denizen
                        // whose ability is in use before the click arrives.
                        Game.GameCommon.GameEventManager.DispatchUseDenizenHammerBird(RalliedDenizen.currentlyFocusedDenizen);
                        break;
                    case ClickableGlowType.DenizenSquirrelSpies:
                        Game.GameCommon.GameEventManager.DispatchUseSquirrelSpies(RalliedDenizen.currentlyFocusedDenizen);
                        break;
                    case ClickableGlowType.SquirrelSpyingDone:
                        Game.GameCommon.GameEventManager.DispatchSquirrelSpyingDone();
                        break;
                    case ClickableGlowType.DenizenHarpoonHunter:
                        Game.GameCommon.GameEventManager.DispatchUseHarpoonHunter(RalliedDenizen.currentlyFocusedDenizen);
                        break;
                    case ClickableGlowType.HarpoonHuntingDone:
                        Game.GameCommon.GameEventManager.DispatchHarpoonHuntingDone();
                        break;
                    case ClickableGlowType.Mirror:
                        Game.GameCommon.GameEventManager.DispatchKillWithMirror(GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.DenizenArchitectHand:
                        // This object's transform is sent along with the focused denizen.
                        Game.GameCommon.GameEventManager.DispatchUseDenizenArchitect(RalliedDenizen.currentlyFocusedDenizen, transform);
                        break;
                    case ClickableGlowType.CyclobotCardInHand:
                        // AdditionalProperty is expected to hold a CardId, and the clicked card's
                        // identity is sent as the second argument.
                        Game.GameCommon.GameEventManager.DispatchGetCyclobotPile(AdditionalProperty as Game.GameCommon.CardId, GetComponent<CardIdentity>().Identity);
                        break;
                    case ClickableGlowType.CyclobotDiscard:
                        // AdditionalProperty must hold a Pair of CardIds. Its First and Second are
                        // passed with the clicked card's identity.
                        Common.Pair<Game.GameCommon.CardId, Game.GameCommon.CardId> newPile = AdditionalProperty as Common.Pair<Game.GameCommon.CardId, Game.GameCommon.CardId>;
                        Game.GameCommon.GameEventManager.DispatchCyclobotExchange(newPile.First, newPile.Second, GetComponent<CardIdentity>().Identity);
                        // The use event is sent only after the exchange event, so listeners see
                        // the exchange first.
                        Game.GameCommon.GameEventManager.DispatchUseCyclobot(RalliedDenizen.currentlyFocusedDenizen);
                        break;
                    case ClickableGlowType.TreasureKeeperCardInHand:
                        Game.GameCommon.GameEventManager.DispatchKeepCardAsTreasure(AdditionalProperty as Game.GameCommon.CardId, GetComponent<CardIdentity>().Identity);
                        // Same order as the Cyclobot case: the card is kept first, then the
                        // ability use is reported.
                        Game.GameCommon.GameEventManager.DispatchUseTreasureKeeper(RalliedDenizen.currentlyFocusedDenizen);
                        break;
                    // Unlisted click types dispatch nothing, but Callback below still runs.
                    default:
                        break;
                }
            }
            if (Callback != null)
            {
                Callback();
            }
        }
    }
}
