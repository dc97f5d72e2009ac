/*
 * Lists card kinds; None is value 6, not 0, so a CardType field left unset reads as Door.
 */
using System;
using UnityEngine;

namespace Game.GameCommon
{
    /// <summary>
    /// Type of card available
    /// </summary>
    public enum CardType
    {
        Door, Key, Moon, Sun, Nightmare, Glyph, None, DeadEnd, Architect,
        ChromaticChaos,
        Cyclobot,
        HammerBird,
        HarpoonHunter,
        Mirror,
        SquirrelSpies,
        TreasureKeeper
    }
}
