using System;

namespace RentaBex.CrossPromo.Plugin.Domain
{
    /// <summary>
    ///     An award won by a promoted game
    /// </summary>
    [Serializable]
    public class Award
    {
    }
}
