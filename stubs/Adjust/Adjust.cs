// Stand-in for the Adjust Unity SDK (com.adjust.sdk): the members the game calls. No attribution
// service is reachable here; it keeps the tokens of the events it was asked to track, in order.
using System.Collections.Generic;

namespace com.adjust.sdk
{
    public class AdjustEvent
    {
        internal string eventToken;

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }
    }

    public class Adjust
    {
        private static readonly List<string> s_trackedEvents = new List<string>();

        /// <summary>Not an Adjust name: the tokens of the tracked events, oldest first.</summary>
        public static IReadOnlyList<string> TrackedEvents
        {
            get { return s_trackedEvents.ToArray(); }
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            s_trackedEvents.Add(adjustEvent.eventToken);
        }

        /// <summary>Not an Adjust name: forgets the tracked events (for tests).</summary>
        public static void Reset()
        {
            s_trackedEvents.Clear();
        }
    }
}
