namespace Renlavan.SDK.FeedProviders.LiveScout
{
    /// <summary>
    /// The kind of a match format part; a member maps by name (case and '_' ignored) from the server's type, e.g. "periodlength" -> PERIOD_LENGTH
    /// </summary>
    public enum FormatType
    {
        /// <summary>Not known</summary>
        UNKNOWN,
        /// <summary>Best of (e.g. bo3: the value is 3)</summary>
        BEST_OF,
        /// <summary>Race to (e.g. R2: the value is 2)</summary>
        RACE_TO,
        /// <summary>The number of periods</summary>
        PERIODS,
        /// <summary>The length of a period in minutes</summary>
        PERIOD_LENGTH,
        /// <summary>The length of the overtime in minutes</summary>
        OVERTIME_LENGTH
    }
}
