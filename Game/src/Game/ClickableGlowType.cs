namespace Game
{
    /// <summary>
    /// Key is 0, so an unassigned field means the key glow, not None. None sits at 5 and
    /// RallyDenizen at 7. The values are implicit, so adding or moving an entry renumbers
    /// everything after it, including any value stored as a number.
    /// </summary>
    public enum ClickableGlowType
    {
        /// <summary>
        /// to object with a key on it
        /// </summary>
        Key,
        /// <summary>
        /// to object with a door on it
        /// </summary>
        Door,
        /// <summary>
        /// object in hand
        /// </summary>
        Hand,
        /// <summary>
        /// deck
        /// </summary>
        Deck,
        /// <summary>
        /// rpphecy
        /// </summary>
        Prophecy,

        /// <summary>
        /// no glow
        /// </summary>
        None,
        /// <summary>
        /// a card has the incantation
        /// </summary>
        Incantation,
        /// <summary>
        /// activate denizen - rally
        /// </summary>
        RallyDenizen,
        /// <summary>
        /// activate denizen - discard
        /// </summary>
        DiscardDenizen,
        /// <summary>
        /// hammer bird ability
        /// </summary>
        DenizenHammerBird,
        /// <summary>
        /// squirrel ability
        /// </summary>
        DenizenSquirrelSpies,
        /// <summary>
        /// squirrel done
        /// </summary>
        SquirrelSpyingDone,
        /// <summary>
        /// harpoon ability
        /// </summary>
        DenizenHarpoonHunter,
        /// <summary>
        /// harpoon done
        /// </summary>
        HarpoonHuntingDone,
        /// <summary>
        /// mirror
        /// </summary>
        Mirror,
        /// <summary>
        /// architect labyrinth
        /// </summary>
        DenizenArchitectLabyrinth,
        /// <summary>
        /// architect hand
        /// </summary>
        DenizenArchitectHand,
        /// <summary>
        /// cyclo bot card in hand
        /// </summary>
        CyclobotCardInHand,
        /// <summary>
        /// cyclobot discard pile
        /// </summary>
        CyclobotDiscard,
        /// <summary>
        /// treasure keeper card in hand
        /// </summary>
        TreasureKeeperCardInHand,
    }
}
