/*
 * Acts as a process-wide message hub for the card game. Senders call the static Dispatch methods,
 * and listeners attach handlers to the matching public static Action fields with +=. Each Dispatch
 * method hands its arguments to its field through the SafeInvoke extension, and a few reshape them
 * first, either by wrapping one id in a list or by passing a denizen's Transform. Nothing is
 * queued or stored, so a handler attached after a dispatch never sees that message. The only state
 * is the handler lists held in the static fields plus a lazily built singleton reference that
 * Reset drops, leaving the handler lists untouched.
 */
using System;
using System.Collections.Generic;
using Common;
using Game.EventHandlers;
using Logic;
using UnityEngine;

namespace Game.GameCommon
{
    /// <summary>
    /// Apart from its private constructor and Reset, every member is static, so callers can
    /// dispatch and subscribe without going through Instance.
    /// </summary>
    public class GameEventManager
    {
        /// <summary>
        /// Singleton reference: created on the first read of Instance and set back to null by
        /// Reset. It carries no data of its own.
        /// </summary>
        static GameEventManager m_instance;

        #region MESSAGES

        /// <summary>
        /// destructive
        /// </summary>
        public static Action<CardId> OnDraw;

        /// <summary>
        /// non-destructive
        /// </summary>
        public static Action<CardId> OnDrawFromDiscard;

        /// <summary>
        /// non-destructive
        /// </summary>
        public static Action<CardId> OnDrawFromHand;
        
        /// <summary>
        /// non destructible
        /// </summary>
        public static Action<List<CardId>> OnDrawHand; 
        
        /// <summary>
        /// destructive, show up unlock choices
        /// </summary>

        public static Action<CardId, UnlockChoiceColors> OnChooseToUnlock;

        /// <summary>
        /// destructive, show crossroads
        /// </summary>
        public static Action<List<CardId>/* ids */,List<CardColor>/* unlock snap colors*/>OnChooseToUnlockWithCrossroads;

        /// <summary>
        /// destructed, show deckoniverse
        /// </summary>
        public static Action<List<CardId>/* ids */,CardColor/* unlock deckOniverse color*/,List<CardColor>/* chromatic snap colors*/> OnChooseToUnlockWithDeckOniverse;

        /// <summary>
        /// destructive, unlock colors from reverse from deck
        /// </summary>
        public static Action<CardId> OnUnlockFromDeck;

        /// <summary>
        /// destructive, unlock vertically exactly in the middle
        /// </summary>
        public static Action<CardId> OnUnlockFromKey;

        /// <summary>
        /// destructive, unlock in a random but always different order
        /// </summary>
        public static Action<CardId>OnUnlockFromIncantation;

        /// <summary>
        /// announcing a nightmare has been drawn
        /// </summary>
        public static Action<CardId, List<bool>, bool> OnNightmareDrawn;

        /// <summary>
        /// Raised by DispatchDenizenDrawn, which passes its hasLocation flag as the bool, so
        /// handlers receive the drawn card id followed by that flag.
        /// </summary>
        public static Action<CardId, bool> OnDenizenDrawn;

        /// <summary>
        /// Carries the DenizenType given to DispatchDenizenFocused. The argument-free
        /// OnDenizenDefocused below is a separate field with its own dispatcher.
        /// </summary>
        public static Action<DenizenType> OnDenizenFocused;

        public static Action OnDenizenDefocused;

        /// <summary>
        /// Raised by DispatchDrawToDiscard with a single card id.
        /// </summary>
        public static Action<CardId> OnDrawToDiscard;

        /// <summary>
        /// OnDrawToLimbo and OnSendCardToLimbo are distinct fields with distinct dispatchers, so a
        /// handler on one is never called for the other.
        /// </summary>
        public static Action<CardId> OnDrawToLimbo;

        public static Action<CardId> OnSendCardToLimbo;

        /// <summary>
        /// Payload-free; raised by DispatchAddLimboInDeck.
        /// </summary>
        public static Action OnAddLimboInDeck;
        
        /// <summary>
        /// destructible, this message needs a confirm
        /// </summary>
        public static Action<List<CardId>> OnProphecy;

        /// <summary>
        /// destructible, promext to different cards
        /// </summary>
        public static Action<List<CardId>> OnIncantation;

