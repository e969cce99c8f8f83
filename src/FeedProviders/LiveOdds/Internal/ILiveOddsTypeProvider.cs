using System.Collections.Generic;
using Renlavan.SDK.Common;

namespace Renlavan.SDK.FeedProviders.LiveOdds.Internal
{
    /// <summary>
    /// Knows the bet types of a LiveOdds feed and their translations
    /// </summary>
    public interface ILiveOddsTypeProvider
    {
        /// <summary>
        /// Gets the languages bet type translations are available in
        /// </summary>
        IEnumerable<string> AvailableTranslations { get; }

        /// <summary>
        /// Starts the provider
        /// </summary>
        void Start();

        /// <summary>
        /// Stops the provider
        /// </summary>
        void Stop();

        /// <summary>
        /// Gets all known bet types
        /// </summary>
        /// <returns>The bet types</returns>
        BetValue[] GetAllBetTypes();

        /// <summary>
        /// Gets a bet type
        /// </summary>
        /// <param name="key">The bet type's key</param>
        /// <returns>The bet type, or null if it is unknown</returns>
        BetValue GetBetType(BetTypeKey key);
    }
}
