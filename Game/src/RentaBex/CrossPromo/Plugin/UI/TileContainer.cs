using System;
using RentaBex.CrossPromo.Plugin.Domain;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Tile of one promoted game in a list.
    /// </summary>
    public class TileContainer : MonoBehaviour
    {
        [Serializable]
        public class UI
        {
            public Text Title;
        }

        public UI ui = new UI();

        /// <summary>
        /// Where the tile is shown and for which game, for analytics.
        /// </summary>
        public ApmlitudeCrosspromoData amplitudeData;

        public void Init(Product product, string origin)
        {
            amplitudeData = new ApmlitudeCrosspromoData(origin, product.name, product.category.ToString());

            if (ui.Title != null)
            {
                ui.Title.text = product.name;
            }
        }
    }
}
