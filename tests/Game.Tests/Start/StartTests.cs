/*
 * Runs the app start through Host and PlayerLoop as a device would. Each test begins with a fresh
 * World and ends it in Dispose. One test compares the manager singletons before and after a scene
 * change. The other deals a match, quits, resets the loop and starts again, then checks that the
 * second run resumes the saved match with the same hand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using Common.Music;
using Common.Sound;
using Game.GameCommon;
using Localization;
using Logic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests.Start
{
    /// <summary>
    /// The start as the host runs it: the first scene, the persistent managers, a new match and its
    /// resume on the next run.
    /// </summary>
    public class StartTests : IDisposable
    {
        public StartTests()
        {
            World.Fresh();
        }

        public void Dispose()
        {
            World.End();
        }

        /// <summary>
        /// Collects the persistent manager singletons in a fixed order, so the two calls can be
        /// compared element by element by reference.
        /// </summary>
        private static object[] Managers()
        {
            return new object[] { LocalizationManager.Instance, SoundManager.Instance, MusicManager.Instance,
                AnimationSpeedManager.Instance, PopupsController.Instance, AchievementsManager.Instance,
                PlayRealAPIManager.Instance, InAppPurchaseManager.Instance, OfflineSyncManager.Instance,
                RentaBex.Common.Plugin.Manager.Event.EventManager.Instance };
        }

        [Fact]
        public void TheStartCreatesEachManagerOnceAndTheyOutliveSceneChanges()
        {
            Host.LoadFirstScene();
            object[] first = Managers();
            // The pattern plus "o != null" goes through Unity's overloaded equality, so a
            // destroyed manager also fails this check.
            Assert.All(first, m => Assert.True(m is UnityEngine.Object o && o != null));
            Assert.Equal(LanguagePref.English, LocalizationManager.CurrentStringsLanguage);

            Host.StartOrContinue();
            Host.Run(2);
            SceneManager.LoadScene("MainMenu");
            Host.Run(2);

            // The same instances must survive the MainMenu load, and the scene change must not
            // create a second SoundManager or AppStart.
            Assert.Equal(first, Managers());
            Assert.All(Managers(), m => Assert.True((UnityEngine.Object)m != null));
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(SoundManager)));
            Assert.Single(UnityEngine.Object.FindObjectsOfType(typeof(AppStart)));
        }

        [Fact]
        public void TheHostsNewGameAndItsResumeGiveTheSameHand()
        {
            List<CardId> dealt = null;
            GameState resumed = null;
            Action<List<CardId>> onDeal = hand => dealt = hand;
            Action<object> onResume = state => resumed = (GameState)state;
            GameEventManager.OnDrawHand += onDeal;
            GameEventManager.OnResumeGame += onResume;

            Host.LoadFirstScene();
            // False on the first run means a new match is dealt. True on the second run means a
            // saved match was found and resumed.
            Assert.False(Host.StartOrContinue());
            Host.Run(10);
            // Quit and then Reset end the first run, so the next LoadFirstScene starts as a new
            // launch of the app.
            PlayerLoop.Quit();
            PlayerLoop.Reset();

            Host.LoadFirstScene();
            Assert.True(Host.StartOrContinue());
            Host.Run(10);
            GameEventManager.OnDrawHand -= onDeal;
            GameEventManager.OnResumeGame -= onResume;

            Assert.Equal(5, dealt.Count);
            // Compares color, type and twin index tuples, so the result does not depend on the
            // dealt and resumed hands sharing CardId instances.
            Assert.Equal(dealt.Select(id => (id.Color, id.Type, id.TwinIndex)),
                resumed.Hand.cardArray.Take(5).Select(c => (c.ID.Color, c.ID.Type, c.ID.TwinIndex)));
            Assert.Equal(FlowState.InitialState, resumed.Flow);
        }
    }
}
