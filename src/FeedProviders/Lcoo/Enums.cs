namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// The kind of an Lcoo message (its <c>feedtype</c>, matched by name)
    /// </summary>
    public enum FeedType
    {
        /// <summary>
        /// All data of the events
        /// </summary>
        FULL,

        /// <summary>
        /// The changes since the last message
        /// </summary>
        DELTA
    }

    /// <summary>
    /// The throwing hand of a pitcher
    /// </summary>
    public enum Hand
    {
        NONE,
        RIGHT,
        LEFT
    }

    /// <summary>
    /// The kind of a card (a card's <c>Type</c>, matched by name)
    /// </summary>
    public enum CardType
    {
        YELLOW,
        RED,
        YELLOWRED
    }
}
