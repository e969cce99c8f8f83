using System;
using System.Collections.Generic;
using Renlavan.SDK.Common.Utils;

namespace Renlavan.SDK.FeedProviders.Lcoo
{
    /// <summary>
    /// Represents a list of Players
    /// </summary>
    [Serializable]
    public class CompetitorsEntity
    {
        /// <summary>
        /// Gets the players
        /// </summary>
        /// <value>The players</value>
        public List<PlayerEntity> Players { get; internal set; }

        /// <summary>
        /// Gets name of the competitors
        /// </summary>
        /// <value>The name of the competitors</value>
        public List<TextsEntity> Texts { get; internal set; }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Exceptions during formatting give a fixed error string.
            try
            {
                // base is object here, so this adds the default object text, the type name, before
                // the players and the texts.
                return new ToStringBuilder<CompetitorsEntity>(this)
                    .Append(base.ToString())
                    .Append(m => m.Players)
                    .Append(m => m.Texts)
                    .ToString();
            }
            catch (Exception)
            {
                return "Error at ToString()";
            }
        }
    }
}
