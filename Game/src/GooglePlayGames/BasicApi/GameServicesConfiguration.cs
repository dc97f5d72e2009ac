/*
 * Declares shared option types: data source, popup gravity, leaderboard choices, video capture
 * states and quality, and an invitation callback.
 */
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
    public enum DataSource
    {
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }
    public enum Gravity
    {
        /// <summary>
        /// The enum has no Flags attribute but values can still be combined with |; LEFT (3) and
        /// RIGHT (5) already contain bit 1, so LEFT | CENTER_HORIZONTAL stays 3.
        /// </summary>
        TOP = 48,
        BOTTOM = 80,
        LEFT = 3,
        RIGHT = 5,
        CENTER_HORIZONTAL = 1
    }
    public delegate void InvitationReceivedDelegate(GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2
    }
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2
    }
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3
    }
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown is -1, so File is 0 and Stream 1; VideoQualityLevel counts up from SD = 0 the
        /// same way.
        /// </summary>
        Unknown = -1,
        File,
        Stream
    }
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        Shown = 1,
        Started,
        Stopped,
        Dismissed
    }
    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD,
        HD,
        XHD,
        FullHD
    }
}