        /// <summary>
        /// destructible
        /// </summary>
        public static Action<List<CardId>> OnSquirrelSpying;

        /// <summary>
        /// destructible
        /// </summary>
        public static Action<List<CardId>> OnHarpoonHunting;

        /// <summary>
        /// OnDiscardCard and OnDiscard further down are separate fields, each with its own
        /// dispatcher, so handlers must attach to whichever one the sender actually raises.
        /// </summary>
        public static Action<CardId> OnDiscardCard;

        /// <summary>
        /// destructive, but also unlock
        /// </summary>
        public static Action<CardId> OnDiscardDoorToLimbo;

        /// <summary>
        /// destructive
        /// </summary>
        public static Action OnShuffleDeck;

        /// <summary>
        /// nondestructive
        /// </summary>
        public static Action<List<CardId>> OnShowDiscardPile;

        /// <summary>
        /// nondestructive
        /// </summary>
        public static Action<List<CardId>> OnShowRalliedDenizens;

        /// <summary>
        /// Carries no data. Any pile contents have to travel through another event, such as
        /// OnShowDiscardPile, which takes an id list.
        /// </summary>
        public static Action OnGetDiscardPile;

        /// <summary>
        /// DispatchGetCyclobotPile passes denizenId first and cardId second. Both are CardId, so a
        /// swapped order still compiles.
        /// </summary>
        public static Action<CardId, CardId> OnGetCyclobotPile;

        public static Action OnGetRalliedDenizens;

        /// <summary>
        /// DispatchRemoveCardsFromLabyrinth passes its nullable cardsToRemain straight through, so
        /// a null value reaches handlers as null.
        /// </summary>
        public static Action<int?> OnRemoveCardsFromLabyrinth;

        /// <summary>
        /// Raised by DispatchMoveCardFromHandToLabyrinth (singular in the method name) with the
        /// card's Transform rather than its id.
        /// </summary>
        public static Action<Transform> OnMoveCardsFromHandToLabyrinth;

        public static Action<CardId> OnDismissDenizen;

        /// <summary>
        /// Handlers receive the GameState and then the previousBest int, in the order
        /// DispatchVictory passes them.
        /// </summary>
        public static Action<GameState, int> OnVictory;

        public static Action OnDefeat;

        /// <summary>
        /// Raised by DispatchIsLastCardOfDeck. Unlike the other fields, its name lacks the On
        /// prefix, so a search for On* misses it.
        /// </summary>
        public static Action IsLastCardOfDeck;

        /// <summary>
        /// Typed as object. DispatchResumeGame names its argument gameState but does no type check,
        /// so each handler has to cast it.
        /// </summary>
        public static Action<object> OnResumeGame;

        /// <summary>
        /// DispatchCrossroadsMorphed passes the list of cards to morph together with one CardColor
        /// that applies to the whole list.
        /// </summary>
        public static Action<List<CardId>,CardColor> OnCrossroadsMorphed;

        public static Action<List<CardId>> OnShowDenizensFromDeck;
        
        public static Action<CardId> OnPlay;
        
        /// <summary>
        /// Handlers receive the choice flag first and the preferred color second, as
        /// DispatchChoseWithCrossroadUnlock passes them.
        /// </summary>
        public static Action<bool,CardColor> OnChoseWithCrossroadUnlock;
        
        /// <summary>
        /// Both arguments are CardColor, given as unlockColor then matchColor. The types cannot
        /// catch a swap, so the order is kept only by matching the dispatcher.
        /// </summary>
        public static Action<CardColor,CardColor> OnChoseWithDeckOniverseUnlock;
        
        public static Action<CardColor> OnUnlockWithCrossroadConfirm;
        
        /// <summary>
        /// Takes the same unlockColor, matchColor pair and order as OnChoseWithDeckOniverseUnlock,
        /// but is raised by a different dispatcher.
        /// </summary>
        public static Action<CardColor,CardColor> OnUnlockWithDeckOniverseConfirm;
        
        /// <summary>
        /// Payload-free; raised by DispatchUnlockWithCrossroadReject.
        /// </summary>
        public static Action OnUnlockWithCrossroadReject;
        
        public static Action<CardId> OnDiscard;

        /// <summary>
        /// destructible, cost choice
        /// </summary>
        public static Action<CardColor,UnlockByKeyFakeTwinIndex> OnUnlockChoice;

