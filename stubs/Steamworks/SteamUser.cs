// Stand-in for Steamworks.NET's SteamUser and CSteamID. No Steam client runs here and nothing
// initialises the Steam API, so asking for the user's id fails as Steamworks.NET does then.
using System;

namespace Steamworks
{
    public struct CSteamID
    {
        public ulong m_SteamID;

        public override string ToString()
        {
            return m_SteamID.ToString();
        }
    }

    public static class SteamUser
    {
        public static CSteamID GetSteamID()
        {
            throw new InvalidOperationException("Steamworks is not initialized.");
        }
    }
}
