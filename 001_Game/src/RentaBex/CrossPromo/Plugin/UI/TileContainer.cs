using System;
using RentaBex.CrossPromo.Plugin.Domain;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.UI
{
    /// <summary>
    /// Tile of one promoted game in a list: a click opens the game's details, "play now" its store
    /// page.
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

        private Product _product;
        private CrossPromoView _crossPromoView;
        private string _origin;

        public void Init(Product product, CrossPromoView view, string origin)
        {
            _product = product;
            _crossPromoView = view;
            _origin = origin;
            amplitudeData = new ApmlitudeCrosspromoData(origin, product.name, product.category.ToString());

            if (ui.Title != null)
            {
                ui.Title.text = product.name;
            }
        }

        public void OnTileClicked()
        {
            _crossPromoView.ShowGameDetailsPopup(_product, _origin);
        }

        public void OnPlayNowClicked()
        {
            if (!string.IsNullOrEmpty(_product.storeUrl))
            {
                Application.OpenURL(_product.storeUrl);
            }
        }
    }
}
