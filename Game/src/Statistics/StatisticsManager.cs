/*
 * Turns the stored user totals into display rows kept in a shared list. Instance lazily creates
 * the single ScriptableObject, but Statistics stays null until UpdateStatistics runs, and each
 * call replaces the whole list with fresh values.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Statistics
{
    /// <summary>
    /// Singleton that builds and holds the player statistics shown in the statistics panel.
    /// </summary>
    public class StatisticsManager : ScriptableObject
    {
        private static StatisticsManager m_instance;
        /// <summary>
        /// Must match the number of rows CreateStatistics builds, which is three;
        /// StatisticsController loops up to it and indexes Statistics directly.
        /// </summary>
        public const int STAT_ELEMENT_COUNT = 3;

        public List<Logic.StatElement> Statistics;

        #region Constructors

        private StatisticsManager()
        {
        }

        #endregion Constructors

        #region Properties

        public static StatisticsManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = CreateInstance(typeof(StatisticsManager)) as StatisticsManager;
                }
                return m_instance;
            }
        }

        #endregion Properties


        #region Methods

        private void CreateStatistics()
        {

            // "n1" gives one decimal digit with culture group separators, so a ratio of 66.666
            // shows as 66.7; the ratio row's trailing word is the literal "%" rather than a key
            // like "GamesId".
            Statistics = new List<Logic.StatElement>
            {
                new Logic.StatElement("TotalPlayedId",Common.UserStatistics.GetTotalGamePlayed().ToString(),"GamesId"),
                new Logic.StatElement("TotalWonId",Common.UserStatistics.GetTotalGameWon().ToString(),"GamesId"),
                new Logic.StatElement("WinningRatioId",Common.UserStatistics.GetWinningPercentage().ToString("n1"),"%")

            };
        }
        #endregion
        public void UpdateStatistics()
        {
            CreateStatistics();
        }


    }
}
