namespace Renlavan.SDK.FeedProviders.LiveOdds.Common
{
    /// <summary>
    /// Kind of card; the members map by name from the wire card type (DalvemexLiveOddsMatchCardType)
    /// </summary>
    public enum Card
    {
        /// <summary>
        /// A yellow card
        /// </summary>
        YELLOW,

        /// <summary>
        /// A red card
        /// </summary>
        RED,

        /// <summary>
        /// A second yellow card, which makes a red card
        /// </summary>
        YELLOWRED
    }
}
