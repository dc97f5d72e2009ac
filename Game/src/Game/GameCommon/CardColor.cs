using UnityEngine;

namespace Game.GameCommon
{
    /// <summary>
    /// Color available on cards.
    /// </summary>
    public enum CardColor
    {
        /// <summary>
        /// Red is 0, the default; None is 4 and Crossroad follows at 5.
        /// </summary>
        Red,
        Blue,
        Green,
        Brown,
        None,
        Crossroad
    }
}
