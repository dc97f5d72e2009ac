using System.Collections.Generic;

namespace Game.GameCommon
{
    /// <summary>
    /// The key colours offered to open a drawn door, by kind of key: in the regular slots, in the
    /// treasure slots, and the same two through the Chromatic Chaos only. The option index of a
    /// list is its UnlockByKeyFakeTwinIndex.
    /// </summary>
    public class UnlockChoiceColors
    {
        public List<CardColor> unlockableColors = new List<CardColor>();
        public List<CardColor> treasuredColors = new List<CardColor>();
        public List<CardColor> chromaticColors = new List<CardColor>();
        public List<CardColor> treasuredChromaticColors = new List<CardColor>();
    }
}
