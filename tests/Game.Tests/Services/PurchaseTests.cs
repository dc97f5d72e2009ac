/*
 * Tests the in-app store against BillingStandIn: a purchase that is not paid, a paid one that
 * unlocks only its expansion, and a purchase tried before Init.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests.Services
{
    public class PurchaseTests : ServicesFixture
    {
        [Fact]
        public void AnUnpaidPurchaseLeavesTheExpansionLockedAndAPaidOneUnlocksIt()
        {
            InAppPurchaseManager store = new GameObject("Store").AddComponent<InAppPurchaseManager>();
            store.Init();
            List<string> purchased = new List<string>();
            store.onItemPurchased += purchased.Add;

            // With no paid answer queued, the purchase unlocks nothing and onItemPurchased is not
            // raised.
            store.BuyProductID("onirim_iap_1_crossroads", () => { });
            Assert.False(UserPreferences.GetCrossroadsUnlocked());
            Assert.Empty(purchased);

            // Only the next purchase of this product is answered as paid, which unlocks Crossroads
            // and raises the event once with the product id.
            BillingStandIn.AnswerNextPurchasePaid("onirim_iap_1_crossroads");
            store.BuyProductID("onirim_iap_1_crossroads", () => { });

            Assert.True(UserPreferences.GetCrossroadsUnlocked());
            Assert.False(UserPreferences.GetOniverseUnlocked());
            Assert.Equal(new[] { "onirim_iap_1_crossroads" }, purchased);
        }

        [Fact]
        public void BuyingBeforeBillingIsInitialisedSaysSo()
        {
            InAppPurchaseManager store = new GameObject("Store").AddComponent<InAppPurchaseManager>();
            bool notInitialized = false;

            // Init was never called, so the store is expected to run the not-initialised callback
            // and know no products.
            store.BuyProductID("onirim_iap_2_door_to_the_oniverse", () => notInitialized = true);

            Assert.True(notInitialized);
            Assert.Null(store.GetProductByID("onirim_iap_2_door_to_the_oniverse"));
            Assert.False(UserPreferences.GetOniverseUnlocked());
        }
    }
}
