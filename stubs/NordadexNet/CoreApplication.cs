// Stands in for NordadexNet.Foundation, the publisher's core library. The game calls only its ad
// display analytics (CoreApplication.Instance.AnalyticsManager.TrackAdDisplay); this sends
// nothing and keeps each ad display it was told of (its type and time on screen).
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
        /// The two flags are not kept: their meaning is not visible from the game's only call
        /// (Banner.Hide passes false, false), and nothing reads them.
        /// </summary>
        public void TrackAdDisplay(AnalyticsAdDisplayItem.AdTypes adType, bool firstFlag, bool secondFlag, float displayTime)
        {
            m_adDisplays.Add(new AnalyticsAdDisplayItem { AdType = adType, DisplayTime = displayTime });
        }

        /// <summary>Every ad display tracked, in order.</summary>
        public List<AnalyticsAdDisplayItem> AdDisplays
        {
            get { return new List<AnalyticsAdDisplayItem>(m_adDisplays); }
        }
    }

    public class AnalyticsAdDisplayItem
    {
        public enum AdTypes
        {
            Banner
        }

        public AdTypes AdType;
        /// <summary>Seconds the ad was on screen.</summary>
        public float DisplayTime;
    }
}
