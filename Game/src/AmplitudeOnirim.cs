using System.Collections.Generic;

/// <summary>
/// The game's analytics events, sent to Amplitude.
/// </summary>
public static class AmplitudeOnirim
{
    /// <summary>
    /// Where the player started the sign-in that the next login event reports.
    /// </summary>
    public enum ELoginMethod
    {
        MAIN_MENU_LOGIN_ICON,
        NEW_GAME_GLYPH_BUTTON,
        FIRST_GAME_COMPLETED_POPUP,
        LAUNCHES_POPUP,
        LEADERBOARD
    }

    // Must be set to the real Amplitude API key before events reach the project.
    private const string API_KEY = "YOUR_AMPLITUDE_API_KEY";

    public static ELoginMethod CurrentLoginMethod { get; set; }

    public static void Init()
    {
        Amplitude.Instance.init(API_KEY);
    }

    /// <summary>
    /// origin is "main" (from the main menu) or "ingame" (a restart).
    /// </summary>
    public static void SendMatchStart(string origin, string matchId, bool glyphs, bool crossroads, bool intersection, bool oniverse, bool scoreAttack)
    {
        Dictionary<string, object> properties = MatchProperties(matchId, glyphs, crossroads, intersection, oniverse, scoreAttack);
        properties["origin"] = origin;
        Amplitude.Instance.logEvent("match_start", properties);
    }

    /// <summary>
    /// reason is "victory", "defeat" or "restart".
    /// </summary>
    public static void SendMatchStop(string reason, string matchId, bool glyphs, bool crossroads, bool intersection, bool oniverse, bool scoreAttack)
    {
        Dictionary<string, object> properties = MatchProperties(matchId, glyphs, crossroads, intersection, oniverse, scoreAttack);
        properties["reason"] = reason;
        Amplitude.Instance.logEvent("match_stop", properties);
    }

    /// <summary>
    /// origin is "more_games" or "interstitial".
    /// </summary>
    public static void SendCrosspromoOpened(string origin)
    {
        Amplitude.Instance.logEvent("crosspromo_opened", new Dictionary<string, object> { { "origin", origin } });
    }

    public static void SendCrosspromoPlayNow(string origin, string targetName, string productType)
    {
        Amplitude.Instance.logEvent("crosspromo_play_now", new Dictionary<string, object>
        {
            { "origin", origin },
            { "target_name", targetName },
            { "product_type", productType }
        });
    }

    /// <summary>
    /// Reports a sign-in the player started, with CurrentLoginMethod.
    /// </summary>
    public static void SendLogin(bool accountCreated)
    {
        Amplitude.Instance.logEvent("login", new Dictionary<string, object>
        {
            { "method", CurrentLoginMethod.ToString() },
            { "account_created", accountCreated }
        });
    }

    private static Dictionary<string, object> MatchProperties(string matchId, bool glyphs, bool crossroads, bool intersection, bool oniverse, bool scoreAttack)
    {
        return new Dictionary<string, object>
        {
            { "match_id", matchId },
            { "glyphs", glyphs },
            { "crossroads", crossroads },
            { "intersection", crossroads && intersection },
            { "oniverse", oniverse },
            { "score_attack", scoreAttack }
        };
    }
}
