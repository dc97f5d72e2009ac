/*
 * Builds and shows the cross-promotion interstitial and the game details popup from a product
 * catalogue fetched through CrossPromoManager's RestAPI. Start and CanInterstitialBeShown both
 * call RequestProducts, which sends the request at most once. On success the products array is
 * stored and every child Banner gets the first published product. Every screen then reads the same
 * array through GetPublishedProducts.
 */
using System;
using System.Collections.Generic;
using Assets.Plugins.RentaBex.CrossPromo.Code.UI;
using RentaBex.Common.Plugin.Network;
using RentaBex.CrossPromo.Plugin.Domain;
using RentaBex.CrossPromo.Plugin.Manager;
using RentaBex.CrossPromo.Plugin.UI;
using UnityEngine;
using UnityEngine.UI;

namespace RentaBex.CrossPromo.Plugin.View
{
    /// <summary>
    /// Screens of the cross-promotion: the interstitial listing the published games of the
    /// service's catalogue, and the details of one game. The catalogue is asked for once.
    /// </summary>
    public class CrossPromoView : MonoBehaviour
    {
        /// <summary>
        /// Origin handed to every tile built for the interstitial.
        /// </summary>
        private const string INTERSTITIAL_ORIGIN = "interstitial";

        /// <summary>
        /// Serializable, so Unity shows these references in the inspector and they are assigned
        /// there, not in code.
        /// </summary>
        [Serializable]
        public class UI
        {
            public CanvasScaler CanvasScaler;
            public GameObject InterstitialPopup;
            public Transform InterstitialTiles;
            public TileContainer TilePrefab;
            public GameDetailsPopup GameDetailsPopup;
        }

        public UI ui = new UI();

        /// <summary>
        /// Set before the request goes out, so later calls return at once; it stays true after an
        /// error, so a failed catalogue is not asked for again.
        /// </summary>
        private bool _productsRequested;
        /// <summary>
        /// Null until the success callback runs; GetPublishedProducts treats null as an empty
        /// catalogue.
        /// </summary>
        private Product[] _products;

        void Start()
        {
            RequestProducts();
        }

        /// <summary>
        /// True once the catalogue holds a published game and the interstitial can be built.
        /// </summary>
        public bool CanInterstitialBeShown()
        {
            // Called before Start, this sends the request; until the answer arrives the result is
            // false, because the published list is empty.
            RequestProducts();
            return ui.InterstitialPopup != null && ui.InterstitialTiles != null && ui.TilePrefab != null && GetPublishedProducts().Count > 0;
        }

        /// <summary>
        /// Fills the interstitial with one tile per published game and shows it.
        /// </summary>
        public void ShowInterstitialPopup()
        {
            // Unity's Destroy takes effect at the end of the frame, so the old tiles are still
            // enumerated here and are gone before the new ones are drawn.
            foreach (Transform tile in ui.InterstitialTiles)
            {
                Destroy(tile.gameObject);
            }

            foreach (Product product in GetPublishedProducts())
            {
                Transform tile = Instantiate(ui.TilePrefab.gameObject).transform;
                // worldPositionStays is false, so the tile keeps the prefab's local layout under
                // the tiles container.
                tile.SetParent(ui.InterstitialTiles, false);
                tile.GetComponent<TileContainer>().Init(product, INTERSTITIAL_ORIGIN);
            }

            ui.InterstitialPopup.SetActive(true);
        }

        public void ShowGameDetailsPopup(Product product, string origin)
        {
            ui.GameDetailsPopup.Show(product, origin);
        }

        private void RequestProducts()
        {
            if (_productsRequested)
            {
                return;
            }
            _productsRequested = true;

            CrossPromoManager.Instance.RestAPI.Get<Product[]>(RestAPI.PRODUCTS_ROUTE,
                (products) =>
                {
                    // The banners are set up only here, after the catalogue arrives; a banner
                    // enabled earlier has no product yet.
                    _products = products;
                    InitBanners();
                },
                (error) => Debug.LogWarning("Cross-promotion catalogue not available: " + error));
        }

        /// <summary>
        /// Each banner under the view shows the first published game.
        /// </summary>
        private void InitBanners()
        {
            List<Product> published = GetPublishedProducts();
            if (published.Count == 0)
            {
                return;
            }
            // Passing true includes inactive banners, so banners hidden when the answer arrives
            // also get a product.
            foreach (Banner banner in GetComponentsInChildren<Banner>(true))
            {
                banner.Init(published[0], this);
            }
        }

        private List<Product> GetPublishedProducts()
        {
            List<Product> published = new List<Product>();
            if (_products != null)
            {
                foreach (Product product in _products)
                {
                    // Null entries and unpublished products are skipped, so an array holding only
                    // those counts as empty.
                    if (product != null && product.status == ProductStatus.Published)
                    {
                        published.Add(product);
                    }
                }
            }
            return published;
        }
    }
}
