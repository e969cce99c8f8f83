namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// How a request producer numbers a request it prepares
    /// </summary>
    public class PreparationRequest
    {
        /// <summary>
        /// A user request numbered from the user sequence (no desired number)
        /// </summary>
        public static readonly PreparationRequest SYNC_VARIANT = new PreparationRequest(null, false);

        /// <summary>
        /// Initializes a new instance of the <see cref="PreparationRequest"/> class: a user request without a desired number
        /// </summary>
        public PreparationRequest()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PreparationRequest"/> class
        /// </summary>
        /// <param name="desired_request_nr">The request number to use, or null to take the next of the sequence</param>
        /// <param name="is_internal">Whether the SDK makes the request itself (internal sequence) rather than the user</param>
        public PreparationRequest(long? desired_request_nr, bool is_internal)
        {
            DesiredRequestNr = desired_request_nr;
            IsInternal = is_internal;
        }

        /// <summary>
        /// Gets the request number to use, or null to take the next of the sequence
        /// </summary>
        public long? DesiredRequestNr { get; internal set; }

        /// <summary>
        /// Gets a value indicating whether the SDK makes the request itself (internal sequence) rather than the user
        /// </summary>
        public bool IsInternal { get; internal set; }
    }
}
