/*
 * Checks the cross-promotion banner. It downloads a catalogue and an image from the test server
 * and shows the image at the top of the screen, sized against the canvas reference resolution, and
 * caches it on disk. When hidden, it logs an ad display with the time it was shown, and a click
 * opens the game details popup.
 */
using System;
using System.IO;
using Assets.Plugins.RentaBex.CrossPromo.Code.UI;
using NordadexNet.Foundation;
using RentaBex.CrossPromo.Plugin.Domain;
using RentaBex.CrossPromo.Plugin.Utils;
using RentaBex.CrossPromo.Plugin.View;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Menus
{
    public class BannerTests : MenuFixture
    {
        /// <summary>
        /// PNG bytes served as the banner image.
        /// </summary>
        private static readonly byte[] PNG = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        [Fact]
        public void ABannerShowsItsDownloadedImageTracksHowLongItWasShownAndOpensTheGameDetails()
        {
            // Registers the responses the cross-promo server gives for the catalogue and the
            // image.
            CrossPromoBackend.CrossPromoServer.Put(CROSS_PROMO_URL + "/products", CATALOGUE);
            CrossPromoBackend.CrossPromoServer.Put(CROSS_PROMO_URL + "/g1.png", PNG);
            CrossPromoView view = BuildCrossPromo();
            view.ui.CanvasScaler = view.gameObject.AddComponent<CanvasScaler>();
            view.ui.CanvasScaler.referenceResolution = new Vector2(750f, 1334f);
            view.gameObject.AddComponent<DeviceScaler>();
            Banner banner = Node(view.transform, "Banner").gameObject.AddComponent<Banner>();
            banner.ui = new Banner.UI { RectTransform = (RectTransform)banner.transform, Image = Node(banner.transform, "Image").gameObject.AddComponent<RawImage>() };
            banner.Position = BannerPosition.Top;
            // Counts the ad displays already logged, so the one this banner adds is found at that
            // index.
            int tracked = CoreApplication.Instance.AnalyticsManager.AdDisplays.Count;

            // Two seconds of frames let the download finish and set how long the banner is shown.
            Frames(2f);
            Assert.True(banner.IsVisible());
            Assert.NotNull(banner.ui.Image.texture);
            Assert.Single(Directory.GetFiles(Path.Combine(Application.persistentDataPath, "CrossPromoCache")));
            Assert.Equal(new Vector2(833.75f, 166.75f), banner.ui.Image.rectTransform.sizeDelta);
            // The Top position anchors the image at the top centre of the screen.
            Assert.Equal(new Vector2(0.5f, 1f), banner.ui.Image.rectTransform.anchorMin);

            banner.Hide();
            Assert.False(banner.IsVisible());
            AnalyticsAdDisplayItem display = CoreApplication.Instance.AnalyticsManager.AdDisplays[tracked];
            Assert.Equal(AnalyticsAdDisplayItem.AdTypes.Banner, display.AdType);
            // The logged display time matches the two seconds of frames, with a small margin.
            Assert.InRange(display.DisplayTime, 1.8f, 2.1f);

            banner.Banner_Clicked();
            Assert.True(view.ui.GameDetailsPopup.gameObject.activeSelf);
            Assert.Equal("Game One", view.ui.GameDetailsPopup.Product.name);
            // The popup records that it was opened from a banner click.
            Assert.Equal("click_banner", view.ui.GameDetailsPopup.amplitudeData.Origin);
        }
    }
}
