namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Hands out sequence numbers, e.g. request numbers
    /// </summary>
    public interface SequenceProvider
    {
        /// <summary>
        /// Gets the next number of the sequence
        /// </summary>
        long GetSeqNum();
    }
}
