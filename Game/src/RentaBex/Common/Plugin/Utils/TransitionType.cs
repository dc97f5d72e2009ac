namespace RentaBex.Common.Plugin.Utils
{
    /// <summary>
    ///     Defines the kind of transition you want to apply.
    ///     Normal = use the value send by the Animator.
    ///     WithDuration = overide the value send by the Animator.
    /// </summary>
    public enum TransitionType
    {
        /// <summary>
        ///     Normal = use the value send by the Animator.
        /// </summary>
        Normal,

        /// <summary>
        ///     WithDuration = overide the value send by the Animator.
        /// </summary>
        WithDuration
    }
}
