/*
 * Runs the bridge's public methods and checks which plugin calls and Java model calls they
 * produce, using the Unity log messages captured during each test. The constructor runs
 * World.Fresh and subscribes Record to Application.logMessageReceived. Dispose unsubscribes and
 * then runs World.End, so each test sees only the messages logged during its own run. PluginCalls
 * keeps the messages that start with the getInstance prefix and strips that prefix, leaving just
 * the method and its arguments. The data-object test instead filters on the Java model package
 * name, so it also sees construction and setter calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SYVIVO;
using UnityEngine;
using Xunit;

namespace Game.Tests.Syvivo
{
    /// <summary>
    /// Each call family reaches the Android plugin with the method name and the arguments the
    /// bridge gives it, as the Android stand-in logs them.
    /// </summary>
    public class BridgeTests : IDisposable
    {
        /// <summary>
        /// PLUGIN ends with getInstance followed by a dot. A message such as PLUGIN +
        /// "_trackAction(...)" therefore reduces to "_trackAction(...)" once the prefix is cut off.
        /// </summary>
        private const string PLUGIN = "[Android] io.syvivo.unityBridge.SYVIVOAnalyticBridge.getInstance.";
        /// <summary>
        /// m_log belongs to the test instance, and xUnit builds a new instance for each test, so
        /// recorded messages never carry over from one test to the next.
        /// </summary>
        private readonly List<string> m_log = new List<string>();

        public BridgeTests()
        {
            World.Fresh();
            // Subscribing after World.Fresh means any message logged during that setup is not
            // recorded.
            Application.logMessageReceived += Record;
        }

        public void Dispose()
        {
            // The log event is static. A handler left attached would keep appending to a finished
            // test's list and to the lists of every later test.
            Application.logMessageReceived -= Record;
            World.End();
        }

        private void Record(string condition, string stackTrace, LogType type)
        {
            m_log.Add(condition);
        }

        private List<string> PluginCalls()
        {
            // The bridge's own "Try ..." messages do not start with the prefix, so only the plugin
            // method calls remain, in the order they were logged.
            return m_log.Where(l => l.StartsWith(PLUGIN)).Select(l => l.Substring(PLUGIN.Length)).ToList();
        }

        [Theory]
        [InlineData(LocalEnv.DEV, "DEV")]
        [InlineData(LocalEnv.EU, "EU")]
        [InlineData(LocalEnv.US, "US")]
        [InlineData(LocalEnv.BR, "BR")]
        [InlineData(LocalEnv.SG, "SG")]
        [InlineData(LocalEnv.PREPROD, "PREPROD")]
        public void InitSendsTheRegionName(LocalEnv env, string name)
        {
            SYVIVOAnalyticsBridge.initWithTrackid("track-7", env, true, false);

            // Exactly one plugin call is expected. The track id and both flags appear in _init's
            // positional order, with the region name between them.
            Assert.Equal(new[] { $"_init(\"track-7\", \"{name}\", true, false)" }, PluginCalls());
        }

        [Fact]
        public void SettingsAndLifecycleCallsPassTheirValues()
        {
            SYVIVOAnalyticsBridge.setSessionKeepAlive(30);
            SYVIVOAnalyticsBridge.setEnabled(false);
            SYVIVOAnalyticsBridge.setAutoClose(true);
            SYVIVOAnalyticsBridge.setApplicationTrackingEnabled(false);
            SYVIVOAnalyticsBridge.trackClose();

            Assert.Equal(new[] { "_setSessionKeepAlive(30)", "_setEnabled(false)", "_setAutoClose(true)",
                "_setApplicationTrackingEnabled(false)", "_trackClose()" }, PluginCalls());
        }

        [Fact]
        public void DataObjectEventsBuildTheJavaObjectThenTrackIt()
        {
            var action = new SYVIVOActionDataObject();
            action.setActionLabel("door_found");
            action.setJsonData("{\"door\":\"red\"}");
            action.setUri("app://doors");
            SYVIVOAnalyticsBridge.trackAction(action);
            var search = new SYVIVOSearchDataObject();
            search.setSearchQuery("doors");
            search.setJsonData("{}");
            SYVIVOAnalyticsBridge.trackSearch(search);
            var subscription = new SYVIVOSubscriptionDataObject();
            subscription.setSubscriptionLabel("news");
            SYVIVOAnalyticsBridge.trackUnsubscription(subscription);
            SYVIVOAnalyticsBridge.trackConnection(null);

            // The model-package filter keeps construction, setter and plugin-call lines together.
            // It shows unsubscription building the capital-S Java class with an empty jsonData,
            // and trackConnection(null) sending null.
            Assert.Equal(new[] {
                "[Android] new com.alvotia.model.SYVIVOActionDataObject()",
                "[Android] com.alvotia.model.SYVIVOActionDataObject.setActionLabel(\"door_found\")",
                "[Android] com.alvotia.model.SYVIVOActionDataObject.setJsonData(\"{\"door\":\"red\"}\")",
                "[Android] com.alvotia.model.SYVIVOActionDataObject.setUri(\"app://doors\")",
                PLUGIN + "_trackAction(com.alvotia.model.SYVIVOActionDataObject)",
                "[Android] new com.alvotia.model.SYVIVOSearchDataObject()",
                "[Android] com.alvotia.model.SYVIVOSearchDataObject.setSearchQuery(\"doors\")",
                "[Android] com.alvotia.model.SYVIVOSearchDataObject.setJsonData(\"{}\")",
                PLUGIN + "_trackSearch(com.alvotia.model.SYVIVOSearchDataObject)",
                "[Android] new com.alvotia.model.SYVIVOUnSubscriptionDataObject()",
                "[Android] com.alvotia.model.SYVIVOUnSubscriptionDataObject.setLabel(\"news\")",
                "[Android] com.alvotia.model.SYVIVOUnSubscriptionDataObject.setJsonData(\"\")",
                PLUGIN + "_trackUnsubscription(com.alvotia.model.SYVIVOUnSubscriptionDataObject)",
                "[Android] new com.alvotia.model.SYVIVODataObject()",
                "[Android] com.alvotia.model.SYVIVODataObject.setJsonData(null)",
                PLUGIN + "_trackConnection(com.alvotia.model.SYVIVODataObject)" },
                m_log.Where(l => l.Contains("com.alvotia.model.")));
        }

        [Fact]
        public void PurchaseAndShareSendTheirValuesByPosition()
        {
            var purchase = new SYVIVOPurchaseDataObject();
            purchase.setPurchaseType(PurchaseType.subscription);
            purchase.setPaymentType(PaymentType.paypal);
            purchase.setPurchasePrice(4.5f);
            purchase.setPurchaseCurrency("EUR");
            purchase.setPurchaseDescription("pack");
            purchase.setPurchaseCredits(10f);
            purchase.setPromoCode("WELCOME");
            SYVIVOAnalyticsBridge.trackPurchase(purchase);
            var share = new SYVIVOShareDataObject();
            share.setShareType(ShareType.twitter);
            share.setShareLabel("score");
            share.setShareURI("https://example.org/s");
            SYVIVOAnalyticsBridge.trackShare(share);

            // Values appear in the bridge's positional order. The unset voucher amounts arrive as
            // 0, and the unset jsonData arrives as an empty string in fifth place.
            Assert.Equal(new[] {
                "_trackPurchase(\"subscription\", 4.5, \"EUR\", \"pack\", \"\", \"paypal\", 10, 0, 0, \"WELCOME\")",
                "_trackShare(\"twitter\", \"score\", \"https://example.org/s\", \"\")" }, PluginCalls());
        }

        [Fact]
        public void UpdateUserSendsGenreAndOptinFirstThenTheProfile()
        {
            var user = new SYVIVOUserDataObject();
            user.setGenre(1);
            user.setIsOptin(0);
            user.setUserId("u1");
            user.setEmail("a@example.org");
            user.setCountry("FR");
            user.setTwitterUserId("tw");
            SYVIVOAnalyticsBridge.updateUser(user);

            // genre and isOptin lead the list because the bridge passes them before the profile
            // strings. Unset profile fields arrive as empty strings.
            Assert.Equal(new[] { "_updateUser(true, false, \"u1\", \"a@example.org\", \"\", \"\", \"\", \"\", \"\", \"FR\", \"\", \"\", \"\", \"\", \"\", \"\", \"tw\")" },
                PluginCalls());
        }

        [Fact]
        public void IdentifiersPassThroughUnchanged()
        {
            SYVIVOAnalyticsBridge.setIDFA("a");
            SYVIVOAnalyticsBridge.setIDFV("b");
            SYVIVOAnalyticsBridge.setTrusteId("c");
            SYVIVOAnalyticsBridge.setAdTruthId("d");
            SYVIVOAnalyticsBridge.setOpenIdfa("e");
            SYVIVOAnalyticsBridge.setOpenUdId("f");
            SYVIVOAnalyticsBridge.setCustomerUserJourney("g");

            // Each setter produces exactly one plugin call carrying its string unchanged, and the
            // calls appear in the order they were made.
            Assert.Equal(new[] { "_setIDFA(\"a\")", "_setIDFV(\"b\")", "_setTrusteId(\"c\")", "_setAdTruthId(\"d\")",
                "_setOpenIdfa(\"e\")", "_setOpenUdId(\"f\")", "_setCustomerUserJourney(\"g\")" }, PluginCalls());
        }
    }
}
