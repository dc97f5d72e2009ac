// Stands in for NordadexNet.Foundation, the publisher's core library. The game calls only its ad
// display analytics (CoreApplication.Instance.AnalyticsManager.TrackAdDisplay); this sends
// nothing and keeps every item it was given.
using System.Collections.Generic;

namespace NordadexNet.Foundation
{
    public class CoreApplication
    {
        private static readonly CoreApplication s_instance = new CoreApplication();

        public static CoreApplication Instance
        {
            get { return s_instance; }
        }

        public AnalyticsManager AnalyticsManager { get; private set; }

        private CoreApplication()
        {
            AnalyticsManager = new AnalyticsManager();
        }
    }

    public class AnalyticsManager
    {
        private readonly List<AnalyticsAdDisplayItem> m_adDisplays = new List<AnalyticsAdDisplayItem>();

        /// <summary>
        /// The two flags are kept as given: their meaning is not visible from the game's only call
        /// (Banner.Hide passes false, false).
        /// </summary>
        public void TrackAdDisplay(AnalyticsAdDisplayItem.AdTypes adType, bool firstFlag, bool secondFlag, float displayTime)
        {
            lock (m_adDisplays)
            {
                m_adDisplays.Add(new AnalyticsAdDisplayItem { AdType = adType, FirstFlag = firstFlag, SecondFlag = secondFlag, DisplayTime = displayTime });
            }
        }

        /// <summary>Every ad display tracked, in order.</summary>
        public List<AnalyticsAdDisplayItem> AdDisplays
        {
            get
            {
                lock (m_adDisplays)
                {
                    return new List<AnalyticsAdDisplayItem>(m_adDisplays);
                }
            }
        }
    }

    public class AnalyticsAdDisplayItem
    {
        public enum AdTypes
        {
            Banner
        }

        public AdTypes AdType;
        public bool FirstFlag;
        public bool SecondFlag;
        /// <summary>Seconds the ad was on screen.</summary>
        public float DisplayTime;
    }
}
