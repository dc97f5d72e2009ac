/*
 * Tests the analytics and messaging services. It checks match start and stop events sharing one
 * match id, screen events carrying the navigation that led to them, push tags set from preferences
 * and the signed-in player, and the event queue that moves callbacks from other threads onto the
 * frame loop.
 */
using System.Collections.Generic;
using System.Threading;
using Common;
using RentaBex.Common.Plugin.Manager.Event;
using ScreenTracking;
using UnityEngine;
using Xunit;

namespace Game.Tests.Services
{
    public class AnalyticsTests : ServicesFixture
    {
        [Fact]
        public void AMatchIsReportedWhenItStartsAndStops()
        {
            // A new match id is made once and passed to both calls, so start and stop can be
            // matched by it.
            GameSettings.Instance.SetNewMatchID();
            string matchId = GameSettings.Instance.MatchID;

            AmplitudeOnirim.SendMatchStart("main", matchId, true, false, false, true, false);
            AmplitudeOnirim.SendMatchStop("victory", matchId, true, false, false, true, false);

            IDictionary<string, object> start = LastEvent("match_start");
            IDictionary<string, object> stop = LastEvent("match_stop");
            Assert.Equal("main", start["origin"]);
            Assert.Equal(matchId, start["match_id"]);
            Assert.Equal(true, start["oniverse"]);
            Assert.Equal("victory", stop["reason"]);
            Assert.Equal(matchId, stop["match_id"]);
        }

        [Fact]
        public void AScreenReachedByANavigationIsReportedWithIt()
        {
            // The navigation action is set before the screen opens and is expected in that
            // screen's event.
            ScreenTracker.SetNavigationAction(EScreenName.new_game_button, EScreenName.empty);

            ScreenTracker.ScreenOpened(EScreenContext.ingame, EScreenTitle.onirim_classic_basic, EScreenName.not_applicable, EScreenName.not_applicable);
            IDictionary<string, object> game = LastEvent("screen_opened");
            // The second screen opens in the current context, so it is expected to report "ingame"
            // and the first screen's title as previous_title.
            ScreenTracker.ScreenOpenedInCurrentContext(EScreenTitle.options, "options_button", EScreenName.not_applicable);
            IDictionary<string, object> options = LastEvent("screen_opened");

            Assert.Equal("onirim_classic_basic", game["title"]);
            Assert.Equal("new_game_button", game["navigation_action"]);
            Assert.Equal("ingame", options["context"]);
            Assert.Equal("options_button", options["navigation_action"]);
            Assert.Equal("onirim_classic_basic", options["previous_title"]);
        }

        [Fact]
        public void PushTagsFollowTheGlyphsAndTheSignedInPlayer()
        {
            // Notifications off and glyphs unlocked are expected to show as an unsubscribed player
            // tagged has_glyphs "yes".
            UserPreferences.SetNotifications(false);
            UserPreferences.SetGlyphsUnlocked(true);

            new GameObject("OneSignal").AddComponent<OneSignalManager>();
            // One frame lets the new manager start before the sign-in sets the user_id tag.
            Frames(1);
            SignIn();

            Assert.Equal("YOUR_ONESIGNAL_APP_ID", OneSignal.AppId);
            Assert.False(OneSignal.Subscribed);
            Assert.Equal("yes", OneSignal.Tags["has_glyphs"]);
            Assert.Equal(Account.User.login_name, OneSignal.Tags["user_id"]);
        }

        [Fact]
        public void CallbacksQueuedOnAnyThreadRunInOrderOnTheNextFrame()
        {
            List<string> calls = new List<string>();
            List<int> threads = new List<int>();
            Thread worker = new Thread(() =>
            {
                EventManager.Instance.QueueEvent(() => { calls.Add("a"); threads.Add(Thread.CurrentThread.ManagedThreadId); });
                EventManager.Instance.QueueEvent<string>(value => calls.Add(value), "b");
                EventManager.Instance.QueueEvent<string, int>((value, count) => calls.Add(value + count), "c", 2);
            });
            worker.Start();
            worker.Join();
            // Queued callbacks do not run on the worker, so none has run before the next frame.
            Assert.Empty(calls);

            // One step runs all three in queue order, on the test thread.
            PlayerLoop.Step(0.02f);

            Assert.Equal(new[] { "a", "b", "c2" }, calls);
            Assert.Equal(Thread.CurrentThread.ManagedThreadId, threads[0]);
        }
    }
}