        /// <summary>
        /// Handlers receive choice, preferredColor and twinIndex in that order from
        /// DispatchChoseDoorUnlock.
        /// </summary>
        public static Action<bool,CardColor,UnlockByKeyFakeTwinIndex> OnChoseDoorUnlock;
        
        // Messages from Boundaries
        public static Action OnProphecyDone;

        /// <summary>
        /// Carries a card id list. Its paired Done event above carries nothing, so any reordered
        /// result has to come through this field.
        /// </summary>
        public static Action<List<CardId>> OnProphecyReorder;

        public static Action OnIncantationDone;

        public static Action<List<CardId>> OnIncantationReorder;

        public static Action OnSquirrelSpyingDone;

        public static Action<List<CardId>> OnSquirrelSpyingReorder;

        public static Action OnHarpoonHuntingDone;

        public static Action<List<CardId>> OnHarpoonHuntingReorder;

        /// <summary>
        /// Handlers receive denizenId, cardId and the id list, in the order
        /// DispatchShowCyclobotPile passes them.
        /// </summary>
        public static Action<CardId,CardId,List<CardId>> OnShowCyclobotPile;

        /// <summary>
        /// Takes three CardId arguments in the order denizenIdToDiscard, cardIdToDiscard,
        /// cardIdToRestore. The types cannot catch a mix-up.
        /// </summary>
        public static Action<CardId,CardId,CardId> OnCyclobotExchange;

        /// <summary>
        /// Takes denizenId then cardId from DispatchKeepCardAsTreasure. Both are CardId.
        /// </summary>
        public static Action<CardId, CardId> OnKeepCardAsTreasure;

        /// <summary>
        /// Carries the amount int given to DispatchRecalculateHandSlots.
        /// </summary>
        public static Action<int> OnRecalculateHandSlots;

        /// <summary>
        /// This and the following Select events are payload-free, each with its own dispatcher, so
        /// handlers can tell them apart only by which field they joined.
        /// </summary>
        public static Action OnSelectKey;

        public static Action OnSelectDoor;

        public static Action OnSelectHand;

        public static Action OnSelectDeck;

        public static Action OnSelectMirror;

        public static Action OnSelectRallyDenizen;

        public static Action OnSelectDiscardDenizen;

        /// <summary>
        /// OnRallyDenizenWithCard and OnRallyCard are separate fields with the same CardId
        /// signature, raised by different dispatchers.
        /// </summary>
        public static Action<CardId> OnRallyDenizenWithCard;

        public static Action<CardId> OnRallyCard;

        public static Action OnDiscardDenizen;

        /// <summary>
        /// Each OnUseDenizen* event carries a Transform. Its dispatcher takes a RalliedDenizen and
        /// reads denizen.transform before invoking.
        /// </summary>
        public static Action<Transform> OnUseDenizenHammerBird;

        public static Action<Transform> OnUseDenizenSquirrelSpies;

        public static Action<Transform> OnUseDenizenHarpoonHunter;

        /// <summary>
        /// The first Transform is the rallied denizen's and the second is the card passed to
        /// DispatchUseDenizenArchitect.
        /// </summary>
        public static Action<Transform,Transform> OnUseDenizenArchitect;

        public static Action<Transform> OnUseDenizenCyclobot;

        public static Action<Transform> OnUseDenizenTreasureKeeper;
        
        public static Action OnBackDiscardPile;

        /// <summary>
        /// The kill events differ in payload: key, door and mirror carry a card id, while hand and
        /// deck carry nothing.
        /// </summary>
        public static Action<CardId> OnKillWithKey;
        
        public static Action<CardId> OnKillWithDoor;
        
        public static Action OnKillWithHand;
        
        public static Action OnKillWithDeck;
        
        public static Action<CardId> OnKillWithMirror;
        
        public static Action OnEscape;
        
        /// <summary>
        /// Raised by DispatchBeginDrag. OnEndDrag below takes the same CardId signature.
        /// </summary>
        public static Action<CardId> OnBeginDrag;

        public static Action<CardId> OnEndDrag;
        
        public static Action OnExitGame;
        
        public static Action OnBackDenizensFromDeck;
        
