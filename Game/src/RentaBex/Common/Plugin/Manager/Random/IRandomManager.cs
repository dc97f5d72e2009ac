namespace RentaBex.Common.Plugin.Manager.Random
{
    /// <summary>
    /// Describe every function usefull in the randomisation process
    /// </summary>
    public interface IRandomManager
    {
        /// <summary>
        /// Allow you to retrieve the current seed of the random manager.
        /// </summary>
        /// <returns> Your seed</returns>
        int GetSeed();

        /// <summary>
        /// Allow you to set the current seed of the random manager.
        /// </summary>
        /// <param name="seed">the value you want to insert as a seed</param>
        void SetSeed(int seed);

        /// <summary>
        /// Get a random float value between 0 and 1f.
        /// </summary>
        /// <returns>your float value.</returns>
        float GetValue();

        /// <summary>
        /// Get a random int value between a range in parameter.
        /// </summary>
        /// <param name="min">The min value of the range</param>
        /// <param name="max">The max value of the range</param>
        int GetValue(int min, int max);
    }
}
