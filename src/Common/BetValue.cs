using System;
using System.Collections.Generic;

namespace Renlavan.SDK.Common
{
    /// <summary>
    /// A bet type with its translated name and its outcomes
    /// </summary>
    [Serializable]
    public class BetValue
    {
        /// <summary>
        /// Gets the key (type id and sub type) of the bet type
        /// </summary>
        public BetTypeKey Key { get; internal set; }

        /// <summary>
        /// Gets the name of the bet type with its translations
        /// </summary>
        public LocalizedString Name { get; internal set; }

        /// <summary>
        /// Gets the outcomes of the bet type, keyed by the international outcome name (the wire OddsField type)
        /// </summary>
        public IDictionary<string, BetOutcome> Outcomes { get; internal set; }
    }

    /// <summary>
    /// One outcome of a bet type
    /// </summary>
    [Serializable]
    public class BetOutcome
    {
        /// <summary>
        /// Gets the outcome name with its translations
        /// </summary>
        public LocalizedString Translation { get; internal set; }
    }
}
