using System;
using System.Collections.Generic;
using System.IO;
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
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory().FullName);
            PlayerLoop.Reset();
            GameEventManager.Instance.Reset();
            // Held through its interface, so a destroyed queue does not read as null.
            RentaBex.Common.Plugin.Manager.Event.EventManager.Instance = null;
        }

        public void Dispose()
        {
            PlayerLoop.Reset();
            GameEventManager.Instance.Reset();
        }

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
            Assert.All(first, m => Assert.True(m is UnityEngine.Object o && o != null));
            Assert.Equal(LanguagePref.English, LocalizationManager.CurrentStringsLanguage);

            Host.StartOrContinue();
            Host.Run(2);
            SceneManager.LoadScene("MainMenu");
            Host.Run(2);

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
            GameEventManager.OnDrawHand += hand => dealt = hand;
            GameEventManager.OnResumeGame += state => resumed = (GameState)state;

            Host.LoadFirstScene();
            Assert.False(Host.StartOrContinue());
            Host.Run(10);
            PlayerLoop.Quit();
            PlayerLoop.Reset();

            Host.LoadFirstScene();
            Assert.True(Host.StartOrContinue());
            Host.Run(10);

            Assert.Equal(5, dealt.Count);
            Assert.Equal(dealt.Select(id => (id.Color, id.Type, id.TwinIndex)),
                resumed.Hand.cardArray.Take(5).Select(c => (c.ID.Color, c.ID.Type, c.ID.TwinIndex)));
            Assert.Equal(FlowState.InitialState, resumed.Flow);
        }
    }
}