        /// <summary>
        /// Carries an absolute deck count. OnIncrementDeckCount below carries only a bool, so the
        /// two suit different kinds of update.
        /// </summary>
        public static Action<int> OnDeckCount;

        public static Action<bool> OnIncrementDeckCount;

        public static Action<int> OnNightmareCount;

        public static Action<bool> OnIncrementNightmareCount;

        /// <summary>
        /// Carries a show flag, separate from the count and increment events below it.
        /// </summary>
        public static Action<bool> OnShowDeadEndCount;

        public static Action<int> OnDeadEndCount;

        public static Action<bool> OnIncrementDeadEndCount;

        /// <summary>
        /// Carries the count int given to DispatchUpdateUnderDeck.
        /// </summary>
        public static Action<int> OnUpdateUnderDeck;
        
        public static Action OnGameIsUnwinnable;
        
        /// <summary>
        /// Carries an amount to add. OnScoreCount below carries a count plus an animated flag.
        /// </summary>
        public static Action<int> OnIncreaseScore;
        
        public static Action<int, bool> OnScoreCount;

        /// <summary>
        /// Takes the message text and the isPreviousMessage flag, which DispatchTutorialMessage
        /// defaults to false.
        /// </summary>
        public static Action<string, bool> OnTutorialMessage;

        /// <summary>
        /// The nullable index defaults to null in DispatchShowGlow, so handlers see null whenever
        /// the caller omits it.
        /// </summary>
        public static Action<GlowerType, int?> OnShowGlow;
        
        public static Action OnHideGlow;

        /// <summary>
        /// if ids are null or empty, we enable/disable the universe, otherwise just the given cards
        /// </summary>
        public static Action<bool, List<CardId>> OnEnableCardsMovement;

        /// <summary>
        /// OnEnableDiscardPile and OnEnableDiscardPileClick each carry a single bool and are raised
        /// by separate dispatchers.
        /// </summary>
        public static Action<bool> OnEnableDiscardPile;

        public static Action<bool> OnEnableDiscardPileClick;

        public static Action<bool> OnEnableLabyrinth;
        
        /// <summary>
        /// Takes a card id and a message string from DispatchAttachMessageToCard.
        /// OnDetachMessageFromCard takes just the id.
        /// </summary>
        public static Action<CardId, string> OnAttachMessageToCard;

        public static Action<CardId> OnDetachMessageFromCard;
        
        public static Action OnWindowAnimationDone;

        public static Action<bool> OnEnableNightmareComponents;
        
        public static Action<bool> OnEnableUnlockDoorDragging;
        
        public static Action<bool> OnEnableProphecy;
        
        public static Action<bool> OnEnableDiscardBackArrow;
        
        /// <summary>
        /// Carries a string id rather than a bool, unlike the other OnEnable* events.
        /// </summary>
        public static Action<string> OnEnablePreviousMessageButton;
        
        public static Action OnTutorialIsDone;

        #endregion

        /// <summary>
        /// Private, so the only instances are the ones Instance creates.
        /// </summary>
        GameEventManager()
        {
        }

        /// <summary>
        /// Creates the singleton lazily. After Reset, the next read builds a fresh one.
        /// </summary>
        public static GameEventManager Instance
        {
            get
            {
                if (m_instance == null) m_instance = new GameEventManager();
                return m_instance;
            }
        }

        /// <summary>
        /// Drops only the singleton reference. The static Action fields keep their handlers, so
        /// listeners still receive dispatches after Reset unless they unsubscribe themselves.
        /// </summary>
        public void Reset()
        {
            m_instance = null;
        }

