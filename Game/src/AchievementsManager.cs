/*
 * Keeps each achievement's unlocked flag and step count in PlayerPrefs and reports progress to the
 * platform's game service through Social. UnlockAchievement and IncrementAchievement write and
 * save the local record first and only then call Report, so a report that fails or is made while
 * signed out leaves the record in place. When Init's sign-in succeeds, the callback walks every
 * mapped achievement that has any progress and reports it again. Leaderboard totals are kept per
 * leaderboard id and advance only when the service accepts a score. Instance is set in Awake, so
 * it stays null until a component has woken.
 */
using System;
using System.Collections.Generic;
using Common;
using UnityEngine;

/// <summary>
/// Achievements and the native leaderboards. Unlocks and increments are kept in a local record
/// (PlayerPrefs) and reported through Social to the platform's game service; what it could not
/// take is reported again once the player signs in to it.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
    /// <summary>
    /// {0} is filled with the AchievementType, which string.Format writes as its enum name, e.g.
    /// "AchievementComboUnlocked"; a stored 1 means unlocked, and 0 or a missing key means locked.
    /// </summary>
    private const string UNLOCKED_PREF = "Achievement{0}Unlocked";
    /// <summary>
    /// Only incremental achievements gain steps here; for every other type the key stays 0 or
    /// missing.
    /// </summary>
    private const string STEPS_PREF = "Achievement{0}Steps";
    /// <summary>
    /// Holds, per leaderboard id, the last total the service accepted, which IncrementScore builds
    /// on.
    /// </summary>
    private const string LEADERBOARD_TOTAL_PREF = "LeaderboardTotal{0}";

    /// <summary>
    /// Steps that unlock an incremental achievement, as their descriptions give them.
    /// </summary>
    private static readonly Dictionary<AchievementType, int> STEPS_TO_UNLOCK = new Dictionary<AchievementType, int>
    {
        { AchievementType.WinGamesLvl1, 10 },
        { AchievementType.WinGamesLvl2, 35 },
        { AchievementType.WinGamesLvl3, 80 },
        { AchievementType.Lose, 100 },
        { AchievementType.FarmIncantationsProphecies, 100 }
    };

    /// <summary>
    /// Game service ids, matched by the achievement titles; an achievement without one is kept
    /// locally only.
    /// </summary>
    private static readonly Dictionary<AchievementType, string> SERVICE_IDS = new Dictionary<AchievementType, string>
    {
        { AchievementType.CompleteTutorial, GPGSIds.achievement_lets_dream },
        { AchievementType.Highscore, GPGSIds.achievement_recurring_dream },
        { AchievementType.Combo, GPGSIds.achievement_dream_cycle },
        { AchievementType.ColorCombo, GPGSIds.achievement_colorful_dreams },
        { AchievementType.CrossroadKey, GPGSIds.achievement_master_key },
        { AchievementType.WinIntersection, GPGSIds.achievement_didnt_cross_your_mind },
        { AchievementType.Incantation, GPGSIds.achievement_incantation_adept },
        { AchievementType.NoGlyphs, GPGSIds.achievement_glyph_keeper },
        { AchievementType.NightmareWays, GPGSIds.achievement_ive_seen_it_all },
        { AchievementType.KeepKey, GPGSIds.achievement_key_keeper },
        { AchievementType.ResolveOnlyDoors, GPGSIds.achievement_gatekeeper },
        { AchievementType.TriggerNightmares, GPGSIds.achievement_paradoxical_sleep },
        { AchievementType.WinGamesLvl1, GPGSIds.achievement_trained_dreamer },
        { AchievementType.WinGamesLvl2, GPGSIds.achievement_lucid_dreamer },
        { AchievementType.WinGamesLvl3, GPGSIds.achievement_master_of_dreams },
        { AchievementType.SpareCards, GPGSIds.achievement_take_a_little_nap },
        { AchievementType.FewCardsFed, GPGSIds.achievement_starve_your_fears },
        { AchievementType.NoDiscards, GPGSIds.achievement_acceptance },
        { AchievementType.NoEscape, GPGSIds.achievement_no_escape },
        { AchievementType.DiscardAllNightmaresAndDeadEnds, GPGSIds.achievement_steamroller_of_progress },
        { AchievementType.AllRedDoors, GPGSIds.achievement_a_redletter_night },
        { AchievementType.AllGreenDoors, GPGSIds.achievement_have_a_green_thumb },
        { AchievementType.AllBlueDoors, GPGSIds.achievement_once_in_a_blue_moon },
        { AchievementType.AllBrownDoors, GPGSIds.achievement_like_an_open_book },
        { AchievementType.FewNightmares, GPGSIds.achievement_sweet_dreams },
        { AchievementType.NoNightmares, GPGSIds.achievement_im_in_dreamland },
        { AchievementType.NextNightmare, GPGSIds.achievement_bring_it_on },
        { AchievementType.AllKeys, GPGSIds.achievement_picklock },
        { AchievementType.AllSequences, GPGSIds.achievement_dream_runner },
        { AchievementType.FullCombo, GPGSIds.achievement_flawless_design },
        { AchievementType.AllColorsFirst, GPGSIds.achievement_golden_pot_at_the_end_of_the_rainbow },
        { AchievementType.ScoreLvl1, GPGSIds.achievement_elite_dreamer },
        { AchievementType.ScoreLvl2, GPGSIds.achievement_famous_dreamer },
        { AchievementType.ScoreLvl3, GPGSIds.achievement_legendary_dreamer },
        { AchievementType.Lose, GPGSIds.achievement_consolation_prize },
        { AchievementType.FarmIncantationsProphecies, GPGSIds.achievement_conjurer },
        { AchievementType.SequenceOfCrossroads, GPGSIds.achievement_endless_possibilities },
        { AchievementType.NoRallies, GPGSIds.achievement_loner },
        { AchievementType.NightmaresHarpooned, GPGSIds.achievement_big_game_hunter },
        { AchievementType.LastNightmareHarpooned, GPGSIds.achievement_moby_dick },
        { AchievementType.ThreeSame, GPGSIds.achievement_jackpot },
        { AchievementType.TwoTreasuresUsed, GPGSIds.achievement_flooding_the_market },
        { AchievementType.ChromaticOnDrawn, GPGSIds.achievement_chromatic_abberation },
        { AchievementType.HammerCards, GPGSIds.achievement_hammer_time },
        { AchievementType.CrossroadKeyDoor, GPGSIds.achievement_kaleidoscope },
        { AchievementType.AllDenizens, GPGSIds.achievement_dream_team },
        { AchievementType.MaxDenizens, GPGSIds.achievement_levy_in_mass },
        { AchievementType.RecycleLast, GPGSIds.achievement_last_of_its_kind },
        { AchievementType.IncantationOniverse, GPGSIds.achievement_portal_to_the_oniverse },
        { AchievementType.RecycleCrossroadKey, GPGSIds.achievement_ancient_artifact },
        { AchievementType.Escape5DeadEnds, GPGSIds.achievement_great_escape },
        { AchievementType.FeedManyCards, GPGSIds.achievement_nightmare_fuel },
        { AchievementType.AllDeadEndsEscaped, GPGSIds.achievement_chasing_dreams },
        { AchievementType.DeadEndsToNightmare, GPGSIds.achievement_fight_fire_with_fire },
        { AchievementType.PlayAllGlyphs, GPGSIds.achievement_graffiti_master },
        { AchievementType.NoSunOrMoon, GPGSIds.achievement_weird_place },
        { AchievementType.TreasureUsedAfterTime, GPGSIds.achievement_long_term_investment }
    };

    /// <summary>
    /// Points at the most recently woken component; stays null until Awake has run.
    /// </summary>
    public static AchievementsManager Instance;

    /// <summary>
    /// Raised when the player has signed in to the platform's game service.
    /// </summary>
    public event Action OnAuthenticated;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Signs in to the platform's game service; on success the local record is reported again.
    /// </summary>
    public void Init()
    {
        // The callback runs once sign-in finishes; on failure nothing is reported and
        // OnAuthenticated is not raised, so the local record waits for a later Init.
        Social.localUser.Authenticate((bool success) =>
        {
            if (!success)
            {
                Debug.Log("Not signed in to the game service");
                return;
            }
            // Types without a service id are never replayed, and types with neither the flag nor
            // steps are skipped; e.g. WinGamesLvl2 with 7 steps is sent as 100 * 7 / 35 = 20
            // percent.
            foreach (AchievementType type in SERVICE_IDS.Keys)
            {
                if (IsUnlocked(type) || GetSteps(type) > 0)
                {
                    Report(type);
                }
            }
            // SafeInvoke makes this do nothing when no handler is attached.
            OnAuthenticated.SafeInvoke();
        });
    }

    public void UnlockAchievement(AchievementType type)
    {
        // A repeat call writes and reports nothing.
        if (IsUnlocked(type))
            return;

        // Save writes to disk now, so the unlock survives if the app is closed before the report
        // completes.
        PlayerPrefs.SetInt(string.Format(UNLOCKED_PREF, type), 1);
        PlayerPrefs.Save();
        Report(type);
    }

    /// <summary>
    /// Adds steps to an incremental achievement, which unlocks once it has all its steps.
    /// </summary>
    public void IncrementAchievement(AchievementType type, int steps)
    {
        // Steps stop being counted after the unlock, so the stored count keeps the value that
        // unlocked it.
        if (IsUnlocked(type))
            return;

        // There is no upper clamp: 78 steps plus 5 on WinGamesLvl3 stores 85, and it unlocks
        // because 85 >= 80.
        int total = GetSteps(type) + steps;
        PlayerPrefs.SetInt(string.Format(STEPS_PREF, type), total);
        // Only the five types in STEPS_TO_UNLOCK may be passed; for any other type the indexer
        // throws KeyNotFoundException.
        if (total >= STEPS_TO_UNLOCK[type])
        {
            PlayerPrefs.SetInt(string.Format(UNLOCKED_PREF, type), 1);
        }
        PlayerPrefs.Save();
        // Reports partial progress as well as the unlock, so the service sees the fraction before
        // 100 percent.
        Report(type);
    }

    /// <summary>
    /// Clears the local record only; the game service keeps what it was told.
    /// </summary>
    public void ResetAllAchievements()
    {
        // Walks every enum value from 0 up to, but not including, COUNT. It writes 0 rather than
        // deleting the keys; IsUnlocked and GetSteps read 0 the same way as a missing key.
        for (AchievementType type = 0; type < AchievementType.COUNT; type++)
        {
            PlayerPrefs.SetInt(string.Format(UNLOCKED_PREF, type), 0);
            PlayerPrefs.SetInt(string.Format(STEPS_PREF, type), 0);
        }
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Once the service took the score, the best score counts as published natively.
    /// </summary>
    public void PublishScore(int score, string leaderboardId)
    {
        // The callback only acts on success, so a failed report leaves the native-published flag
        // as it was.
        Social.ReportScore(score, leaderboardId, (bool success) =>
        {
            if (success)
            {
                UserStatistics.SetBestScorePublishedNative(true);
            }
        });
    }

    /// <summary>
    /// Native leaderboards take totals: the total last taken plus the wins not yet published is
    /// reported, and once taken those wins are no longer pending.
    /// </summary>
    public void IncrementScore(int value, string leaderboardId)
    {
        string totalKey = string.Format(LEADERBOARD_TOTAL_PREF, leaderboardId);
        // If 12 is stored and value is 3, the service is sent 15; on success 15 is stored and the
        // pending wins drop by 3.
        int total = PlayerPrefs.GetInt(totalKey, 0) + value;
        Social.ReportScore(total, leaderboardId, (bool success) =>
        {
            if (success)
            {
                // The total is stored only on success, so after a failure the next call adds its
                // value to the old total again.
                PlayerPrefs.SetInt(totalKey, total);
                UserStatistics.SetWinsToPublishNative(UserStatistics.GetWinsToPublishNative() - value);
            }
        });
    }

    /// <summary>
    /// A missing key reads as 0, so an achievement never touched counts as locked.
    /// </summary>
    private bool IsUnlocked(AchievementType type)
    {
        return PlayerPrefs.GetInt(string.Format(UNLOCKED_PREF, type), 0) == 1;
    }

    private int GetSteps(AchievementType type)
    {
        return PlayerPrefs.GetInt(string.Format(STEPS_PREF, type), 0);
    }

    private void Report(AchievementType type)
    {
        string id;
        // Achievements without a service id end here without a report.
        if (!SERVICE_IDS.TryGetValue(type, out id))
            return;

        // Progress is a percentage from 0 to 100. Multiplying by 100.0 first keeps the division in
        // double, so 40 of 100 steps gives 40.0 rather than rounding down. The STEPS_TO_UNLOCK
        // lookup is reached only while the achievement is locked, and along this class's call
        // paths that means an incremental type with steps recorded.
        double progress = IsUnlocked(type) ? 100.0 : 100.0 * GetSteps(type) / STEPS_TO_UNLOCK[type];
        Social.ReportProgress(id, progress, (bool success) =>
        {
            if (!success)
            {
                // A failure is only logged; the local record is unchanged, so the next successful
                // sign-in in Init reports it again.
                Debug.Log("The game service didn't take achievement " + type);
            }
        });
    }
}
