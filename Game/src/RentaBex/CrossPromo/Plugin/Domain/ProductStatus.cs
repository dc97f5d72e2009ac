namespace RentaBex.CrossPromo.Plugin.Domain
{
    /// <summary>
    ///     store status enum
    /// </summary>
    public enum ProductStatus
    {
        /// <summary>
        /// ComingSoon is 0, the value an unassigned field of this type holds.
        /// </summary>
        ComingSoon,
        Published
    }
}