        /// <summary>
        /// Every Dispatch method is a single SafeInvoke call on one field. Adding an event
        /// therefore means adding both a static field and a forwarder of this shape.
        /// </summary>
        public static void DispatchDraw(CardId cardId) =>OnDraw.SafeInvoke(cardId);
        public static void DispatchDrawFromDiscard(CardId cardId) => OnDrawFromDiscard.SafeInvoke(cardId);
        public static void DispatchDrawFromHand(CardId cardId) => OnDrawFromHand.SafeInvoke(cardId);
        public static void DispatchDrawHand(List<CardId> cards) => OnDrawHand.SafeInvoke(cards);
        public static void DispatchChooseToUnlock(CardId cardId,UnlockChoiceColors unlockChoiceColors) => OnChooseToUnlock.SafeInvoke(cardId,unlockChoiceColors);
        public static void DispatchChooseToUnlockWithCrossroad(List<CardId> cardIds,List<CardColor> availableColors) => OnChooseToUnlockWithCrossroads.SafeInvoke(cardIds,availableColors);
        public static void DispatchChooseToUnlockWithDeckOniverse(List<CardId> cardIds,CardColor availableColor, List<CardColor> chromaticColors) => OnChooseToUnlockWithDeckOniverse.SafeInvoke(cardIds,availableColor,chromaticColors);
        public static void DispatchUnlockFromDeck(CardId cardId) => OnUnlockFromDeck.SafeInvoke(cardId);
        public static void DispatchUnlockFromKey(CardId cardId) => OnUnlockFromKey.SafeInvoke(cardId);
        public static void DispatchUnlockFromIncantation(CardId cardId) => OnUnlockFromIncantation.SafeInvoke(cardId);
        /// <summary>
        /// The conditions list and the isOniverseGame flag reach handlers in that order, after the
        /// card id.
        /// </summary>
        public static void DispatchNightmareDrawn(CardId cardId,List<bool> conditions, bool isOniverseGame) => OnNightmareDrawn.SafeInvoke(cardId,conditions, isOniverseGame);
        /// <summary>
        /// The hasLocation flag follows the card id in the handler's arguments.
        /// </summary>
        public static void DispatchDenizenDrawn(CardId cardId,bool hasLocation) => OnDenizenDrawn.SafeInvoke(cardId,hasLocation);
        public static void DispatchDenizenFocused(DenizenType type) => OnDenizenFocused.SafeInvoke(type);
        public static void DispatchDenizenDefocused() => OnDenizenDefocused.SafeInvoke();
        public static void DispatchDrawToDiscard(CardId cardId) => OnDrawToDiscard.SafeInvoke(cardId);
        public static void DispatchDrawToLimbo(CardId cardId) => OnDrawToLimbo.SafeInvoke(cardId);
        public static void DispatchSendCardToLimbo(CardId cardId) => OnSendCardToLimbo.SafeInvoke(cardId);
        public static void DispatchAddLimboInDeck() => OnAddLimboInDeck.SafeInvoke();
        public static void DispatchProphecy(List<CardId> cardIds) => OnProphecy.SafeInvoke(cardIds);
        public static void DispatchIncantation(List<CardId> cardIds) => OnIncantation.SafeInvoke(cardIds);
        public static void DispatchSquirrelSpying(List<CardId> cardIds) => OnSquirrelSpying.SafeInvoke(cardIds);
        public static void DispatchHarpoonHunting(List<CardId> cardIds) => OnHarpoonHunting.SafeInvoke(cardIds);
        public static void DispatchDiscardCard(CardId cardId) => OnDiscardCard.SafeInvoke(cardId);
        public static void DispatchDiscardDoorToLimbo(CardId cardId) => OnDiscardDoorToLimbo.SafeInvoke(cardId);
        public static void DispatchShuffleDeck() => OnShuffleDeck.SafeInvoke();
        public static void DispatchShowDiscardPile(List<CardId> ids) => OnShowDiscardPile.SafeInvoke(ids);
        /// <summary>
        /// Passes denizenId, cardId and the pile ids straight to OnShowCyclobotPile.
        /// </summary>
        public static void DispatchShowCyclobotPile(CardId denizenId,CardId cardId, List<CardId> ids) => OnShowCyclobotPile.SafeInvoke(denizenId,cardId,ids);
        public static void DispatchShowRalliedDenizens(List<CardId> ids) => OnShowRalliedDenizens.SafeInvoke(ids);
        public static void DispatchGetDiscardPile() => OnGetDiscardPile.SafeInvoke();
        public static void DispatchGetCyclobotPile(CardId denizenId,CardId cardId) => OnGetCyclobotPile.SafeInvoke(denizenId,cardId);
        public static void DispatchGetRalliedDenizens() => OnGetRalliedDenizens.SafeInvoke();
        /// <summary>
        /// A null cardsToRemain is passed on unchanged.
        /// </summary>
        public static void DispatchRemoveCardsFromLabyrinth(int? cardsToRemain) => OnRemoveCardsFromLabyrinth.SafeInvoke(cardsToRemain);
        /// <summary>
        /// Singular method name that raises the plural-named OnMoveCardsFromHandToLabyrinth.
        /// </summary>
        public static void DispatchMoveCardFromHandToLabyrinth(Transform card) => OnMoveCardsFromHandToLabyrinth.SafeInvoke(card);
        public static void DispatchDismissDenizen(CardId cardId) => OnDismissDenizen.SafeInvoke(cardId);
        /// <summary>
        /// Reads denizen.transform before invoking, so a null denizen fails at that read and no
        /// handler runs.
        /// </summary>
        public static void DispatchUseDenizenHammerBird(RalliedDenizen denizen) => OnUseDenizenHammerBird.SafeInvoke(denizen.transform);
        public static void DispatchUseSquirrelSpies(RalliedDenizen denizen) => OnUseDenizenSquirrelSpies.SafeInvoke(denizen.transform);
        public static void DispatchUseHarpoonHunter(RalliedDenizen denizen) => OnUseDenizenHarpoonHunter.SafeInvoke(denizen.transform);
        public static void DispatchUseCyclobot(RalliedDenizen denizen) => OnUseDenizenCyclobot.SafeInvoke(denizen.transform);
        /// <summary>
        /// The denizen's Transform goes first and the card Transform second.
        /// </summary>
        public static void DispatchUseDenizenArchitect(RalliedDenizen denizen,Transform card) => OnUseDenizenArchitect.SafeInvoke(denizen.transform,card);
        public static void DispatchUseTreasureKeeper(RalliedDenizen denizen) => OnUseDenizenTreasureKeeper.SafeInvoke(denizen.transform);
        /// <summary>
        /// Forwards the GameState and the previousBest score unchanged.
        /// </summary>
        public static void DispatchVictory(GameState gameState,int previousBest) => OnVictory.SafeInvoke(gameState,previousBest);
        public static void DispatchDefeat() => OnDefeat.SafeInvoke();
        /// <summary>
        /// Raises the field named IsLastCardOfDeck, which has no On prefix.
        /// </summary>
        public static void DispatchIsLastCardOfDeck() => IsLastCardOfDeck.SafeInvoke();
        /// <summary>
        /// Passes the object through untyped.
        /// </summary>
        public static void DispatchResumeGame(object gameState) => OnResumeGame.SafeInvoke(gameState);
        public static void DispatchCrossroadsMorphed(List<CardId> cardsToMorph, CardColor color) => OnCrossroadsMorphed.SafeInvoke(cardsToMorph,color);
        public static void DispatchShowDenizensFromDeck(List<CardId> cardIds) => OnShowDenizensFromDeck.SafeInvoke(cardIds);
        public static void DispatchPlay(CardId cardId) => OnPlay.SafeInvoke(cardId);
        public static void DispatchChoseWithCrossroadUnlock(bool choice, CardColor preferredColor) => OnChoseWithCrossroadUnlock.SafeInvoke(choice,preferredColor);
        /// <summary>
        /// unlockColor then matchColor. Both are CardColor, so callers must keep this order.
        /// </summary>
        public static void DispatchChoseWithDeckOniverseUnlock(CardColor unlockColor, CardColor matchColor) => OnChoseWithDeckOniverseUnlock.SafeInvoke(unlockColor,matchColor);
        public static void DispatchUnlockWithCrossroadConfirm(CardColor preferredColor) => OnUnlockWithCrossroadConfirm.SafeInvoke(preferredColor);
        public static void DispatchUnlockWithDeckOniverseConfirm(CardColor unlockColor, CardColor matchColor) => OnUnlockWithDeckOniverseConfirm.SafeInvoke(unlockColor,matchColor);
        public static void DispatchUnlockWithCrossroadReject() => OnUnlockWithCrossroadReject.SafeInvoke();
        public static void DispatchDiscard(CardId cardId) => OnDiscard.SafeInvoke(cardId);
        /// <summary>
        /// Forwards the preferred key color and the twin index, in that order.
        /// </summary>
        public static void DispatchUnlockChoice(CardColor preferredKeyColor, UnlockByKeyFakeTwinIndex twinIndex) => OnUnlockChoice.SafeInvoke(preferredKeyColor,twinIndex);
        /// <summary>
        /// Forwards choice, preferredColor and twinIndex in that order.
        /// </summary>
        public static void DispatchChoseDoorUnlock(bool choice, CardColor preferredColor, UnlockByKeyFakeTwinIndex twinIndex) => OnChoseDoorUnlock.SafeInvoke(choice,preferredColor,twinIndex);
        public static void DispatchProphecyDone() => OnProphecyDone.SafeInvoke();
        public static void DispatchProphecyReorder(List<CardId> cardIds) => OnProphecyReorder.SafeInvoke(cardIds);
        public static void DispatchIncantationDone() => OnIncantationDone.SafeInvoke();
        public static void DispatchIncantationReorder(List<CardId> cardIds) => OnIncantationReorder.SafeInvoke(cardIds);
        public static void DispatchSquirrelSpyingDone() => OnSquirrelSpyingDone.SafeInvoke();
        public static void DispatchSquirrelSpyingReorder(List<CardId> cardIds) => OnSquirrelSpyingReorder.SafeInvoke(cardIds);
        public static void DispatchHarpoonHuntingDone() => OnHarpoonHuntingDone.SafeInvoke();
        public static void DispatchHarpoonHuntingReorder(List<CardId> cardIds) => OnHarpoonHuntingReorder.SafeInvoke(cardIds);
        /// <summary>
        /// Three CardId arguments whose order (denizen to discard, card to discard, card to
        /// restore) is checked only by matching names.
        /// </summary>
        public static void DispatchCyclobotExchange(CardId denizenIdToDiscard,CardId cardIdToDiscard, CardId cardIdToRestore) => OnCyclobotExchange.SafeInvoke(denizenIdToDiscard,cardIdToDiscard,cardIdToRestore);
        public static void DispatchKeepCardAsTreasure(CardId denizenId, CardId cardId) => OnKeepCardAsTreasure.SafeInvoke(denizenId, cardId);
        public static void DispatchRecalculateHandSlots(int amount) => OnRecalculateHandSlots.SafeInvoke(amount);
        public static void DispatchSelectKey() => OnSelectKey.SafeInvoke();
        public static void DispatchSelectDoor() => OnSelectDoor.SafeInvoke();
        public static void DispatchSelectHand() => OnSelectHand.SafeInvoke();
        public static void DispatchSelectDeck() => OnSelectDeck.SafeInvoke();
        public static void DispatchSelectMirror() => OnSelectMirror.SafeInvoke();
        public static void DispatchSelectRallyDenizen() => OnSelectRallyDenizen.SafeInvoke();
        public static void DispatchSelectDiscardDenizen() => OnSelectDiscardDenizen.SafeInvoke();
        public static void DispatchRallyDenizenWithCard(CardId cardId) => OnRallyDenizenWithCard.SafeInvoke(cardId);
        public static void DispatchRallyCard(CardId cardId) => OnRallyCard.SafeInvoke(cardId);
        public static void DispatchDiscardDenizen() => OnDiscardDenizen.SafeInvoke();
        public static void DispatchBackDiscardPile() => OnBackDiscardPile.SafeInvoke();
        public static void DispatchBackDenizensFromDeck() => OnBackDenizensFromDeck.SafeInvoke();
        public static void DispatchKillWithKey(CardId cardId) => OnKillWithKey.SafeInvoke(cardId);
        public static void DispatchKillWithDoor(CardId cardId) => OnKillWithDoor.SafeInvoke(cardId);
        public static void DispatchKillWithHand() => OnKillWithHand.SafeInvoke();
        public static void DispatchKillWithDeck() => OnKillWithDeck.SafeInvoke();
        public static void DispatchKillWithMirror(CardId cardId) => OnKillWithMirror.SafeInvoke(cardId);
        public static void DispatchEscape() => OnEscape.SafeInvoke();
        public static void DispatchBeginDrag(CardId cardId) => OnBeginDrag.SafeInvoke(cardId);
        public static void DispatchEndDrag(CardId cardId) => OnEndDrag.SafeInvoke(cardId);
        public static void DispatchExitGame() => OnExitGame.SafeInvoke();
        /// <summary>
        /// Sends an absolute count. The increment variant below sends only a bool.
        /// </summary>
        public static void DispatchDeckCount(int count) => OnDeckCount.SafeInvoke(count);
        public static void DispatchIncrementDeckCount(bool increment) => OnIncrementDeckCount.SafeInvoke(increment);
        public static void DispatchNightmareCount(int count) => OnNightmareCount.SafeInvoke(count);
        public static void DispatchIncrementNightmareCount(bool increment) => OnIncrementNightmareCount.SafeInvoke(increment);
        public static void DispatchShowDeadEndCount(bool show) => OnShowDeadEndCount.SafeInvoke(show);
        public static void DispatchDeadEndCount(int count) => OnDeadEndCount.SafeInvoke(count);
        public static void DispatchIncrementDeadEndCount(bool increment) => OnIncrementDeadEndCount.SafeInvoke(increment);
        public static void DispatchUpdateUnderDeck(int count) => OnUpdateUnderDeck.SafeInvoke(count);
        public static void DispatchGameIsUnwinnable() => OnGameIsUnwinnable.SafeInvoke();
        public static void DispatchIncreaseScore(int amount) => OnIncreaseScore.SafeInvoke(amount);
        /// <summary>
        /// animated defaults to false. For example, DispatchScoreCount(12) delivers (12, false).
        /// </summary>
        public static void DispatchScoreCount(int count, bool animated = false) => OnScoreCount.SafeInvoke(count, animated);
        /// <summary>
        /// isPreviousMessage defaults to false, so a plain call delivers (message, false).
        /// </summary>
        public static void DispatchTutorialMessage(string message, bool isPreviousMessage = false) => OnTutorialMessage.SafeInvoke(message,isPreviousMessage);
        /// <summary>
        /// Omitting index delivers (glow, null) to handlers.
        /// </summary>
        public static void DispatchShowGlow(GlowerType glow, int? index = null) => OnShowGlow.SafeInvoke(glow,index);
        public static void DispatchHideGlow() => OnHideGlow.SafeInvoke();
        /// <summary>
        /// Omitting ids delivers null, which per the field's summary targets all cards rather than
        /// a subset.
        /// </summary>
        public static void DispatchEnableCardsMovement(bool enable, List<CardId> ids = null) => OnEnableCardsMovement.SafeInvoke(enable,ids);
        /// <summary>
        /// Wraps the single id in a new one-element list, so handlers always get a non-empty list
        /// here. For example, DispatchEnableCardsMovement(false, id) delivers (false, [id]).
        /// </summary>
        public static void DispatchEnableCardsMovement(bool enable, CardId id) => OnEnableCardsMovement.SafeInvoke(enable,new List<CardId> {id});
        public static void DispatchEnableDiscardPile(bool enable) => OnEnableDiscardPile.SafeInvoke(enable);
        public static void DispatchEnableDiscardPileClick(bool enable) => OnEnableDiscardPileClick.SafeInvoke(enable);
        public static void DispatchEnableLabyrinth(bool enable) => OnEnableLabyrinth.SafeInvoke(enable);
        /// <summary>
        /// Forwards the card id and the message string unchanged.
        /// </summary>
        public static void DispatchAttachMessageToCard(CardId id, string msg) => OnAttachMessageToCard.SafeInvoke(id, msg);
        public static void DispatchDetachMessageFromCard(CardId id) => OnDetachMessageFromCard.SafeInvoke(id);
        public static void DispatchWindowAnimationDone() => OnWindowAnimationDone.SafeInvoke();
        public static void DispatchEnableNightmareComponents(bool enable) => OnEnableNightmareComponents.SafeInvoke(enable);
        public static void DispatchEnableUnlockDoorDragging(bool enable) => OnEnableUnlockDoorDragging.SafeInvoke(enable);
        public static void DispatchEnableProphecy(bool enable) => OnEnableProphecy.SafeInvoke(enable);
        public static void DispatchEnableDiscardBackArrow(bool enable) => OnEnableDiscardBackArrow.SafeInvoke(enable);
        /// <summary>
        /// Forwards a string id, not a bool.
        /// </summary>
        public static void DispatchEnablePreviousMessageButton(string id) => OnEnablePreviousMessageButton.SafeInvoke(id);
        /// <summary>
        /// Payload-free; raises OnTutorialIsDone.
        /// </summary>
        public static void DispatchTutorialIsDone() => OnTutorialIsDone.SafeInvoke();


    }
}
