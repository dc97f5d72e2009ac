using System;

namespace Common
{
    /// <summary>
    /// The settings of the match being started or played. A plain object, so it lives on across
    /// the change from the menu scene to the game scene.
    /// </summary>
    public class GameSettings
    {
        private static GameSettings m_instance;

        public static GameSettings Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new GameSettings();
                }
                return m_instance;
            }
        }

        public bool IsTutorial { get; set; }
        public bool IsTutorialFreePlay { get; set; }

        /// <summary>
        /// Set once when the tutorial hands its table over to free play; cleared by the game scene.
        /// </summary>
        public bool TutorialToFreePlayTransition { get; set; }

        /// <summary>
        /// The step the guided tutorial has reached.
        /// </summary>
        public int TutorialFlowProgress { get; set; }

        public bool IsGlyphGame { get; set; }
        public bool IsCrossroadsGame { get; set; }
        public bool IsIntersectionGame { get; set; }
        public bool IsOniverseGame { get; set; }
        public bool IsScoreAttack { get; set; }

        public string MatchID { get; set; }

        /// <summary>
        /// Gives the match about to start a new unique id.
        /// </summary>
        public void SetNewMatchID()
        {
            MatchID = Guid.NewGuid().ToString();
        }
    }
}
