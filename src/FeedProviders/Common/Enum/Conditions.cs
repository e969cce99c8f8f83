// The conditions of a LiveScout match; a member maps by name (case and '_' ignored) from the server's
// text, an unknown text gives UNKNOWN.
namespace Renlavan.SDK.FeedProviders.Common.Enum
{
    /// <summary>
    /// The weather at the venue
    /// </summary>
    public enum WeatherConditions
    {
        /// <summary>Not known</summary>
        UNKNOWN,
        /// <summary>Good</summary>
        GOOD,
        /// <summary>Medium</summary>
        MEDIUM,
        /// <summary>Bad</summary>
        BAD,
        /// <summary>Played indoors</summary>
        INDOOR,
        /// <summary>Extreme</summary>
        EXTREME
    }

    /// <summary>
    /// The condition of the pitch
    /// </summary>
    public enum PitchConditions
    {
        /// <summary>Not known</summary>
        UNKNOWN,
        /// <summary>Good</summary>
        GOOD,
        /// <summary>Medium</summary>
        MEDIUM,
        /// <summary>Bad</summary>
        BAD
    }

    /// <summary>
    /// The condition of the ice (ice hockey)
    /// </summary>
    public enum IceConditions
    {
        /// <summary>Not known</summary>
        UNKNOWN,
        /// <summary>Good</summary>
        GOOD,
        /// <summary>Medium</summary>
        MEDIUM,
        /// <summary>Bad</summary>
        BAD
    }

    /// <summary>
    /// The surface the match is played on
    /// </summary>
    public enum SurfaceType
    {
        /// <summary>Not known</summary>
        UNKNOWN,
        /// <summary>Hard court</summary>
        HARD,
        /// <summary>Clay</summary>
        CLAY,
        /// <summary>Grass</summary>
        GRASS,
        /// <summary>Carpet</summary>
        CARPET,
        /// <summary>Synthetic surface</summary>
        SYNTHETIC
    }
}
