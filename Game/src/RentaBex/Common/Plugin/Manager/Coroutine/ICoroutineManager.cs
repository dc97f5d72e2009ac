using System.Collections;

namespace RentaBex.Common.Plugin.Manager.Coroutine
{
    /// <summary>
    /// This interface defines all methods needed to start a Coroutine.
    /// Please use the CoroutineManager and not unity default Coroutine Mechanism
    /// </summary>
    public interface ICoroutineManager
    {
        /// <summary>
        /// Launch a coroutine using the implementing Coroutine Manager
        /// </summary>
        /// <param name="coroutine">The Coroutine to be launched</param>
        void StartCoroutine(IEnumerator coroutine);
    }
}
