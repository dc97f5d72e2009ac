/*
 * Shows a cross-promotion banner image anchored to the top or bottom centre of its parent and
 * sized from the current screen. Init stores the product and view, hides the image and starts a
 * coroutine that loads the banner picture; its callback records when display began. RefreshBanner
 * recomputes size and anchors on Start and again each time the parent DeviceScaler raises its
 * orientation-changed event. Hide deactivates the image and sends the shown duration to analytics.
 */
using UnityEngine;
using UnityEngine.UI;
using RentaBex.CrossPromo.Plugin.Domain;
using RentaBex.CrossPromo.Plugin.Manager;
using RentaBex.CrossPromo.Plugin.View;
using System;
using RentaBex.CrossPromo.Plugin.Utils;
using NordadexNet.Foundation;

namespace Assets.Plugins.RentaBex.CrossPromo.Code.UI
{
    public class Banner : MonoBehaviour
    {
        [System.Serializable]
        public class UI
        {
            public RectTransform RectTransform;
            public RawImage Image;
        }

        public UI ui;
        public BannerPosition Position;

        private Product _product;
        private CrossPromoView _crossPromoView;
        /// <summary>
        /// Stays at -float.MaxValue until the load callback sets it, so Hide before that reports an
        /// elapsed time near float.MaxValue.
        /// </summary>
        private float _displayTime = -float.MaxValue;

        void Start()
        {
            RefreshBanner();

            // Start needs a DeviceScaler on this object or a parent; otherwise this line
            // dereferences null.
            GetComponentInParent<DeviceScaler>().DeviceOrientationChangedEvent += RefreshBanner;
        }

        public void Init(Product product, CrossPromoView view)
        {
            _crossPromoView = view;
            _product = product;

            ui.Image.gameObject.SetActive(false);
            StartCoroutine(CrossPromoCacheManager.LoadBannerImage(product, ui.Image, () =>
            {
                _displayTime = Time.unscaledTime;
            }));
        }

        public void RefreshBanner()
        {
            // Converts screen pixels into canvas reference units, e.g. reference height 1920 on a
            // 960-pixel screen gives 2; without a view the ratio is 1.
            float resolutionRatio = _crossPromoView == null
                ? 1f
                : _crossPromoView.ui.CanvasScaler.referenceResolution.y / Screen.height;

            // Keeps a 5:1 banner: a 1080x1920 screen gives bigSide 240 and width 1200.
            float bigSide = Mathf.Max(Screen.width, Screen.height) / 8f;
            float width = 5 * bigSide;
            
            ui.Image.rectTransform.sizeDelta = new Vector2(width, bigSide) * resolutionRatio;

            if (Position == BannerPosition.Top)
            {
                ui.RectTransform.anchorMin = new Vector2(0.5f, 1);
                ui.RectTransform.anchorMax = new Vector2(0.5f, 1);
                ui.RectTransform.pivot = new Vector2(0.5f, 1);
            }
            else
            {
                ui.RectTransform.anchorMin = new Vector2(0.5f, 0);
                ui.RectTransform.anchorMax = new Vector2(0.5f, 0);
                ui.RectTransform.pivot = new Vector2(0.5f, 0);
            }

            // The image copies the container's anchors and pivot so both stick to the same edge.
            ui.Image.rectTransform.anchorMin = ui.RectTransform.anchorMin;
            ui.Image.rectTransform.anchorMax = ui.RectTransform.anchorMax;
            ui.Image.rectTransform.pivot = ui.RectTransform.pivot;
        }

        public void Hide()
        {
            ui.Image.gameObject.SetActive(false);

            // Seconds since the load callback, rounded to milliseconds.
            var elapsedTime = (float) Math.Round(Time.unscaledTime - _displayTime, 3);
            CoreApplication.Instance.AnalyticsManager.TrackAdDisplay(AnalyticsAdDisplayItem.AdTypes.Banner, false, false, elapsedTime);
        }

        public bool IsVisible()
        {
            return ui.Image.gameObject.activeInHierarchy;
        }

        public void Banner_Clicked()
        {
            // Needs Init to have run first, since the view is only set there.
            _crossPromoView.ShowGameDetailsPopup(_product, "click_banner");
        }
    }
}
