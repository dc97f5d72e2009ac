using UnityEngine;

namespace Game.GameCommon
{
    /// <summary>
    /// Expansion part on the card ie different back.
    /// </summary>
    public enum CardExpansion { Vanilla, Glyphs, Crossroads, Oniverse }
}
