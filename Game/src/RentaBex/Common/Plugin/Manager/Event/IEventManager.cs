using System;

namespace RentaBex.Common.Plugin.Manager.Event
{
    /// <summary>
    /// Interface to manage event in AsynchronousAction
    /// </summary>
    public interface IEventManager
    {
        /// <summary>
        /// Use this method to add an action in a queue.
        /// This Action will be executed at the end of the current frame.
        /// </summary>
        /// <param name="action">The action to execute.</param>
        void QueueEvent(Action action);

        /// <summary>
        /// Use this method to add an action in a queue with one parameter.
        /// This Action will be executed at the end of the current frame.
        /// </summary>
        /// <typeparam name="T">Type of the parameter's action</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <param name="parameter">Parameter of the action</param>
        void QueueEvent<T>(Action<T> action, T parameter);

        /// <summary>
        /// Use this method to add an action in a queue with two parameters.
        /// This Action will be executed at the end of the current frame.
        /// </summary>
        /// <typeparam name="T1">Type of the first parameter's action</typeparam>
        /// <typeparam name="T2">Type of the second parameter's action</typeparam>
        /// <param name="action">The action to execute.</param>
        /// <param name="parameter1">The first parameter of the action.</param>
        /// <param name="parameter2">The second parameter of the action.</param>
        void QueueEvent<T1, T2>(Action<T1, T2> action, T1 parameter1, T2 parameter2);
    }
}
