using System;

namespace Renlavan.SDK.Common.Interfaces
{
    /// <summary>
    /// Lets through at most a given number of occurrences per time unit
    /// </summary>
    public interface IRateGate
    {
        /// <summary>
        /// Gets the name of the gate
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets how long until the gate lets the next occurrence through
        /// </summary>
        TimeSpan Peek();

        /// <summary>
        /// Waits at most <paramref name="timeout"/> until <paramref name="count"/> occurrences may proceed
        /// </summary>
        bool WaitToProceed(TimeSpan timeout, int count);

        /// <summary>
        /// Waits until <paramref name="count"/> occurrences may proceed
        /// </summary>
        void WaitToProceed(int count);
    }

    /// <summary>
    /// Shorthands of <see cref="IRateGate"/>
    /// </summary>
    public static class IRateGateExtensions
    {
        /// <summary>
        /// Waits at most <paramref name="timeout"/> until one occurrence may proceed
        /// </summary>
        public static bool WaitToProceed(this IRateGate gate, TimeSpan timeout)
        {
            return gate.WaitToProceed(timeout, 1);
        }
    }
}
