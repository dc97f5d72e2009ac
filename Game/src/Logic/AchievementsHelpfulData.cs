using System;
using System.Collections.Generic;
using Game.GameCommon;

namespace Logic
{
    /// <summary>
    /// What happened during the match, kept for the achievements checked at its end. Saved with
    /// the match.
    /// </summary>
    [Serializable]
    public class AchievementsHelpfulData
    {
        public int TriggeredNighmares;
        public bool IncantationTriggered;
        public int CardsFedToNightmares;
        public int ManuallyDiscardedCards;
        public int Escapes;
        public int EscapedDeadEnds;

        public bool ResolvedWithDoor;
        public bool ResolvedWithDeck;
        public bool ResolvedWithHand;
        public bool ResolvedWithKey;
        public bool ResolvedWithMirror;

        // Kept by GameState whenever a door opens: all doors of one colour opened before any
        // other, and four doors of four colours opened first.
        public bool RedOpenedFirst;
        public bool GreenOpenedFirst;
        public bool BlueOpenedFirst;
        public bool BrownOpenedFirst;
        public bool AllColorsOpenedFirst;

        public bool SetNighmareNext;

        // Doors opened by each way, counted by GameState.
        public int OpenedWithKey;
        public int OpenedWithSequence;
        public int OpenedWithIncantation;

        public int Rallies;

        public bool PreviousCardPlayedTreasured;

        /// <summary>
        /// TwinIndex of the last nightmare sent to limbo by a Mirror (0 before any).
        /// </summary>
        public int LastNightmareMirrored;

        /// <summary>
        /// Colours of the doors in the order they were opened.
        /// </summary>
        public List<CardColor> OpenedDoorColors = new List<CardColor>();

        /// <summary>
        /// Per door colour (Red, Blue, Green, Brown), the ways doors of that colour were opened:
        /// 1 key, 2 sequence, 4 incantation.
        /// </summary>
        public int[] OpeningWaysByColor = new int[4];
    }
}
