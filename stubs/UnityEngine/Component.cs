// Stands in for UnityEngine.Component and UnityEngine.Behaviour: a component belongs to one GameObject and
// shares its name; a Behaviour can be enabled or disabled (a disabled one gets no Update, and toggling
// `enabled` on an active object runs OnEnable / OnDisable).
namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject m_GameObject;

        /// <summary>Awake has run (or, for engine components, the object has been active once).</summary>
        internal bool m_Awoken;

        /// <summary>Has been added to Lifecycle's list of components.</summary>
        internal bool m_Registered;

        public GameObject gameObject => m_GameObject;

        public Transform transform => (object)m_GameObject == null ? null : m_GameObject.m_Transform;

        internal override string GetName() => (object)m_GameObject == null ? base.GetName() : m_GameObject.name;

        internal override void SetName(string value)
        {
            if ((object)m_GameObject == null)
                base.SetName(value);
            else
                m_GameObject.name = value;
        }

        public T GetComponent<T>() => m_GameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => m_GameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => m_GameObject.GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) => m_GameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => m_GameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component
    {
        [SerializeField] bool m_Enabled = true;

        /// <summary>OnEnable has run and OnDisable not since (the object is active and this is enabled).</summary>
        internal bool m_EnabledState;

        public bool enabled
        {
            get => m_Enabled;
            set
            {
                if (m_Enabled == value)
                    return;
                m_Enabled = value;
                Lifecycle.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled => m_EnabledState && !m_Destroyed;
    }
}
