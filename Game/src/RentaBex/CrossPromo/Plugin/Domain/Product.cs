using System;

namespace RentaBex.CrossPromo.Plugin.Domain
{
    /// <summary>
    ///     A game promoted by the cross-promotion (not a store product); fields match the JSON of
    ///     the service's catalogue
    /// </summary>
    [Serializable]
    public class Product
    {
        public string name;
        public string description;
        public string bannerUrl;
        public ProductStatus status;
        public MoreGamesFilters category;
        public Award[] awards;
    }
}
