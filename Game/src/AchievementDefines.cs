/// <summary>
/// Declares the two stages an achievement can be in and the list of achievement kinds, whose last
/// member COUNT comes after every real kind.
/// </summary>
public enum AchievementStage
{
    /// <summary>
    /// Locked comes first, so it has the value 0 and is the default of an unset AchievementStage
    /// field.
    /// </summary>
    Locked,
    Unlocked
}

public enum AchievementType
{
    WinGame,
    CompleteTutorial,
    Highscore,
    Combo,
    ColorCombo,
    CrossroadKey,
    WinIntersection,
    Incantation,
    NoGlyphs,
    NightmareWays,
    KeepKey,
    ResolveOnlyDoors,
    TriggerNightmares,
    WinGamesLvl1,
    WinGamesLvl2,
    WinGamesLvl3,
    SpareCards,
    FewCardsFed,
    NoDiscards,
    NoEscape,
    DiscardAllNightmaresAndDeadEnds,
    AllRedDoors,
    AllGreenDoors,
    AllBlueDoors,
    AllBrownDoors,
    FewNightmares,
    NoNightmares,
    NextNightmare,
    AllKeys,
    AllSequences,
    SameFirstLastCard,
    FullCombo,
    AllColorsFirst,
    ScoreLvl1,
    ScoreLvl2,
    ScoreLvl3,
    Lose,
    FarmIncantationsProphecies,
    SequenceOfCrossroads,
    NoRallies,
    NightmaresHarpooned,
    LastNightmareHarpooned,
    SquirrelsNightmareReorder,
    ThreeSame,
    TwoTreasuresUsed,
    ChromaticOnDrawn,
    HammerCards,
    CrossroadKeyDoor,
    AllDenizens,
    MaxDenizens,
    RecycleLast,
    FewCardsLeftMirror,
    IncantationOniverse,
    RecycleCrossroadKey,
    Escape5DeadEnds,
    FeedManyCards,
    AllDeadEndsEscaped,
    DeadEndsToNightmare,
    PlayAllGlyphs,
    NoSunOrMoon,
    AllDoorsGlyphs,
    KeySequenceGlyph,
    MirrorSameNightmare,
    TreasureUsedAfterTime,
    /// <summary>
    /// Members are numbered from zero, so COUNT equals 64, the number of kinds above it; a new kind
    /// must go before it.
    /// </summary>
    COUNT
}
