namespace Game.GameCommon
{
    /// <summary>
    /// Différents type de denizen.
    /// </summary>
    public enum DenizenType
    {
        /// <summary>
        /// Same order as the denizen entries of CardType, offset by 8: Mirror is 5 here and 13
        /// there.
        /// </summary>
        Architect,
        ChromaticChaos,
        Cyclobot,
        HammerBird,
        HarpoonHunter,
        Mirror,
        SquirrelSpies,
        TreasureKeeper
    }
}
