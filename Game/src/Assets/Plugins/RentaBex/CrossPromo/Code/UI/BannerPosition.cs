namespace Assets.Plugins.RentaBex.CrossPromo.Code.UI
{
    /// <summary>
    ///     list of banner position
    /// </summary>
    public enum BannerPosition
    {
        /// <summary>
        /// Top is 0, so an unassigned banner position means Top.
        /// </summary>
        Top,
        Bottom
    }
}
