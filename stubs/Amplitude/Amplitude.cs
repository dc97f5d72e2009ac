// Stand-in for the Amplitude analytics SDK (Amplitude.Instance.init / logEvent). No analytics
// service is reachable here; it keeps the events it was sent after init, in order, so they can be
// read back. Events sent before init are dropped, as the SDK drops them.
using System.Collections.Generic;
using UnityEngine;

public class Amplitude
{
    /// <summary>Not an Amplitude name: one event as it was sent.</summary>
    public class LoggedEvent
    {
        public string Name { get; private set; }
        public IDictionary<string, object> Properties { get; private set; }

        internal LoggedEvent(string name, IDictionary<string, object> properties)
        {
            Name = name;
            Properties = properties;
        }
    }

    private static Amplitude s_instance;
    private readonly List<LoggedEvent> m_events = new List<LoggedEvent>();
    private string m_apiKey;

    public static Amplitude Instance
    {
        get
        {
            if (s_instance == null)
            {
                s_instance = new Amplitude();
            }
            return s_instance;
        }
    }

    /// <summary>Not an Amplitude name: the events kept, oldest first.</summary>
    public IReadOnlyList<LoggedEvent> Events
    {
        get { return m_events.ToArray(); }
    }

    public void init(string apiKey)
    {
        m_apiKey = apiKey;
    }

    public void logEvent(string evt, IDictionary<string, object> properties)
    {
        if (m_apiKey == null)
        {
            Debug.LogWarning("Amplitude: event " + evt + " dropped, init was not called");
            return;
        }
        m_events.Add(new LoggedEvent(evt, new Dictionary<string, object>(properties)));
    }

    /// <summary>Not an Amplitude name: forgets the key and the events (for tests).</summary>
    public static void Reset()
    {
        s_instance = null;
    }
}
