// Stands in for UnityEngine.Events: UnityAction delegates and UnityEvent / UnityEvent<T0>, which really
// invoke the listeners added at run time (in the order added; a listener added during Invoke waits for the
// next one). Listeners are not serialized, so a copy made by Instantiate starts with none, as in Unity.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    [Serializable]
    public abstract class UnityEventBase
    {
        [NonSerialized] List<Delegate> m_Calls;

        internal List<Delegate> Calls => m_Calls ?? (m_Calls = new List<Delegate>());

        public void RemoveAllListeners() => Calls.Clear();

        internal void Add(Delegate call)
        {
            if (call != null)
                Calls.Add(call);
        }

        internal Delegate[] Snapshot() => Calls.ToArray();
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public void AddListener(UnityAction call) => Add(call);

        public void Invoke()
        {
            foreach (Delegate d in Snapshot())
                ((UnityAction)d)();
        }
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => Add(call);

        public void Invoke(T0 arg0)
        {
            foreach (Delegate d in Snapshot())
                ((UnityAction<T0>)d)(arg0);
        }
    }
}
