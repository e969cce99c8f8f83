namespace Renlavan.SDK.Common
{
    /// <summary>
    /// A part that is started and stopped
    /// </summary>
    public interface IStartable
    {
        /// <summary>
        /// Starts the part
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the part
        /// </summary>
        void Stop();
    }
}
