namespace RentaBex.CrossPromo.Plugin.Domain
{
    /// <summary>
    ///     Enumeration of all kind of more games filters
    /// </summary>
    public enum MoreGamesFilters
    {
        /// <summary>
        /// None is -1 so Featured starts at 0: Gamer 1, Family 2, Board 3.
        /// </summary>
        None = -1,
        Featured,
        Gamer,
        Family,
        Board
    }
}
