/*
 * Runs one match of a card game as a per-frame state machine driven by the view through static
 * events. Start either restores a saved GameState or builds and shuffles a new one. Each Update
 * then reads the current FlowState: it draws cards, routes a drawn door, nightmare or denizen to
 * the view, and checks for victory or defeat. Handlers subscribed in Awake react to the player's
 * choices by changing m_gameState, sending events back to the view and setting the next FlowState,
 * most often InitialState so the draw loop resumes. The match is saved on quit, pause, exit and
 * right after a new game starts, and is never saved once it is won or lost.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using Common;
using Logic;
using Game.GameCommon;
using Game.EventHandlers;

namespace Game
{
    /// <summary>
    /// Owns the single GameState of the running match. Every rule change goes through that state,
    /// and every visible change is announced through GameEventManager dispatches.
    /// </summary>
    class GameManager : MonoBehaviour
    {
        /// <summary>
        /// Set by the first GameManager to awake. A later instance leaves it untouched, but Awake
        /// still subscribes that instance's handlers.
        /// </summary>
        public static GameManager Instance = null;
        /// <summary>
        /// Stays null until Start calls ResumeGame or InitGame, and becomes null again in
        /// OnDestroy. In the tutorial branch it is never set.
        /// </summary>
        private GameState m_gameState;

        /// <summary>
        /// Cleared when a key or glyph discard fills the prophecy, and set once Update's
        /// ProphecyState check has run, so that check runs once for each prophecy.
        /// </summary>
        private bool m_isAllDoorsVerified;
        /// <summary>
        /// Lets Update's unwinnable check fire at most once. It is reset by a play, a discard, an
        /// unlock or a rejected crossroad unlock, so the check runs again only after the position
        /// has changed.
        /// </summary>
        private bool m_lostDetectionDone;
        /// <summary>
        /// Nightmares left in the deck, sampled only when a match is loaded or created and used for
        /// the opening counter.
        /// </summary>
        private int m_nightmaresCount;
        /// <summary>
        /// Dead ends left in the deck, sampled only when a match is loaded or created and used for
        /// the opening counter.
        /// </summary>
        private int m_deadEndsCount;

        /// <summary>
        /// Read-only access to the live match state for other components.
        /// </summary>
        public GameState GameState
        {
            get
            {
                return m_gameState;
            }
        }

        /// <summary>
        /// Registers the singleton and subscribes every handler to its static event. Each
        /// subscription here has a matching unsubscription in OnDestroy, so a destroyed manager is
        /// not called through the static events.
        /// </summary>
        private void Awake()
        {
            if (Instance == null)
            {
                Instance = this;
            }

            GameEventManager.OnPlay += OnPlayReceived;
            GameEventManager.OnUnlockWithCrossroadConfirm += OnUnlockWithCrossroadConfirmReceived;
            GameEventManager.OnUnlockWithCrossroadReject += OnUnlockWithCrossroadRejectReceived;
            GameEventManager.OnUnlockWithDeckOniverseConfirm += OnUnlockWithDeckOniverseConfirmReceived;
            GameEventManager.OnDiscard += OnDiscardReceived;
            GameEventManager.OnUnlockChoice += OnUnlockChoiceReceived;
            GameEventManager.OnProphecyReorder += OnProphecyReorderReceived;
            GameEventManager.OnIncantationReorder += OnIncantationReorderReceived;
            GameEventManager.OnSquirrelSpyingReorder += OnSquirrelSpyingReorderReceived;
            GameEventManager.OnHarpoonHuntingReorder += OnHarpoonHuntingReorderReceived;
            GameEventManager.OnKillWithKey += OnKillWithKeyReceived;
            GameEventManager.OnKillWithDoor += OnKillWithDoorReceived;
            GameEventManager.OnKillWithHand += OnKillWithHandReceived;
            GameEventManager.OnKillWithDeck += OnKillWithDeckReceived;
            GameEventManager.OnKillWithMirror += OnKillWithMirrorReceived;
            GameEventManager.OnRallyDenizenWithCard += OnRallyDenizenWithCardReceived;
            GameEventManager.OnDiscardDenizen += OnDiscardDenizenReceived;
            GameEventManager.OnUseDenizenHammerBird += OnUseDenizenHammerBirdReceived;
            GameEventManager.OnUseDenizenSquirrelSpies += OnUseDenizenSquirrelSpiesReceived;
            GameEventManager.OnUseDenizenHarpoonHunter += OnUseDenizenHarpoonHunterReceived;
            GameEventManager.OnUseDenizenArchitect += OnUseDenizenArchitectReceived;
            GameEventManager.OnEscape += OnEscapeReceived;
            GameEventManager.OnGetDiscardPile += OnGetDiscardPileReceived;
            GameEventManager.OnGetCyclobotPile += OnGetCyclobotPileReceived;
            GameEventManager.OnCyclobotExchange += OnCyclobotExchangeReceived;
            GameEventManager.OnKeepCardAsTreasure += OnKeepCardAsTreasureReceived;
            GameEventManager.OnGetRalliedDenizens += OnGetRalliedDenizensReceived;
            GameEventManager.OnExitGame += OnExitGameReceived;
            GameEventManager.OnIncreaseScore += OnIncreaseScoreReceived;
        }

        /// <summary>
        /// Chooses among three starts: a tutorial hands control to a TutorialManager, a saved game
        /// is resumed, and otherwise a new game begins. Card ids are reset first, so ids for this
        /// match start over before any card is loaded or created.
        /// </summary>
        void Start()
        {
            Card.ResetIds();

            GameState state = null;

            if (GameSettings.Instance.IsTutorial)
            {
                // Destroy(this) removes only this component, so OnDestroy runs and unsubscribes
                // it. The tutorial component then lives on the same GameObject under the new name.
                this.gameObject.name = "TutorialManager";
                this.gameObject.AddComponent<TutorialManager>();
                Destroy(this);
            } else
            {
                // A null result means there is no saved match, and a fresh one is created instead.
                state = SaveLoadGame.LoadGame();

                if (state != null)
                {
                    ResumeGame(state);
                }
                else
                {
                    InitGame();
                }
            }

            // Runs on every branch, tutorial included, so the view knows whether to show the
            // dead-end counter.
            GameEventManager.DispatchShowDeadEndCount(GameSettings.Instance.IsCrossroadsGame);
        }

        /// <summary>
        /// Undoes Awake and wipes the match fields and card ids. Instance is cleared only if it
        /// points at this object, so destroying a second manager does not drop the first one's
        /// reference.
        /// </summary>
        private void OnDestroy()
        {
            GameEventManager.OnPlay -= OnPlayReceived;
            GameEventManager.OnUnlockWithCrossroadConfirm -= OnUnlockWithCrossroadConfirmReceived;
            GameEventManager.OnUnlockWithCrossroadReject -= OnUnlockWithCrossroadRejectReceived;
            GameEventManager.OnUnlockWithDeckOniverseConfirm -= OnUnlockWithDeckOniverseConfirmReceived;
            GameEventManager.OnDiscard -= OnDiscardReceived;
            GameEventManager.OnUnlockChoice -= OnUnlockChoiceReceived;
            GameEventManager.OnProphecyReorder -= OnProphecyReorderReceived;
            GameEventManager.OnIncantationReorder -= OnIncantationReorderReceived;
            GameEventManager.OnSquirrelSpyingReorder -= OnSquirrelSpyingReorderReceived;
            GameEventManager.OnHarpoonHuntingReorder -= OnHarpoonHuntingReorderReceived;
            GameEventManager.OnKillWithKey -= OnKillWithKeyReceived;
            GameEventManager.OnKillWithDoor -= OnKillWithDoorReceived;
            GameEventManager.OnKillWithHand -= OnKillWithHandReceived;
            GameEventManager.OnKillWithDeck -= OnKillWithDeckReceived;
            GameEventManager.OnKillWithMirror -= OnKillWithMirrorReceived;
            GameEventManager.OnRallyDenizenWithCard -= OnRallyDenizenWithCardReceived;
            GameEventManager.OnDiscardDenizen -= OnDiscardDenizenReceived;
            GameEventManager.OnUseDenizenHammerBird -= OnUseDenizenHammerBirdReceived;
            GameEventManager.OnUseDenizenSquirrelSpies -= OnUseDenizenSquirrelSpiesReceived;
            GameEventManager.OnUseDenizenHarpoonHunter -= OnUseDenizenHarpoonHunterReceived;
            GameEventManager.OnUseDenizenArchitect -= OnUseDenizenArchitectReceived;
            GameEventManager.OnEscape -= OnEscapeReceived;
            GameEventManager.OnGetDiscardPile -= OnGetDiscardPileReceived;
            GameEventManager.OnGetCyclobotPile -= OnGetCyclobotPileReceived;
            GameEventManager.OnCyclobotExchange -= OnCyclobotExchangeReceived;
            GameEventManager.OnKeepCardAsTreasure -= OnKeepCardAsTreasureReceived;
            GameEventManager.OnGetRalliedDenizens -= OnGetRalliedDenizensReceived;
            GameEventManager.OnExitGame -= OnExitGameReceived;
            GameEventManager.OnIncreaseScore -= OnIncreaseScoreReceived;

            m_gameState = null;
            m_nightmaresCount = 0;
            m_deadEndsCount = 0;
            Card.ResetIds();
            if (Instance == this)
            {
                Instance = null;
            }
        }

        /// <summary>
        /// Saves the match if the app closes in the middle of a game.
        /// </summary>
        private void OnApplicationQuit()
        {
            SaveGame();
        }

        /// <summary>
        /// Saves the match when the app is paused. SaveGame skips finished or missing matches.
        /// </summary>
        private void OnApplicationPause()
        {
            SaveGame();
        }

        /// <summary>
        /// Writes the state only for a match still in progress. EndGame clears the save before
        /// setting VictoryState or DefeatState, and this check keeps a finished match from being
        /// written back.
        /// </summary>
        private void SaveGame()
        {
            if (m_gameState != null && m_gameState.Flow != FlowState.VictoryState && m_gameState.Flow != FlowState.DefeatState)
            {
                SaveLoadGame.SaveGame(m_gameState);
            }
        }

        /// <summary>
        /// Restores a saved match. The mode flags are copied back into GameSettings, which later
        /// code such as EndGame and Update reads instead of the state. Every counter is then
        /// re-sent to the view before the state itself.
        /// </summary>
        private void ResumeGame(GameState state)
        {
            m_gameState = state;

            GameSettings.Instance.MatchID = m_gameState.MatchID;
            GameSettings.Instance.IsGlyphGame = m_gameState.IsGlyphGame;
            GameSettings.Instance.IsCrossroadsGame = m_gameState.IsCrossroadsGame;
            GameSettings.Instance.IsIntersectionGame = m_gameState.IsIntersectionGame;
            GameSettings.Instance.IsOniverseGame = m_gameState.IsOniverseGame;
            GameSettings.Instance.IsScoreAttack = m_gameState.IsScoreAttack;
            GameSettings.Instance.IsTutorialFreePlay = m_gameState.IsTutorialFreePlay;

            // A save taken while the view was reordering drawn cards may have an empty deck. In
            // that case the view is told again that the deck is used up.
            if (m_gameState.Flow == FlowState.ProphecyState ||
                m_gameState.Flow == FlowState.IncantationState ||
                m_gameState.Flow == FlowState.SquirrelSpyingState ||
                m_gameState.Flow == FlowState.HarpoonHuntingState)
            {
                if (m_gameState.Deck.Count() <= 0)
                {
                    GameEventManager.DispatchIsLastCardOfDeck();
                }
            }

            GameEventManager.DispatchScoreCount(m_gameState.Score);

            m_nightmaresCount = m_gameState.Deck.CountNightmares();
            m_deadEndsCount = m_gameState.Deck.CountDeadEnds();

            // While a drawn door waits for the key choice, it sits outside both deck and prophecy,
            // so one is added to keep the shown deck count equal to the cards still to come.
            int i_DrawnCardsNum = m_gameState.Flow == FlowState.UnlockDoorState ?
                                    1 :
                                    0;
            // Example: 20 cards in the deck, 5 in the prophecy and a door waiting for a key choice
            // give a shown count of 26.
            GameEventManager.DispatchDeckCount(m_gameState.Deck.Count() + m_gameState.Prophecy.Count + i_DrawnCardsNum);
            // Nightmares set aside in the prophecy still count as to come, so they are added to
            // the deck's own count.
            GameEventManager.DispatchNightmareCount(m_nightmaresCount + m_gameState.NightmareInProphecyCount());
            GameEventManager.DispatchDeadEndCount(m_deadEndsCount + m_gameState.DeadEndInProphecyCount());

            // Sent last, after every counter, so the view rebuilds the match with its counters
            // already set.
            GameEventManager.DispatchResumeGame(m_gameState);
        }

        /// <summary>
        /// Builds a new match from the current GameSettings. The counters are sent before the
        /// shuffle, which does not change them. The opening hand is then dealt and sent to the
        /// view, the flow enters InitialState, and the new match is saved at once.
        /// </summary>
        private void InitGame()
        {
            m_gameState = new GameState(GameSettings.Instance.MatchID, 
                                        false, 
                                        GameSettings.Instance.IsTutorialFreePlay, 
                                        GameSettings.Instance.IsGlyphGame,
                                        GameSettings.Instance.IsCrossroadsGame,
                                        GameSettings.Instance.IsIntersectionGame,
                                        GameSettings.Instance.IsOniverseGame,
                                        GameSettings.Instance.IsScoreAttack);

            GameEventManager.DispatchScoreCount(m_gameState.Score);

            m_nightmaresCount = m_gameState.Deck.CountNightmares();
            m_deadEndsCount = m_gameState.Deck.CountDeadEnds();
            GameEventManager.DispatchDeckCount(m_gameState.Deck.Count() + m_gameState.Prophecy.Count);
            GameEventManager.DispatchNightmareCount(m_nightmaresCount + m_gameState.NightmareInProphecyCount());
            GameEventManager.DispatchDeadEndCount(m_deadEndsCount + m_gameState.DeadEndInProphecyCount());

            // The deck is shuffled before InitialDraw, so the opening hand comes from the shuffled
            // order.
            m_gameState.Deck.Shuffle();
            GameEventManager.DispatchDrawHand(m_gameState.InitialDraw());
            m_gameState.SetFlow(FlowState.InitialState);

            SaveGame();
        }

        /// <summary>
        /// Settles a finished match. A win checks each achievement against the counters in
        /// AchievementsHelpfulData, records statistics and analytics, and ends in VictoryState. A
        /// loss records a defeat. Both paths flag the session as completed and delete the save, and
        /// the final flow makes Update stop drawing and counting time.
        /// </summary>
        public void EndGame(bool won)
        {
            if (won)
            {
                Debug.Log("You Won!");

                //Common acheivements
                AchievementsManager.Instance.UnlockAchievement(AchievementType.WinGame);
                AchievementsManager.Instance.IncrementAchievement(AchievementType.WinGamesLvl1, 1);
                AchievementsManager.Instance.IncrementAchievement(AchievementType.WinGamesLvl2, 1);
                AchievementsManager.Instance.IncrementAchievement(AchievementType.WinGamesLvl3, 1);
                //End common acheivements
                
                if (m_gameState.IsIntersectionGame)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.WinIntersection);
                }

                // Unlocked when 15 or more cards are still in the deck at the moment of victory.
                if (m_gameState.Deck.Count() >= 15)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.SpareCards);
                }

                // The nightmare thresholds overlap: a win with 0 triggered nightmares unlocks both
                // FewNightmares and NoNightmares, and a win with 10 or more unlocks only
                // TriggerNightmares.
                if (m_gameState.AchievementsHelpfulData.TriggeredNighmares >= 10)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.TriggerNightmares);
                }

                if (m_gameState.AchievementsHelpfulData.TriggeredNighmares <= 5)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.FewNightmares);
                }

                if (m_gameState.AchievementsHelpfulData.TriggeredNighmares == 0)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NoNightmares);
                }

                // Only counts in glyph games where no glyph discard ever started an incantation.
                if (m_gameState.IsGlyphGame && !m_gameState.AchievementsHelpfulData.IncantationTriggered)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NoGlyphs);
                }

                // These two bounds cannot both hold. A total of 12 or less unlocks FewCardsFed, 36
                // or more unlocks FeedManyCards, and anything between unlocks neither.
                if (m_gameState.AchievementsHelpfulData.CardsFedToNightmares <= 12)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.FewCardsFed);
                }

                if (m_gameState.AchievementsHelpfulData.CardsFedToNightmares >= 36)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.FeedManyCards);
                }

                if (m_gameState.AchievementsHelpfulData.ManuallyDiscardedCards == 0)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NoDiscards);
                }

                // Only crossroads games count, and only if the player never escaped.
                if (m_gameState.IsCrossroadsGame && m_gameState.AchievementsHelpfulData.Escapes == 0)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NoEscape);
                }

                // Requires exactly 10 escaped dead ends, as summed in OnEscapeReceived.
                if (m_gameState.AchievementsHelpfulData.EscapedDeadEnds == 10)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllDeadEndsEscaped);
                }

                // Every nightmare must have been resolved only with doors: no deck, hand, key or
                // mirror resolutions.
                if (m_gameState.AchievementsHelpfulData.ResolvedWithDoor &&
                    !m_gameState.AchievementsHelpfulData.ResolvedWithDeck &&
                    !m_gameState.AchievementsHelpfulData.ResolvedWithHand &&
                    !m_gameState.AchievementsHelpfulData.ResolvedWithKey &&
                    !m_gameState.AchievementsHelpfulData.ResolvedWithMirror)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.ResolveOnlyDoors);
                }

                // Requires all four basic ways of resolving a nightmare. The mirror is required
                // only in Oniverse games.
                if (m_gameState.AchievementsHelpfulData.ResolvedWithDoor &&
                    m_gameState.AchievementsHelpfulData.ResolvedWithDeck &&
                    m_gameState.AchievementsHelpfulData.ResolvedWithHand &&
                    m_gameState.AchievementsHelpfulData.ResolvedWithKey &&
                    (!m_gameState.IsOniverseGame || m_gameState.AchievementsHelpfulData.ResolvedWithMirror))
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NightmareWays);
                }

                if (m_gameState.AchievementsHelpfulData.RedOpenedFirst)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllRedDoors);
                }

                if (m_gameState.AchievementsHelpfulData.GreenOpenedFirst)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllGreenDoors);
                }

                if (m_gameState.AchievementsHelpfulData.BlueOpenedFirst)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllBlueDoors);
                }

                if (m_gameState.AchievementsHelpfulData.BrownOpenedFirst)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllBrownDoors);
                }

                if (m_gameState.AchievementsHelpfulData.AllColorsOpenedFirst)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllColorsFirst);
                }

                if (m_gameState.AchievementsHelpfulData.SetNighmareNext)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NextNightmare);
                }

                // The number of doors a full win needs: 8, plus 4 in glyph games, plus 1 in
                // Oniverse games. Example: glyph and Oniverse together give 13. Update uses the
                // same sum as its victory condition.
                int i_expectedDoorsOpenedWithKey = 8;
                if (GameSettings.Instance.IsGlyphGame)
                {
                    i_expectedDoorsOpenedWithKey += 4;
                }
                if (GameSettings.Instance.IsOniverseGame)
                {
                    i_expectedDoorsOpenedWithKey++;
                }

                // Exact equality: every door needed for the win must have been opened with a key.
                if (m_gameState.AchievementsHelpfulData.OpenedWithKey == i_expectedDoorsOpenedWithKey)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllKeys);
                }

                // The same door total as above, checked against doors opened by a labyrinth
                // sequence.
                int expectedDoorsOpenedWithSequence = 8;
                if (GameSettings.Instance.IsGlyphGame)
                {
                    expectedDoorsOpenedWithSequence += 4;
                }
                if (GameSettings.Instance.IsOniverseGame)
                {
                    expectedDoorsOpenedWithSequence++;
                }

                if (m_gameState.AchievementsHelpfulData.OpenedWithSequence == expectedDoorsOpenedWithSequence)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.AllSequences);
                }

                if (m_gameState.CheckFullCombo())
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.FullCombo);
                }
                // Eight or more glyphs in the labyrinth unlock PlayAllGlyphs.
                if (m_gameState.GetGlyphsInLabirynth().Count >= 8)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.PlayAllGlyphs);
                }
                // In Oniverse games, zero rallies and eight or more rallies each unlock their own
                // achievement.
                if (m_gameState.IsOniverseGame && m_gameState.AchievementsHelpfulData.Rallies == 0)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.NoRallies);
                }
                if (m_gameState.IsOniverseGame && m_gameState.AchievementsHelpfulData.Rallies >= 8)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.MaxDenizens);
                }
                // Only in crossroads games, and only when no nightmare or dead end is left in the
                // deck, the prophecy or (for dead ends) the hand.
                if (m_gameState.IsCrossroadsGame 
                    && m_gameState.Deck.CountNightmares() == 0 
                    && m_gameState.Deck.CountDeadEnds() == 0 
                    && m_gameState.Hand.CountDeadEnds() == 0
                    && m_gameState.NightmareInProphecyCount() == 0
                    && m_gameState.DeadEndInProphecyCount() == 0)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.DiscardAllNightmaresAndDeadEnds);
                }

                // The best score is read before UpdateStatistics records this match. This lets the
                // view compare the new score with the previous best.
                GameEventManager.DispatchVictory(m_gameState, UserStatistics.GetBestScore());
                UserStatistics.UpdateStatistics(m_gameState.GetFinalScore(),
                                                true,
                                                m_gameState.Deck.Count(),
                                                m_gameState.IsGlyphGame,
                                                m_gameState.IsCrossroadsGame,
                                                m_gameState.IsIntersectionGame,
                                                m_gameState.IsOniverseGame);
                AmplitudeOnirim.SendMatchStop("victory",
                                              GameSettings.Instance.MatchID,
                                              GameSettings.Instance.IsGlyphGame,
                                              GameSettings.Instance.IsCrossroadsGame,
                                              GameSettings.Instance.IsIntersectionGame,
                                              GameSettings.Instance.IsOniverseGame,
                                              GameSettings.Instance.IsScoreAttack);

                m_gameState.SetFlow(FlowState.VictoryState);
            }
            else
            {
                Debug.Log("Game Over...");
                AchievementsManager.Instance.IncrementAchievement(AchievementType.Lose, 1);

                GameEventManager.DispatchDefeat();
                // A defeat is recorded with zero score, zero cards left and no mode flags.
                UserStatistics.UpdateStatistics(0, false, 0, false, false, false, false);
                AmplitudeOnirim.SendMatchStop("defeat",
                                              GameSettings.Instance.MatchID,
                                              GameSettings.Instance.IsGlyphGame,
                                              GameSettings.Instance.IsCrossroadsGame,
                                              GameSettings.Instance.IsIntersectionGame,
                                              GameSettings.Instance.IsOniverseGame,
                                              GameSettings.Instance.IsScoreAttack);
                m_gameState.SetFlow(FlowState.DefeatState);
            }

            // These globals tell whichever screen comes next that a session just ended and how.
            Global.GameSessionJustCompleted = true;
            Global.GameSessionJustWon = won;
            // The save is removed, so the next Start begins a new match instead of resuming a
            // finished one.
            SaveLoadGame.ClearGame();
        }

        /// <summary>
        /// Drives the match one step per frame. The first switch acts on the current flow; waiting
        /// states do nothing, because their progress comes from the event handlers. The second
        /// switch adds play time for every flow except Defeat, Victory and Begin.
        /// </summary>
        void Update()
        {
            switch (m_gameState.Flow)
            {
                // The main loop. First check for victory. If the hand has no pending card, either
                // refill it one card per frame or, once it is full, return limbo cards to the
                // deck. If the hand has a pending card from a draw, route it to the matching
                // choice.
                case FlowState.InitialState:
                    int i_expectedDoorsOpenedWithKey = 8;
                    if (GameSettings.Instance.IsGlyphGame)
                    {
                        i_expectedDoorsOpenedWithKey += 4;
                    }
                    if (GameSettings.Instance.IsOniverseGame)
                    {
                        i_expectedDoorsOpenedWithKey++;
                    }

                    // Uses the same door total as EndGame. Example: a base game ends in victory on
                    // the frame the eighth door appears in OpenedDoors.
                    if (m_gameState.OpenedDoors.Count >= i_expectedDoorsOpenedWithKey)
                    {
                        EndGame(true);
                    }
                    else
                    {
                        // IsValid being false means the last draw left a card in hand that must be
                        // resolved. GetInvalidCard returns that card in the branches below.
                        if (m_gameState.Hand.IsValid())
                        {
                            if (m_gameState.Hand.IsFull())
                            {
                                // Limbo cards go back into the deck only once the hand is full.
                                // One AddLimboInDeck event is sent per card moved, so the view can
                                // count them.
                                if (!m_gameState.IsLimboEmpty())
                                {
                                    int amount = m_gameState.AddLimboInDeck();

                                    for (int i = 0; i < amount; i++)
                                    {
                                        GameEventManager.DispatchAddLimboInDeck();
                                    }

                                    m_gameState.Deck.Shuffle();

                                    // A shuffle animation is only shown when there are at least
                                    // two cards to shuffle.
                                    if (m_gameState.Deck.Count() >= 2)
                                    {
                                        GameEventManager.DispatchShuffleDeck();
                                    }
                                }
                                else
                                {
                                    // With an empty limbo and a full hand, the optional lost
                                    // detection may warn that the match can no longer be won. It
                                    // runs once until a later action resets m_lostDetectionDone.
                                    if (UserPreferences.GetLostDetection() && !m_lostDetectionDone)
                                    {
                                        if (!m_gameState.IsGameStillWinnable())
                                        {
                                            GameEventManager.DispatchGameIsUnwinnable();
                                        }
                                        m_lostDetectionDone = true;
                                    }
                                }
                            } else
                            {
                                // Draws one card per frame until the hand is full or a drawn card
                                // makes it invalid.
                                TryToDrawCard();
                            }
                        }
                        else
                        {
                            // The pending card may have been the last one in the deck. The view is
                            // told before the card is resolved.
                            if (m_gameState.Deck.IsEmpty())
                            {
                                GameEventManager.DispatchIsLastCardOfDeck();
                            }

                            if (m_gameState.Hand.HasDoor())
                            {
                                // If some key can open the drawn door, four color sets go to the
                                // view: normal and treasured keys, each with and without a
                                // chromatic substitute. The flow then waits in UnlockDoorState for
                                // OnUnlockChoiceReceived. A door no key can open goes straight to
                                // limbo.
                                if (m_gameState.CanUnlockDoorByKey())
                                {
                                    CardId id = m_gameState.Hand.GetInvalidCard().ID;
                                    UnlockChoiceColors uCC = new UnlockChoiceColors();
                                    uCC.unlockableColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(id, HandSlots.SlotType.Standard);
                                    uCC.treasuredColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(id, HandSlots.SlotType.Treasure);
                                    uCC.chromaticColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(id, HandSlots.SlotType.Standard, true);
                                    uCC.treasuredChromaticColors = m_gameState.GetColorsOfKeysThatCanUnlockDoor(id, HandSlots.SlotType.Treasure, true);
                                    GameEventManager.DispatchChooseToUnlock(id, uCC);
                                    m_gameState.SetFlow(FlowState.UnlockDoorState);
                                }
                                else
                                {
                                    SendDoorToLimbo();
                                }
                            }
                            else
                            {
                                if (m_gameState.Hand.HasNightmare())
                                {
                                    CardId nightmareID = m_gameState.Hand.GetInvalidCard().ID;

                                    // A resolvable nightmare is shown together with five flags.
                                    // The flags are positional in this order: key in hand, some
                                    // door opened, at least 5 cards in the deck, hand not empty,
                                    // mirror rallied. If the nightmare cannot be resolved at all,
                                    // the match is lost.
                                    if (m_gameState.CanResolveNightmare())
                                    {
                                        GameEventManager.DispatchDraw(nightmareID);

                                        //Envía los datos de que elementos se pueden mover la pesadilla
                                        List<bool> conditions = new List<bool>();

                                        conditions.Add(m_gameState.Hand.HasKey());
                                        conditions.Add(m_gameState.OpenedDoors.Count > 0);
                                        // Five cards matches the count OnKillWithDeckReceived
                                        // discards from the top of the deck.
                                        conditions.Add(m_gameState.Deck.Count() >= 5);
                                        conditions.Add(!m_gameState.Hand.IsEmpty(true, true));
                                        conditions.Add(m_gameState.HasMirrorRallied());

                                        GameEventManager.DispatchNightmareDrawn(nightmareID, conditions, m_gameState.IsOniverseGame);
                                        m_gameState.SetFlow(FlowState.NightmareState);
                                    }
                                    else
                                    {
                                        EndGame(false);
                                    }

                                }
                                else
                                {
                                    // A drawn denizen is shown with whether the hand holds a
                                    // location that could pay for it. The flow then waits in
                                    // RallyState for the rally or discard event.
                                    if (m_gameState.Hand.HasDenizen())
                                    {
                                        CardId denizenID = m_gameState.Hand.GetInvalidCard().ID;
                                        GameEventManager.DispatchDraw(denizenID);
                                        GameEventManager.DispatchDenizenDrawn(denizenID, m_gameState.Hand.HasSacrificableLocation());
                                        m_gameState.SetFlow(FlowState.RallyState);
                                    }
                                }
                            }
                        }
                    }
                    break;

                // Defeat if the prophecy holds no location and no dream. The loop stops at the
                // first such card. If it reaches the last card without one, the match is lost.
                // Example: a prophecy of door, nightmare, door hits the last-card test and ends
                // the game. An empty prophecy never enters the loop, so it does not lose.
                case FlowState.ProphecyState: // Prophecy verification

                    if (!m_isAllDoorsVerified)
                    {
                        foreach (Card card in m_gameState.Prophecy)
                        {
                            if (card.IsLocation() || card.IsDream())
                            {
                                break;
                            }
                            else
                            {
                                if (card == m_gameState.Prophecy[m_gameState.Prophecy.Count - 1])
                                {
                                    EndGame(false);
                                }
                            }
                        }
                        // Set even after a defeat, so this check does not repeat on later frames.
                        m_isAllDoorsVerified = true;
                    }
                    break;

                // Refills the hand after it was thrown away, either to resolve a nightmare or by
                // escaping. Here a card that makes the hand invalid is not resolved; it goes
                // straight to limbo. Once the hand is full, the normal loop resumes in
                // InitialState.
                case FlowState.FillHandState: // Situación de draw despues de usar la muerte
                    if (m_gameState.Hand.IsValid())
                    {
                        if (!m_gameState.Hand.IsFull())
                        {
                            TryToDrawCard();
                        }
                        else
                        {
                            m_gameState.SetFlow(FlowState.InitialState);
                        }
                    }
                    else
                    {
                        // SendCardToLimbo keeps the flow in FillHandState, so drawing continues
                        // next frame.
                        SendCardToLimbo();
                    }
                    break;

                // The states below wait for view events; their next flow is set by the matching
                // handler.
                case FlowState.BeginState: // Set this state if needed
                    break;

                case FlowState.DefeatState: // Set this state if needed
                    break;

                case FlowState.VictoryState: // Set this state if needed
                    break;

                case FlowState.UnknownState: // Set this state if needed
                    break;

                case FlowState.IncantationState: // Situación de draw despues de usar el hechizo
                    break;

                case FlowState.UnlockDoorWithCrossroadsState: // Situación de espera para usar la carta al unlock with crossroad
                    break;

                case FlowState.UnlockDoorWithDeckOniverseState: // Situación de espera para usar la carta al unlock with deck oniverse
                    break;

                case FlowState.RallyState:
                    // Nada que hacer. Todo mediante el evento DiscardDenizen
                    break;

                default:
                    break;
            }

            // Play time stops in finished matches and in BeginState.
            switch (m_gameState.Flow)
            {
                case FlowState.DefeatState:
                case FlowState.VictoryState:
                case FlowState.BeginState:
                    break;
                default:
                    m_gameState.IncreaseTime(Time.deltaTime);
                    break;
            }
        }

        /// <summary>
        /// Draws one card for the loops in Update. An empty deck at this point loses the match.
        /// Exactly one card left triggers the last-card notice before that card is drawn.
        /// </summary>
        private void TryToDrawCard()
        {
            if (!m_gameState.Deck.IsEmpty())
            {
                if (m_gameState.Deck.Count() == 1)
                {
                    GameEventManager.DispatchIsLastCardOfDeck();
                }

                Card card = m_gameState.DrawCard();

                // Every drawn nightmare is counted for the end-of-game nightmare achievements,
                // including those drawn while refilling.
                if (CardHelper.IsNightmare(card.ID))
                {
                    m_gameState.AchievementsHelpfulData.TriggeredNighmares++;
                }

                // The draw is shown here outside InitialState, for locations, and when the hand's
                // door cannot be opened by key. In the other InitialState cases, Update shows the
                // card itself through DispatchDraw or DispatchChooseToUnlock.
                if (m_gameState.Flow != FlowState.InitialState || card.IsLocation() || (m_gameState.Hand.HasDoor() && !m_gameState.CanUnlockDoorByKey()))
                {
                    GameEventManager.DispatchDraw(card.ID);
                }
            }
            else
            {
                EndGame(false);
            }
        }

        /// <summary>
        /// Plays a card into the labyrinth and checks for a third card in a row. With no crossroad
        /// among the top three, a door is unlocked at once or through the Oniverse choice. With one
        /// or more crossroads, the player is asked first. Each play resets lost detection and
        /// advances Turn, which the treasure achievements compare against.
        /// </summary>
        public void OnPlayReceived(CardId id)
        {
            m_gameState.PlayCard(id);
            if (m_gameState.LabyrinthHasThirdCardInARow())
            {
                List<CardColor> threeMatchColors = m_gameState.GetMatchColors();
                int numCrossRoads = m_gameState.GetAmountOfCrossroadsFromTheTopThree();

                if (numCrossRoads == 0)
                {
                    // The choice path is taken in an Oniverse game until some Oniverse door is
                    // opened, and in any game while a ChromaticChaos denizen is rallied. Otherwise
                    // the door of the first match color is unlocked directly.
                    if (m_gameState.IsOniverseGame 
                        && m_gameState.OpenedDoors.Find(x => x.ID.Expansion == CardExpansion.Oniverse) == null)
                    {
                        UnlockDoorWithThreeCardsOniverse(threeMatchColors[0]);
                    }
                    else if (m_gameState.RalliedDenizens.Find(x => x.ID.Type == CardType.ChromaticChaos) == null)
                    {
                        UnlockDoorWithThreeCards(threeMatchColors[0]);
                    }
                    else
                    {
                        UnlockDoorWithThreeCardsOniverse(threeMatchColors[0]);
                    }
                }
                else
                {
                    // Three crossroads in a row earn SequenceOfCrossroads before the player
                    // chooses.
                    if (numCrossRoads == 3)
                    {
                        AchievementsManager.Instance.UnlockAchievement(AchievementType.SequenceOfCrossroads);
                    }

                    // The flow waits until the Confirm or Reject crossroad handler answers.
                    GameEventManager.DispatchChooseToUnlockWithCrossroad(m_gameState.GetThreeCardsFromTheTop(), m_gameState.GetMatchColors());
                    m_gameState.SetFlow(FlowState.UnlockDoorWithCrossroadsState);
                }
            }
            m_lostDetectionDone = false;
            m_gameState.Turn++;
        }

        /// <summary>
        /// Sends the top three cards, the preferred color and its chromatic companions to the view.
        /// It then waits until OnUnlockWithDeckOniverseConfirmReceived returns the chosen unlock
        /// and match colors.
        /// </summary>
        private void UnlockDoorWithThreeCardsOniverse(CardColor preferredColor)
        {
            GameEventManager.DispatchChooseToUnlockWithDeckOniverse(m_gameState.GetThreeCardsFromTheTop(), preferredColor, m_gameState.GetChromaticColorBuddies(preferredColor));
            m_gameState.SetFlow(FlowState.UnlockDoorWithDeckOniverseState);
        }

        /// <summary>
        /// Handles the player confirming a crossroad sequence. In an Oniverse game with no Oniverse
        /// door opened yet, it goes through the Oniverse choice. In every other case the door of
        /// the chosen color is unlocked directly.
        /// </summary>
        public void OnUnlockWithCrossroadConfirmReceived(CardColor preferredColor)
        {
            if (m_gameState.IsOniverseGame)
            {
                if (m_gameState.IsOniverseGame && m_gameState.OpenedDoors.Find(x => x.ID.Expansion == CardExpansion.Oniverse) == null)
                {
                    UnlockDoorWithThreeCardsOniverse(preferredColor);
                }
                else
                {
                    UnlockDoorWithThreeCards(preferredColor);
                }
            }
            else
            {
                UnlockDoorWithThreeCards(preferredColor);
            }
        }

        /// <summary>
        /// The two colors may differ. In that case UnlockDoorWithThreeCards consumes the
        /// ChromaticChaos denizen.
        /// </summary>
        public void OnUnlockWithDeckOniverseConfirmReceived(CardColor unlockColor, CardColor matchColor)
        {
            UnlockDoorWithThreeCards(unlockColor, matchColor);
        }

        /// <summary>
        /// Passing the same color twice means no chromatic substitution, so no denizen is used up.
        /// </summary>
        private void UnlockDoorWithThreeCards(CardColor preferredColor)
        {
            UnlockDoorWithThreeCards(preferredColor, preferredColor);
        }

        /// <summary>
        /// Finishes a labyrinth unlock. If a door of unlockColor is still available, it is taken
        /// and announced. Otherwise the top three cards score points instead. The deck is then
        /// shuffled and the flow returns to InitialState.
        /// </summary>
        private void UnlockDoorWithThreeCards(CardColor unlockColor, CardColor matchColor)
        {
            bool bFirstUnlockFromDeck = false;

            if (m_gameState.CanUnlockDoorOfSpecificColorByLabyrinth(unlockColor))
            {
                Card card = m_gameState.UnlockDoorByLabyrinth(unlockColor, matchColor);

                if (m_gameState.Deck.IsEmpty())
                {
                    GameEventManager.DispatchIsLastCardOfDeck();
                }
                
                GameEventManager.DispatchUnlockFromDeck(card.ID);

                // FirstUnlockFromDeck is stored in the state, so it survives saves. The local flag
                // is true only on the single call that sets it, and only that call shows the
                // denizens left in the deck.
                if (!m_gameState.FirstUnlockFromDeck)
                {
                    m_gameState.FirstUnlockFromDeck = bFirstUnlockFromDeck = true;
                }
            }
            else
            {
                // No door of that color is left, so the sequence is counted as matched and its
                // score is sent to the view.
                GameEventManager.DispatchIncreaseScore(m_gameState.ConsiderTopThreeCardsAsMatched(matchColor));
            }

            if (m_gameState.AreTopThreeSameSymbol())
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.ThreeSame);
            }

            m_gameState.Deck.Shuffle();

            // Differing colors mean a chromatic substitution, which consumes the ChromaticChaos
            // denizen. Example: unlock Red while matching Blue removes it. Unlock Crossroad while
            // matching Blue does not.
            if (unlockColor != matchColor && unlockColor != CardColor.Crossroad)
            {
                CardId chromaticCardId = new CardId(CardColor.None, CardType.ChromaticChaos);
                m_gameState.RemoveRalliedCard(chromaticCardId);
                UserStatistics.SetChromaticChaosUsed(true);
                UserStatistics.CheckDenizenAchievement();
                GameEventManager.DispatchDismissDenizen(chromaticCardId);
            }

            // Outside the tutorial, after the first door taken from the deck, lists each denizen
            // still in the deck for the view.
            if (m_gameState.Deck.Count() > 0 && !GameSettings.Instance.IsTutorial && bFirstUnlockFromDeck)
            {
                List<CardId> denizensFromDeck = new List<CardId>();

                foreach (Card card in m_gameState.Deck.cardList)
                {
                    if (card.IsDenizen())
                    {
                        denizensFromDeck.Add(card.ID);
                    }
                }

                if (denizensFromDeck.Count > 0)
                {
                    GameEventManager.DispatchShowDenizensFromDeck(denizensFromDeck);
                }
            }

            // The deck was shuffled above. The animation is only shown for two or more cards.
            if (m_gameState.Deck.Count() >= 2)
            {
                GameEventManager.DispatchShuffleDeck();
            }

            m_gameState.SetFlow(FlowState.InitialState);
            m_lostDetectionDone = false;
        }

        /// <summary>
        /// Declining the crossroad unlock leaves the labyrinth as it is and resumes the main loop.
        /// </summary>
        public void OnUnlockWithCrossroadRejectReceived()
        {
            m_gameState.SetFlow(FlowState.InitialState);
            m_lostDetectionDone = false;
        }

        /// <summary>
        /// Discards a card from hand at the player's request. This is ignored while a nightmare or
        /// denizen waits, yet Turn still advances. A key starts a prophecy of up to five top cards.
        /// A glyph starts an incantation in the same way.
        /// </summary>
        public void OnDiscardReceived(CardId id)
        {
            if (m_gameState.Flow != FlowState.NightmareState && m_gameState.Flow != FlowState.RallyState)
            {
                Card card = m_gameState.DiscardCard(id);
                // Treasure order is fixed and slot count re-sent after every removal, so the
                // view's slots match the hand.
                m_gameState.Hand.EnsureTreasuresOrder();

                GameEventManager.DispatchRecalculateHandSlots(m_gameState.Hand.CountMax());

                m_gameState.AchievementsHelpfulData.ManuallyDiscardedCards++;

                if (card.IsKey())
                {
                    List<CardId> cardIdList = new List<CardId>();
                    List<Card> discardCardList = new List<Card>();

                    int numCardInDeck = m_gameState.Deck.Count();

                    // Up to five cards are taken from the top of the deck. Example: with 5 cards,
                    // DrawTop5Cards empties the deck. With 3, all 3 are taken.
                    if (numCardInDeck >= 5)
                    {
                        discardCardList = m_gameState.Deck.DrawTop5Cards();
                    }
                    else
                    {
                        discardCardList = m_gameState.Deck.DrawRemainingCards();
                    }

                    foreach (Card c in discardCardList)
                    {
                        cardIdList.Add(c.ID);
                        m_gameState.Prophecy.Add(c);
                    }


                    // The count is taken before drawing, so 5 or fewer means the deck is now
                    // empty.
                    if (numCardInDeck <= 5)
                    {
                        GameEventManager.DispatchIsLastCardOfDeck();
                    }

                    AchievementsManager.Instance.IncrementAchievement(AchievementType.FarmIncantationsProphecies, 1);
                    GameEventManager.DispatchProphecy(cardIdList);
                    m_gameState.SetFlow(FlowState.ProphecyState);
                    // Arms Update's one-time ProphecyState check for the new prophecy.
                    m_isAllDoorsVerified = false;
                }

                // Same draw as a key, but the cards feed the incantation flow. Update leaves that
                // flow alone until OnIncantationReorderReceived.
                if (card.IsGlyph()) // is Glyph
                {
                    List<CardId> cardIdList = new List<CardId>();
                    List<Card> discardCardList = new List<Card>();

                    int numCardInDeck = m_gameState.Deck.Count();

                    if (numCardInDeck >= 5)
                    {
                        discardCardList = m_gameState.Deck.DrawTop5Cards();
                    }
                    else
                    {
                        discardCardList = m_gameState.Deck.DrawRemainingCards();
                    }

                    foreach (Card c in discardCardList)
                    {
                        cardIdList.Add(c.ID);
                        m_gameState.Prophecy.Add(c);
                    }

                    if (numCardInDeck <= 5)
                    {
                        GameEventManager.DispatchIsLastCardOfDeck();
                    }

                    AchievementsManager.Instance.IncrementAchievement(AchievementType.FarmIncantationsProphecies, 1);
                    GameEventManager.DispatchIncantation(cardIdList);
                    m_gameState.AchievementsHelpfulData.IncantationTriggered = true;
                    m_gameState.SetFlow(FlowState.IncantationState);
                    m_isAllDoorsVerified = false;
                }
            }

            m_lostDetectionDone = false;
            m_gameState.Turn++;
        }

        /// <summary>
        /// Resolves the nightmare by discarding an opened door. The door goes to limbo, the
        /// nightmare moves from hand to the discard pile, and the loop resumes.
        /// </summary>
        public void OnKillWithDoorReceived(CardId id)
        {
            m_gameState.DiscardDoor(id);
            GameEventManager.DispatchDiscardDoorToLimbo(id);
            m_gameState.DiscardPile.Add(m_gameState.RemoveInvalidCardFromHand());
            m_gameState.SetFlow(FlowState.InitialState);

            m_gameState.AchievementsHelpfulData.ResolvedWithDoor = true;
        }

        /// <summary>
        /// Resolves the nightmare by throwing away the hand. One is subtracted from
        /// Hand.Count(false) before it is added to the fed total; for example, a count of 6 adds 5.
        /// Dead ends are counted before DiscardHand empties the hand. FillHandState then refills
        /// it.
        /// </summary>
        public void OnKillWithHandReceived()
        {
            m_gameState.AchievementsHelpfulData.CardsFedToNightmares += m_gameState.Hand.Count(false) - 1;

            if (m_gameState.GetDeadEndsInHand().Count >= 4)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.DeadEndsToNightmare);
            }

            m_gameState.DiscardHand();
            m_gameState.SetFlow(FlowState.FillHandState);

            m_gameState.AchievementsHelpfulData.ResolvedWithHand = true;

        }

        /// <summary>
        /// Resolves the nightmare by discarding the top five cards. Locations other than dead ends
        /// are counted as fed and shown going to the discard pile. Any other card is shown going to
        /// limbo. The nightmare itself then leaves the hand for the discard pile.
        /// </summary>
        public void OnKillWithDeckReceived()
        {
            List<Card> topCards = m_gameState.DiscardCardsFromTopOfDeck(5);
            // Indexes the returned list without checking it, so the deck must have had at least
            // one card.
            Card lastCardDiscarded = topCards[topCards.Count - 1];

            foreach (Card card in topCards)
            {
                // The last-card notice is sent only once, on the final card of the batch, and only
                // if the deck is now empty.
                if (m_gameState.Deck.IsEmpty() && lastCardDiscarded == card)
                {
                    GameEventManager.DispatchIsLastCardOfDeck();
                }

                if (card.IsLocation() && !card.IsDeadEnd())
                {
                    m_gameState.AchievementsHelpfulData.CardsFedToNightmares++;
                    GameEventManager.DispatchDrawToDiscard(card.ID);
                }
                else
                {
                    GameEventManager.DispatchDrawToLimbo(card.ID);
                }
            }

            m_gameState.DiscardPile.Add(m_gameState.RemoveInvalidCardFromHand());
            m_gameState.SetFlow(FlowState.InitialState);

            m_gameState.AchievementsHelpfulData.ResolvedWithDeck = true;
        }

        /// <summary>
        /// Resolves the nightmare by discarding a key. An index at or beyond MAX_STANDARD_HAND_SIZE
        /// means the key came from a treasure slot. Two treasure uses in a row unlock
        /// TwoTreasuresUsed. A treasure held more than 20 turns unlocks TreasureUsedAfterTime.
        /// Example: Turn 35 against InHandSinceTurn 10 gives 25, which qualifies.
        /// </summary>
        public void OnKillWithKeyReceived(CardId id)
        {
            if (m_gameState.Hand.GetCardIndex(id) >= Hand.MAX_STANDARD_HAND_SIZE)
            {
                if (m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.TwoTreasuresUsed);
                }
                else
                {
                    m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured = true;
                }

                if (m_gameState.Turn - id.InHandSinceTurn > 20)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.TreasureUsedAfterTime);
                }
            }
            else
            {
                // Using a standard-slot card breaks the run of consecutive treasure uses.
                m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured = false;
            }

            m_gameState.AchievementsHelpfulData.CardsFedToNightmares++;
            m_gameState.DiscardCard(id);
            GameEventManager.DispatchDiscardCard(id);
            m_gameState.Hand.EnsureTreasuresOrder();

            GameEventManager.DispatchRecalculateHandSlots(m_gameState.Hand.CountMax());

            // The key is discarded first, then the nightmare that waited in hand follows it.
            m_gameState.DiscardPile.Add(m_gameState.RemoveInvalidCardFromHand());
            m_gameState.SetFlow(FlowState.InitialState);

            m_gameState.AchievementsHelpfulData.ResolvedWithKey = true;
        }

        /// <summary>
        /// Resolves the nightmare with the rallied mirror. The nightmare goes to limbo instead of
        /// the discard pile, and its twin index is recorded. The mirror denizen is then used up.
        /// </summary>
        public void OnKillWithMirrorReceived(CardId cardId)
        {
            Card limboCard = SendCardToLimbo();
            m_gameState.AchievementsHelpfulData.LastNightmareMirrored = limboCard.ID.TwinIndex;

            m_gameState.RemoveRalliedCard(cardId);
            UserStatistics.SetMirrorUsed(true);
            UserStatistics.CheckDenizenAchievement();
            GameEventManager.DispatchDismissDenizen(cardId);
            m_gameState.SetFlow(FlowState.InitialState);

            m_gameState.AchievementsHelpfulData.ResolvedWithMirror = true;
        }

        /// <summary>
        /// Pays for the drawn denizen with a hand card. Treasure tracking is the same as in
        /// OnKillWithKeyReceived. The paying card must be discarded first; after that,
        /// GetInvalidCard is the denizen, which is rallied.
        /// </summary>
        public void OnRallyDenizenWithCardReceived(CardId id)
        {
            if (m_gameState.Hand.GetCardIndex(id) >= Hand.MAX_STANDARD_HAND_SIZE)
            {
                if (m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.TwoTreasuresUsed);
                }
                else
                {
                    m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured = true;
                }

                if (m_gameState.Turn - id.InHandSinceTurn > 20)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.TreasureUsedAfterTime);
                }
            }
            else
            {
                m_gameState.AchievementsHelpfulData.PreviousCardPlayedTreasured = false;
            }

            m_gameState.DiscardCard(id);
            GameEventManager.DispatchDiscardCard(id);

            Card denizenCard = m_gameState.Hand.GetInvalidCard();
            
            m_gameState.RallyCard(denizenCard.ID);
            GameEventManager.DispatchRallyCard(denizenCard.ID);
            m_gameState.Hand.EnsureTreasuresOrder();

            GameEventManager.DispatchRecalculateHandSlots(m_gameState.Hand.CountMax());

            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Declines the drawn denizen. It goes from hand to the discard pile and the loop resumes.
        /// </summary>
        public void OnDiscardDenizenReceived()
        {
            Card card = m_gameState.RemoveInvalidCardFromHand();
            m_gameState.DiscardPile.Add(card);
            GameEventManager.DispatchDiscardCard(card.ID);
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Removing the button first keeps the denizen from being clicked again while it is being
        /// dismissed. The last same-color run is cleared from the labyrinth, and the view gets the
        /// new labyrinth size. The flow is not changed.
        /// </summary>
        public void OnUseDenizenHammerBirdReceived(Transform denizen)
        {
            UnityEngine.Object.Destroy(denizen.GetComponent<Button>());
            CardId cardId = denizen.GetComponent<CardIdentity>().Identity;
            
            m_gameState.DiscardLastSameColorSequence();
            m_gameState.RemoveRalliedCard(cardId);

            UserStatistics.SetHammerbirdUsed(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchRemoveCardsFromLabyrinth(m_gameState.Labyrinth.Count);
            GameEventManager.DispatchDismissDenizen(cardId);
        }

        /// <summary>
        /// Takes up to five top cards into the prophecy, as a key discard does, and enters
        /// SquirrelSpyingState. Update waits there until OnSquirrelSpyingReorderReceived puts the
        /// cards back. The denizen is used up.
        /// </summary>
        public void OnUseDenizenSquirrelSpiesReceived(Transform denizen)
        {
            UnityEngine.Object.Destroy(denizen.GetComponent<Button>());
            CardId cardId = denizen.GetComponent<CardIdentity>().Identity;

            List<CardId> cardIdList = new List<CardId>();
            List<Card> discardCardList = new List<Card>();

            int numCardInDeck = m_gameState.Deck.Count();
            if (numCardInDeck >= 5)
            {
                discardCardList = m_gameState.Deck.DrawTop5Cards();
            }
            else
            {
                discardCardList = m_gameState.Deck.DrawRemainingCards();
            }

            foreach (Card c in discardCardList)
            {
                cardIdList.Add(c.ID);
                m_gameState.Prophecy.Add(c);
            }
            // The count is from before the draw, so 5 or fewer means the deck is now empty.
            if (numCardInDeck <= 5)
            {
                GameEventManager.DispatchIsLastCardOfDeck();
            }

            GameEventManager.DispatchSquirrelSpying(cardIdList);
            m_gameState.SetFlow(FlowState.SquirrelSpyingState);

            m_gameState.RemoveRalliedCard(cardId);
            UserStatistics.SetSquirrelSpiesUsed(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchDismissDenizen(cardId);
        }

        /// <summary>
        /// Same top-card draw as squirrel spies, but it enters HarpoonHuntingState, which
        /// OnHarpoonHuntingReorderReceived ends. The denizen is used up.
        /// </summary>
        public void OnUseDenizenHarpoonHunterReceived(Transform denizen)
        {
            UnityEngine.Object.Destroy(denizen.GetComponent<Button>());
            CardId cardId = denizen.GetComponent<CardIdentity>().Identity;

            List<CardId> cardIdList = new List<CardId>();
            List<Card> discardCardList = new List<Card>();

            int numCardInDeck = m_gameState.Deck.Count();

            if (numCardInDeck >= 5)
            {
                discardCardList = m_gameState.Deck.DrawTop5Cards();
            }
            else
            {
                discardCardList = m_gameState.Deck.DrawRemainingCards();
            }

            foreach (Card c in discardCardList)
            {
                cardIdList.Add(c.ID);
                m_gameState.Prophecy.Add(c);
            }
            if (numCardInDeck <= 5)
            {
                GameEventManager.DispatchIsLastCardOfDeck();
            }

            GameEventManager.DispatchHarpoonHunting(cardIdList);
            m_gameState.SetFlow(FlowState.HarpoonHuntingState);

            m_gameState.RemoveRalliedCard(cardId);
            UserStatistics.SetHarpoonHunter(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchDismissDenizen(cardId);
        }

        /// <summary>
        /// The state here only loses the architect. The card move from hand to labyrinth is
        /// requested from the view through DispatchMoveCardFromHandToLabyrinth.
        /// </summary>
        public void OnUseDenizenArchitectReceived(Transform denizen, Transform card)
        {
            UnityEngine.Object.Destroy(denizen.GetComponent<Button>());
            CardId cardId = denizen.GetComponent<CardIdentity>().Identity;

            m_gameState.RemoveRalliedCard(cardId);
            UserStatistics.SetArchitectUsed(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchMoveCardFromHandToLabyrinth(card);
            GameEventManager.DispatchDismissDenizen(cardId);
        }

        /// <summary>
        /// The escape and dead-end totals are updated before DiscardHand, since they are read from
        /// the hand. Example: escaping with 5 dead ends adds 5 and unlocks Escape5DeadEnds.
        /// FillHandState then refills the hand.
        /// </summary>
        public void OnEscapeReceived()
        {
            m_gameState.AchievementsHelpfulData.Escapes++;
            int numDeadEnds = m_gameState.GetDeadEndsInHand().Count;
            m_gameState.AchievementsHelpfulData.EscapedDeadEnds += numDeadEnds;
            if (numDeadEnds >= 5)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.Escape5DeadEnds);
            }

            m_gameState.DiscardHand();
            m_gameState.SetFlow(FlowState.FillHandState);
        }

        /// <summary>
        /// Answers the key choice for a drawn door. CardColor.None declines it, and the door goes
        /// to limbo. Otherwise the returned list holds the door id at index 0 and the key id at
        /// index 1. The two treasured variants take the key from a treasure slot, and the two
        /// chromatic variants also use up ChromaticChaos.
        /// </summary>
        public void OnUnlockChoiceReceived(CardColor preferredKeyColor, UnlockByKeyFakeTwinIndex fakeTwinIndex)
        {
            if (preferredKeyColor != CardColor.None)
            {
                List<CardId> key2DiscardIdList = m_gameState.UnlockDoorByKey(preferredKeyColor, (fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedTreasuredKey || fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByTreasuredKey));

                if (key2DiscardIdList[1].Color == CardColor.Crossroad)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.CrossroadKey);
                }

                if (fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByTreasuredKey || fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedTreasuredKey)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.KeepKey);
                }

                if (fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedKeyInHand || fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedTreasuredKey)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.ChromaticOnDrawn);
                }

                GameEventManager.DispatchDiscardCard(key2DiscardIdList[1]);
                GameEventManager.DispatchUnlockFromKey(key2DiscardIdList[0]);

                if (fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedKeyInHand || fakeTwinIndex == UnlockByKeyFakeTwinIndex.ByChromatisedTreasuredKey)
                {
                    CardId chromaticCardId = new CardId(CardColor.None, CardType.ChromaticChaos);
                    m_gameState.RemoveRalliedCard(chromaticCardId);
                    UserStatistics.SetChromaticChaosUsed(true);
                    UserStatistics.CheckDenizenAchievement();
                    GameEventManager.DispatchDismissDenizen(chromaticCardId);
                }
                m_gameState.SetFlow(FlowState.InitialState);
            } else
            {
                SendDoorToLimbo();
            }
        }

        /// <summary>
        /// Removes the drawn door from hand and parks it in limbo. Update returns limbo cards to
        /// the deck once the hand is full again.
        /// </summary>
        public void SendDoorToLimbo()
        {
            Card invalidDoor = m_gameState.RemoveDoorFromHand();
            GameEventManager.DispatchSendCardToLimbo(invalidDoor.ID);
            m_gameState.Limbo.Add(invalidDoor);
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Leaves the flow unchanged; each caller sets its own. The card is returned so the mirror
        /// handler can record its twin index.
        /// </summary>
        public Card SendCardToLimbo()
        {
            Card invalidCard = m_gameState.RemoveInvalidCardFromHand();
            GameEventManager.DispatchSendCardToLimbo(invalidCard.ID);
            m_gameState.Limbo.Add(invalidCard);
            return invalidCard;
        }

        /// <summary>
        /// Ends a prophecy. The last id in the player's order is discarded. The rest go back on top
        /// of the deck from the second-last id to the first, so cardIds[0] is added last. Example:
        /// A, B, C, D, E discards E and then adds D, C, B, A on top. A nightmare left on top earns
        /// SetNighmareNext.
        /// </summary>
        private void OnProphecyReorderReceived(List<CardId> cardIds)
        {
            Card lastCard = m_gameState.Prophecy.Find(x => x.ID == cardIds[cardIds.Count - 1]);
            m_gameState.Prophecy.Remove(lastCard);
            m_gameState.DiscardPile.Add(lastCard);

            for (int i = cardIds.Count - 2; i >= 0; i--)
            {
                m_gameState.Deck.AddTop(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));
            }

            if (m_gameState.Deck.GetTop().IsNightmare())
            {
                m_gameState.AchievementsHelpfulData.SetNighmareNext = true;
            }

            m_gameState.Prophecy.Clear();
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Ends an incantation. If the last id in the player's order is a door, that door is
        /// unlocked, and the other cards go to the bottom in list order. Otherwise all the cards go
        /// to the bottom in list order.
        /// </summary>
        private void OnIncantationReorderReceived(List<CardId> cardIds)
        {
            Card incantationCard = m_gameState.Prophecy.Find(x => x.ID == cardIds[cardIds.Count - 1]);

            if (CardHelper.IsDoor(incantationCard.ID))
            {
                m_gameState.Prophecy.Remove(incantationCard);

                for (int i = 0; i < cardIds.Count - 1; i++)
                {
                    m_gameState.Deck.AddBottom(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));
                }

                m_gameState.UnlockDoorByIncantation(incantationCard);
                if (incantationCard.Color == CardColor.Crossroad)
                {
                    AchievementsManager.Instance.UnlockAchievement(AchievementType.IncantationOniverse);
                }
                GameEventManager.DispatchIncrementDeckCount(false);//El +1 de la carta del evento
                GameEventManager.DispatchUnlockFromIncantation(incantationCard.ID);
            } else
            {
                for (int i = 0; i < cardIds.Count; i++)
                {
                    m_gameState.Deck.AddBottom(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));
                }
            }

            m_gameState.Prophecy.Clear();
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Ends the squirrel spying. All the cards go back on top, added from the last id to the
        /// first, so cardIds[0] is added last. A nightmare left on top earns SetNighmareNext.
        /// </summary>
        private void OnSquirrelSpyingReorderReceived(List<CardId> cardIds)
        {
            int doorIndex = -1;
            int nightmareIndex = -1;

            for (int i = cardIds.Count - 1; i >= 0; i--)
            {
                m_gameState.Deck.AddTop(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));

                if (cardIds[i].IsNightmare())
                {
                    nightmareIndex = i;
                }

                if (cardIds[i].IsDoor())
                {
                    doorIndex = i;
                }
            }

            if (m_gameState.Deck.GetTop().IsNightmare())
            {
                m_gameState.AchievementsHelpfulData.SetNighmareNext = true;
            }

            if (nightmareIndex != -1 && doorIndex != -1 && nightmareIndex > doorIndex + 1)
            {
                for (int i = nightmareIndex - 1; i > doorIndex; i--)
                {
                    if (m_gameState.Prophecy.Find(c => c.ID == cardIds[i]).IsLocation())
                    {
                        break;
                    }
                }
            }

            m_gameState.Prophecy.Clear();
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Ends the harpoon hunt. Nightmares in the prophecy are counted before it is cleared.
        /// Three or more earn NightmaresHarpooned. Catching at least one while none remain in the
        /// deck earns LastNightmareHarpooned. The listed cards go to the bottom, added from the
        /// last id to the first.
        /// </summary>
        private void OnHarpoonHuntingReorderReceived(List<CardId> cardIds)
        {
            int nightmaresDrawn = m_gameState.NightmareInProphecyCount();

            if (nightmaresDrawn >= 3)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.NightmaresHarpooned);
            }
            if (nightmaresDrawn > 0 
                && m_gameState.Deck.CountNightmares() == 0)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.LastNightmareHarpooned);
            }
            if (cardIds.Count > 0)
            {
                for (int i = cardIds.Count - 1; i >= 0; i--)
                {
                    m_gameState.Deck.AddBottom(m_gameState.Prophecy.Find(c => c.ID == cardIds[i]));
                }
            }

            // The hunted nightmares go to the discard pile, as the view shows them.
            m_gameState.DiscardPile.AddRange(m_gameState.Prophecy.FindAll(c => c.IsNightmare()));
            m_gameState.Prophecy.Clear();
            m_gameState.SetFlow(FlowState.InitialState);
        }

        /// <summary>
        /// Sends the discard pile's ids to the view, skipping cards whose type is None.
        /// </summary>
        private void OnGetDiscardPileReceived()
        {
            List<CardId> discardPile = new List<CardId>();

            foreach (Card c in m_gameState.DiscardPile)
            {
                if (c.ID.Type != CardType.None)
                {
                    discardPile.Add(c.ID);
                }
            }

            GameEventManager.DispatchShowDiscardPile(discardPile);
        }

        /// <summary>
        /// Builds the same filtered discard list as above, together with the denizen and card ids
        /// the view passed in.
        /// </summary>
        private void OnGetCyclobotPileReceived(CardId denizenId, CardId cardId)
        {
            List<CardId> discardPile = new List<CardId>();

            foreach (Card c in m_gameState.DiscardPile)
            {
                if (c.ID.Type != CardType.None)
                {
                    discardPile.Add(c.ID);
                }
            }

            GameEventManager.DispatchShowCyclobotPile(denizenId, cardId, discardPile);
        }

        /// <summary>
        /// Swaps a hand card for a discard-pile card using the cyclobot. The hand card is discarded
        /// first. The restored card is the first discard-pile card with the requested type and
        /// color, whatever its exact id. RecycleLast is unlocked when no card of that type and
        /// color remains in the deck or hand. The denizen is then used up.
        /// </summary>
        private void OnCyclobotExchangeReceived(CardId denizenIdToDiscard, CardId cardIdToDiscard, CardId cardIdToRestore)
        {
            Glower.ClearGlowers();
            int i_CardIndex = m_gameState.Hand.GetCardIndex(cardIdToDiscard);
            Card c_discardedCard = m_gameState.Hand.PopCardAt(i_CardIndex);
            m_gameState.DiscardPile.Add(c_discardedCard);
            Card restoredCard = m_gameState.DiscardPile.Find(card => {
                return card.ID.Type == cardIdToRestore.Type && card.ID.Color == cardIdToRestore.Color;
            });
            // The matching card's real id replaces the requested one, so the later events name the
            // card actually restored.
            cardIdToRestore = restoredCard.ID;
            m_gameState.DiscardPile.Remove(restoredCard);

            if (restoredCard.ID.Color == CardColor.Crossroad && restoredCard.ID.Type == CardType.Key)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.RecycleCrossroadKey);
            }

            if (m_gameState.Deck.cardList.Find(card => { return card.ID.Type == cardIdToRestore.Type && card.ID.Color == cardIdToRestore.Color; }) == null
                && m_gameState.Hand.GetCardOfTypeAndColor(cardIdToRestore.Type, cardIdToRestore.Color) == null)
            {
                AchievementsManager.Instance.UnlockAchievement(AchievementType.RecycleLast);
            }

            m_gameState.Hand.AddCardInHand(restoredCard);
            GameEventManager.DispatchDiscardCard(cardIdToDiscard);
            GameEventManager.DispatchDrawFromDiscard(cardIdToRestore);
            m_gameState.RemoveRalliedCard(denizenIdToDiscard);
            UserStatistics.SetCyclobotUsed(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchDismissDenizen(denizenIdToDiscard);
        }

        /// <summary>
        /// Moves a hand card into a treasure slot with the treasure keeper. Treasure order is fixed
        /// after the removal and before the card is re-added. The denizen is then used up.
        /// </summary>
        private void OnKeepCardAsTreasureReceived(CardId denizenIdToDiscard, CardId cardId)
        {
            Card c_card = m_gameState.Hand.GetCard(cardId);
            m_gameState.Hand.RemoveCard(c_card);
            m_gameState.Hand.EnsureTreasuresOrder();
            m_gameState.Hand.AddTreasureCardInHand(c_card);
            GameEventManager.DispatchDrawFromHand(cardId);
            m_gameState.RemoveRalliedCard(denizenIdToDiscard);
            UserStatistics.SetTreasureKeeperUsed(true);
            UserStatistics.CheckDenizenAchievement();

            GameEventManager.DispatchDismissDenizen(denizenIdToDiscard);
        }

        /// <summary>
        /// Sends the ids of the rallied denizens to the view, skipping cards whose type is None.
        /// </summary>
        private void OnGetRalliedDenizensReceived()
        {
            List<CardId> ralliedDenizens = new List<CardId>();

            foreach (Card c in m_gameState.RalliedDenizens)
            {
                if (c.ID.Type != CardType.None)
                {
                    ralliedDenizens.Add(c.ID);
                }
            }

            GameEventManager.DispatchShowRalliedDenizens(ralliedDenizens);
        }

        /// <summary>
        /// Saves when the player leaves the game screen. SaveGame skips finished matches.
        /// </summary>
        private void OnExitGameReceived()
        {
            SaveGame();
        }

        /// <summary>
        /// Adds score sent by the view to the match total. UnlockDoorWithThreeCards also dispatches
        /// this event.
        /// </summary>
        private void OnIncreaseScoreReceived(int amount)
        {
            m_gameState.IncreaseScore(amount);
        }
    }
}
